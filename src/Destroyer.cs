using UnityEngine;

/// <summary>
/// Removes its object once timer reaches zero; zero or negative values remove it on the first
/// frame.
/// </summary>
public class Destroyer : MonoBehaviour
{

    public float timer;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        timer -= Time.deltaTime;
        if (timer <=0)
        {
            Destroy(gameObject);
        }
    }
}
