using UnityEngine;

/// <summary>
/// Has no behaviour; the multiplier is never read here.
/// </summary>
public class TimerScale : MonoBehaviour
{
    public int timeMultiplier;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
