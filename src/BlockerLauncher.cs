/*
 * Drives the blocker launcher. It counts down a random interval once play has begun
 * (Timer.currentTime at or below 90), then spawns a blocker, turns by a random angle and plays a
 * 4.5 s spit animation. Particle emission rises as the countdown nears zero, and a slider shows
 * the progress. Each frame it also looks up a "Troup" object and switches to the attack visuals,
 * with slash sounds, when one is closer than 2 units.
 */
using UnityEngine.UI;
using UnityEngine;

public class BlockerLauncher : MonoBehaviour
{
  public float timer;
  public float oritimer;
  public float rdm;
  public GameObject blocker;
  public GameObject Spit;
  public float timerAnim;
  public GameObject target;
  public GameObject normal;
  public GameObject attacking;
  public float timeForSound;
  public float rotationTime;
  public AudioSource Source;
  public AudioClip[] clipAudioSlash;
  public ParticleSystem part;
  public ParticleSystem partD;
  public Slider slid;
  public GameObject sliders;
  public Color purple;
  public Color Red;

  // Start is called before the first frame update
  void Start()
    {
    // Runs before rdm is rolled below, so the first turn uses the value set in the inspector.
    transform.Rotate(0f,rdm,0f);
        // Integer Random.Range excludes the maximum, so the interval is 10 to 29 seconds and the
        // angle is -15 to 33 degrees.
        oritimer = Random.Range(10,30);
        timer = oritimer;
        rdm = Random.Range(-15, 34);
        normal.SetActive(true);
        Spit.SetActive(false);
        sliders.GetComponent<Image>().color = purple;
    }

    // Update is called once per frame
    void Update()
    {
        timerAnim -= Time.deltaTime;
        // The launch countdown is held during the intro, while Timer is still above 90.
        if (Timer.currentTime <= 90f)
        {
        timer -= Time.deltaTime;
        }
        
        rotationTime += Time.deltaTime *1000;
        var emission = part.emission;
        var emissionDisappear = partD.emission;
        var pShape = part.shape;
        // Emission grows as the timer shrinks: with oritimer 20 and 5 s left, the rate is 20 / 5 *
        // 10 = 40.
        emission.rateOverTimeMultiplier = ((oritimer / timer) * 10);
        emissionDisappear.rateOverTimeMultiplier = ((oritimer / timer) * 10);
        pShape.rotation = new Vector3( 0f, 0f, rotationTime);
        
        // During the intro, emission is forced to zero and particle lifetime keeps growing.
        if (Timer.currentTime > 90)
        {
            part.startLifetime += Time.deltaTime / 10f;
            emission.rateOverTimeMultiplier = 0;
        }
        
        if (timerAnim <= 0)
        {
            sliders.GetComponent<Image>().color = purple;
            Spit.SetActive(false);

        }

        // Spawns the blocker at the launcher, then rerolls the angle and interval for the next
        // launch.
        if (timer <= 0)
        {
           
            
            Instantiate(blocker, transform.position, Quaternion.identity);

            transform.Rotate(0f, rdm, 0f);
            oritimer = Random.Range(10, 30);
            timer = oritimer;
            rdm = Random.Range(-15, 34);
            normal.SetActive(false);
            attacking.SetActive(false);
            Spit.SetActive(true);
            // Starts the spit phase. While timerAnim is above zero, the slider is red and the
            // normal and attack visuals stay hidden.
            timerAnim = 4.5f;
        }


        // Searched every frame and returns any one object with the tag, or null when none exists.
        target = GameObject.FindWithTag("Troup");

       
        
        // Slider progress only updates outside the spit phase, so it freezes while the launcher
        // spits.
        if (timerAnim <= 0)
        {
            slid.maxValue = oritimer;
            slid.value = oritimer - timer;
        }

        if (timerAnim >0)
        {
            sliders.GetComponent<Image>().color = Red;
        }


        if (target != null)
        {
            double dist = Vector3.Distance(target.transform.position, transform.position);
            // The sound countdown only ticks while a troop is in range. A clip plays at most once
            // every 1.2 s.
            if (dist < 2)
            {
                if (timerAnim < 0)
                {
                  sliders.GetComponent<Image>().color = purple;
                  normal.SetActive(false);
                  attacking.SetActive(true);
                }
            timeForSound -= Time.deltaTime;
                if (timeForSound < 0)
                {
                Source.PlayOneShot(clipAudioSlash[Random.Range (0, clipAudioSlash.Length)], Random.Range(0.75f,1f) );
                    timeForSound = 1.2f;
                }

            }

            // A distance of exactly 2 matches neither branch, so the current visuals are kept.
            if (dist > 2 && timerAnim < 0)
            {
                normal.SetActive(true);
                attacking.SetActive(false);
            }
        }

        if (target == null && timerAnim <0)
        {
            normal.SetActive(true);
            attacking.SetActive(false);
        }    


        


    }
}
