/*
 * Touch swaps the title and rope to their tickle versions. Update restores the normal ones 1 s
 * after the last touch.
 */
using UnityEngine;

public class TitleTickle : MonoBehaviour
{
    public GameObject normalTitle;
    public GameObject tickleTitle;
    public GameObject normalRope;
    public GameObject tickleRope;
    public float timer = 1f;
    public bool istickling = false;

    void Update()
    {
        if (istickling)
        {
            timer -= Time.deltaTime;
        }
        
        // Once expired, the timer stays at or below 0, so the restore repeats on every frame until
        // the next Touch.
        if (timer <=0)
        {
            normalTitle.SetActive(true);
            tickleTitle.SetActive(false);
            normalRope.SetActive(true);
            tickleRope.SetActive(false);
            istickling = false;
        }

        
    }

    public void Touch()
    {
        Debug.Log("uhu");
        // Resetting the timer means repeated touches extend the tickle instead of stacking.
        timer = 1f;
    
        normalTitle.SetActive(false);
        tickleTitle.SetActive(true);
        normalRope.SetActive(false);
        tickleRope.SetActive(true);
        istickling = true;
    }
}
