/*
 * Colours the time text (found by tag) green for the first 1.5 seconds of this object's life.
 * After that it restores the normal colour, but only while more than 10 seconds remain, which
 * leaves Timer's red warning alone.
 */
using UnityEngine.UI;
using UnityEngine;

public class BonusTimeColor : MonoBehaviour
{
    public Color green;
    public Color normal;
    public float timer = 1.5f;
    public GameObject timeText;
    
    void Start()
    {
        timeText = GameObject.FindWithTag("TimeText");
    }

    // Update is called once per frame
    void Update()
    {
        timer -= Time.deltaTime;

        if (timer > 0)
        {
            timeText.GetComponent<Text>().color = green;
        }

        if (timer <= 0 && Timer.currentTime > 10)
        {
            timeText.GetComponent<Text>().color = normal;

        }
    }
}
