using UnityEngine;

/// <summary>
/// Has no behaviour; blocking is detected by the cards through the Blocker tag.
/// </summary>
public class CardBlocker : MonoBehaviour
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
