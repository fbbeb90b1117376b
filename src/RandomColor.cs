using UnityEngine;


/// <summary>
/// Cycles the material colour along the colors array, blending each entry into the next over 2
/// seconds.
/// </summary>
public class RandomColor : MonoBehaviour
{
    public Color[] colors;
    private float delay = 1;

    private Renderer rend;
    private int rainbowPicker;
    private Color newColor;

    void Start () {
       
        rend = GetComponent<Renderer>();
        rainbowPicker = 0;
        newColor = rend.material.color;
    }
 
    void Update ()
    {
        // Fades from one entry to the next over the 2 seconds until delay.
        newColor = Color.Lerp(colors[rainbowPicker], colors[rainbowPicker + 1], 1 - (delay - Time.time) / 2);
        rend.material.SetColor("_Color", newColor); 

        if (Time.time >= delay)
        {
            delay = Time.time + 2;
            rainbowPicker++;
            // After the first pass, it loops over entries 1 to 6 and skips 0. The index reaches 5,
            // which reads colors[6], so the array needs at least seven entries.
            if (rainbowPicker >= 6)
            {
                rainbowPicker = 1;
            }
        }
     
       
    }

  }
