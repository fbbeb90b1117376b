/*
 * Runs the match clock from maxTime down. Above 94 it applies timeMultiplier as the time scale.
 * From 94 to 91 it shows a 3, 2, 1 countdown, then "GO!" until 90. At or below 90 is play time,
 * which other scripts test for. The clock stops once the dragon dies, and the lose panel appears 2
 * s after zero.
 */
using UnityEngine.UI;
using UnityEngine;

public class Timer : MonoBehaviour
{
    public GameObject e;
    public static float maxTime = 95.3f;
   
    public GameObject LosePanel;
    public Text timetext;  
    public Text startingTimetext;
    public static float currentTime;
    public GameObject startingPanel;
    public Color red;
    public Color green;
    public GameObject nomore;
    public float timeMultiplier;

    // Start is called before the first frame update
    void Start()
    {
        
        currentTime = maxTime;
        LosePanel.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        if (currentTime <= 11f)
        {
            nomore.SetActive(true);
        }

        if (currentTime <= 10f)
        {
            timetext.color = red;
        }

        if (currentTime > 94f)
        {
            Time.timeScale = timeMultiplier;
        }

        if (currentTime <= 94f && currentTime > 91f)
        {
            Time.timeScale = 1;
            startingPanel.SetActive(true);
        }
            
        if (currentTime > 91f)
        {
            // Example: 93.4 shows 3 and 91.2 shows 1.
            startingTimetext.text = string.Format("{0}", (int)(currentTime - 90));
        }
        if (currentTime > 90f && currentTime <= 91f)
        {
            startingTimetext.color = green;
            startingTimetext.text = "GO!";
        }

        if (currentTime <= 90f)
        {
            startingPanel.SetActive(false);
            timetext.text = string.Format("{0}", (int)currentTime);
        }
        if (DragonLife.life > 0)
        {
            // Freezing the clock at death lets DragonLife grade the stars on the remaining time.
            currentTime -= Time.deltaTime;
      
        }

        if (currentTime <= 0)
        {
            timetext.text = string.Format("{0}", 0);        
        }

        // Gives a 2 second grace period after zero before the loss shows.
        if (currentTime < -2)
        {
            LosePanel.SetActive(true);
        }
    }
      
}
