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
        // Once time reaches zero the turn passes; else keeps the second check from passing it back in
        // the same frame.
        if (isPlayerOneTurn && Timer.currentTime <= 0)
        {
            isPlayerOneTurn = false;
        }
        else if (!isPlayerOneTurn && Timer.currentTime <= 0)
        {
            isPlayerOneTurn = true;
        }
    }
}
