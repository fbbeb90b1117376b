/*
 * Spins the object by rotateSpeed degrees per axis, either per second in Update or by a fixed step
 * in FixedUpdate, chosen by usesDeltaTime.
 */
using UnityEngine;

public class AutoRotate : MonoBehaviour
{
    [Tooltip("Rotation Speed by axis")]
    public Vector3 rotateSpeed = new Vector3(0.0f, 1.0f, 0.0f);

    [Tooltip("If the rotation uses the DeltaTime")]
    [SerializeField]
    private bool usesDeltaTime = false;

    // Update is called once per frame
    void Update ()
    {
        if (usesDeltaTime)
        {
            transform.Rotate(rotateSpeed * Time.deltaTime);
        }
    }

    void FixedUpdate()
    {
        if (!usesDeltaTime)
        {
            // Not scaled by time, so the speed depends on the fixed timestep: with a 0.02 s step,
            // a speed of 1 turns 50 degrees per second.
            transform.Rotate(rotateSpeed);
        }
    }
}
