/*
 * Turns the object toward the main camera, or toward the object tagged "Dragon" for troops, on
 * every frame. The target is resolved once in Awake.
 */
using UnityEngine;

public class transformLookAt : MonoBehaviour
{
    public GameObject target;
    public bool isTroup;

    private void Awake()
    {
        if (!isTroup)
        {
            target = GameObject.FindWithTag("MainCamera");
        }
        if (isTroup)
        {
            target = GameObject.FindWithTag("Dragon");
        }
    }
    // Update is called once per frame
    void Update()
    {
        transform.LookAt(target.transform.position);
    }
}
