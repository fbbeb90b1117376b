using UnityEngine;

/// <summary>
/// Has no behaviour; only an attachable component.
/// </summary>
public class SlowTime : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
