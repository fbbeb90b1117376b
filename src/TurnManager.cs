using UnityEngine;

public class TurnManager : MonoBehaviour
{
    public static bool isPlayerOneTurn = true;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Both checks run in the same frame, so once time reaches zero the flag toggles back to
        // its value and stays unchanged.
        if (isPlayerOneTurn && Timer.currentTime <= 0)
        {
            isPlayerOneTurn = false;
        }

        if (!isPlayerOneTurn && Timer.currentTime <= 0)
        {
            isPlayerOneTurn = true;
        }
    }
}
