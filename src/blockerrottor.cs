using UnityEngine;

public class blockerrottor : MonoBehaviour
{
    public float rdm;
    // Start is called before the first frame update
    void Start()
    {
        // Random yaw from -15 to 33 degrees, since the int upper bound is excluded.
        rdm = Random.Range(-15, 34);
        transform.Rotate(0f,rdm,0f);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
