using UnityEngine;

/// <summary>
/// Once both static flags hasTaken1 and hasTaken2 are set, this hides card1 and card2 after 3
/// seconds.
/// </summary>
public class Selector : MonoBehaviour
{
    public float timeToDisappear;
    public static bool hasTaken1;
    public static bool hasTaken2;
    public GameObject card1;
    public GameObject card2;
    public static bool hasTaken3;
    public static bool hasTaken4;
    public GameObject card3;
    public GameObject card4;
    public int degats;
        
    // Start is called before the first frame update
    void Start()
    {
        timeToDisappear = 3f;
    }

    // Update is called once per frame
    void Update()
    {
        if (hasTaken1)
        {
            if (hasTaken2)
            {
                timeToDisappear -= Time.deltaTime;
                if (timeToDisappear < 0f)
                {
                    card1.SetActive(false);
                    card2.SetActive(false);
                    // The flags are not cleared here, so the countdown keeps repeating every 3
                    // seconds while they stay set.
                    timeToDisappear = 3f;
                }
            }
        }

        

    }

    
}
