/*
 * Holds the shared pick state for card matching in static fields. numeroDeTour cycles 1, 2, 1, 2
 * on each accepted click, and Index stores each clicked card's index into firstNumber or
 * secondNumber by that count. Each card can also be blocked while a Blocker object is within
 * CardSelector.distanceToReach, and it ignores clicks for 5 s after one is accepted.
 */
using UnityEngine;

public class CardNumber : MonoBehaviour
{
    public static bool isSelectingFirst;
    public static bool isSelectingSecond;
    public static int firstNumber;
    public static int secondNumber;
    /// <summary>
    /// Starts at 2, so the first click makes it 3, which wraps to 1 and marks the first pick.
    /// </summary>
    public static int numeroDeTour = 2;
    public GameObject blocker;
    public bool isBlocked;
    public float timer;
    public float originalTime;
    public bool isFrozen;
    public float timeToFreeze = 2f;

    // Start is called before the first frame update
    void Start()
    {
        isSelectingFirst = true;
    }

    // Update is called once per frame
    void Update()
    {
        if (isFrozen)
        {
            timeToFreeze -= Time.deltaTime;
        }
        if (timeToFreeze <= 0)
        {
            isFrozen = false;
        }
        
        // Logs on every frame, not just when a pair is formed.
        if (firstNumber == secondNumber)
        {
            Debug.Log("Une paire!");    
        }

        if (firstNumber != secondNumber)
        {
            Debug.Log("Pas De Paire!");
        }

        // Only the one Blocker that FindWithTag returns is checked.
        blocker = GameObject.FindWithTag("Blocker");
        if (blocker != null)
        {
            if (Vector3.Distance(blocker.transform.position, transform.position) < CardSelector.distanceToReach)
            {
                isBlocked = true;
                // The timer is reset on every frame in range, so the block lasts originalTime
                // after the blocker moves away.
                timer = originalTime;
            }
            
        }

        if (isBlocked)
        {
            timer -= Time.deltaTime;
            if (timer <= 0)
            {
                isBlocked = false;
            }
        }
       

    }

    void OnMouseDown()
    {
        if (!isBlocked && !isFrozen)
        {
            numeroDeTour += 1;
            Debug.Log(string.Format("Nombre de tours : {0}", numeroDeTour));

            // Trace: 1 goes to 2 (second pick), and 2 goes to 3, which resets to 1 (new first
            // pick).
            if (numeroDeTour > 2)
            {
                numeroDeTour = 1;
            }
            isFrozen = true;
            timeToFreeze = 5;
        }
    }
   
}
