/*
 * Flips a card face up on click, playing a random click sound. It shows a blocked look and refuses
 * clicks while a Blocker object is within distanceToReach, plus originaltime seconds afterwards.
 * After an accepted click the card ignores clicks for 5 s.
 */
using UnityEngine;

public class CardSelector : MonoBehaviour
{
    public GameObject recto;
    public GameObject verso;
    public static bool isSelectingCards;
    public float originaltime = 4f;
    /// <summary>
    /// Static and shared, so CardNumber uses the same reach.
    /// </summary>
    public static float distanceToReach = 2f;
    public bool isBlocked;
    public GameObject blocker;
    public GameObject nonBlocked;
    public GameObject Blocked;
    public float timer;
    public bool isFrozen;
    public float timeToFreeze = 2f;
    public AudioSource Source;
    public AudioClip[] clipAudio;


    // Start is called before the first frame update
    void Start()
    {
        timer = originaltime;
    }

    // Update is called once per frame
    void Update()
    {
        if (isFrozen)
        {
            timeToFreeze -= Time.deltaTime;
        }
        if (timeToFreeze <=0)
        {
            isFrozen = false;
        }
        blocker = GameObject.FindWithTag("Blocker");
        if (blocker != null)
        {
            // The timer resets each frame while the blocker is in range, so the countdown starts
            // once it leaves.
            if (Vector3.Distance(blocker.transform.position, transform.position) < distanceToReach)
            {
                nonBlocked.SetActive(false);
                Blocked.SetActive(true);
                isBlocked = true;
                timer = originaltime;
            }
            
        }

        if (isBlocked)
        {
            timer -= Time.deltaTime;
            if (timer <=0)
            {
                nonBlocked.SetActive(true);
                Blocked.SetActive(false);
                isBlocked = false;
            }
        }
    }

    void OnMouseDown()
    {
        // Clicks count only during play (time in the range 0 to 90), and only when the card is
        // neither frozen nor blocked.
        if ( !isFrozen && Timer.currentTime <= 90 && Timer.currentTime > 0 && !isBlocked)
        {
            // Integer Random.Range excludes the maximum, so any clip can be picked. The array
            // needs at least one entry.
            Source.PlayOneShot(clipAudio[Random.Range (0, clipAudio.Length)], Random.Range(0.5f,0.75f) );
            recto.SetActive(true);
            verso.SetActive(false);
            isFrozen = true;
            timeToFreeze = 5;

        }
    }

   

    

   
}
