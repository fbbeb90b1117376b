using UnityEngine;

/// <summary>
/// Has no behaviour; only an attachable component.
/// </summary>
public class AnimController : MonoBehaviour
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
