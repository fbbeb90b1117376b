/*
 * Tracks a troop's health. Each frame it is within 1 unit of the object tagged "Target", it loses
 * 1 point and takes damage from DragonLife.life; non-slimes also switch to the attack visuals and
 * play slash sounds. A golden slime halves the time scale while alive. The troop is destroyed,
 * with a feedback effect, when its life runs out, or silently when the dragon dies.
 */
using UnityEngine.UI;
using UnityEngine;

public class TroupLife : MonoBehaviour
{
    public int damage;
    public  int life;
    
    public int lifeVariable;
    public GameObject target;
    public bool isGoldeNslime;

    public GameObject lifeBar1;
    public GameObject lifeBar2;
    public GameObject lifeBar3;
    public GameObject lifeBar4;
    public GameObject lifeBar5;

    public GameObject attacking;
    public GameObject nonAttacking;
    public GameObject feedbackDeath;

    public bool isslime;
    public AudioSource Source;
    public AudioClip[] clipAudioSlash;
    public AudioClip[] clipAudioStart;

    public Slider lifeSlider;
    public float timeForSound;


    // Start is called before the first frame update
    void Start()
    {
        // life is the maximum and never changes. lifeVariable is the health that drops.
        lifeSlider.maxValue = life;
        lifeVariable = life;
        if (isGoldeNslime)
        {
            // Restored to 1 only when this troop dies with its life at zero.
            Time.timeScale = 0.5f;
        }
        // Looked up once, so a target created later is never found.
        target = GameObject.FindWithTag("Target");
        if (!isslime)
        {
        Source.PlayOneShot(clipAudioStart[Random.Range (0, clipAudioStart.Length)], 1f );
        }
    }

    // Update is called once per frame
    void Update()
    {
        lifeSlider.value = lifeVariable;
      
        if (DragonLife.life <=0)
        {
            Destroy(gameObject);
        }

        if (target != null)
        {
            if (target != null && Vector3.Distance(target.transform.position, transform.position) < 1)
            {
                // Both losses are per frame, not per second: with life 300, a troop lasts 300
                // frames in range.
                lifeVariable--;
                DragonLife.life -= damage;
                if (!isslime)
                {
                nonAttacking.SetActive(false);
                attacking.SetActive(true);
                // This countdown only ticks while attacking, so a slash plays at most every 0.7 s.
                timeForSound -= Time.deltaTime;
                    if (timeForSound < 0)
                    {
                        if (!isslime)
                        {
                        Source.PlayOneShot(clipAudioSlash[Random.Range (0, clipAudioSlash.Length)], 1f );
                    }
                        timeForSound = 0.7f;
                    }
                }
            }
        }
        
          
      
        
        if (lifeVariable <= 0)
        {
            Instantiate(feedbackDeath, transform.position, Quaternion.identity);
            // Destroy is deferred to the end of the frame, so the time scale reset below still
            // runs.
            Destroy(gameObject);
            if (isGoldeNslime)
            {
                Time.timeScale = 1f;
            }
        }
    }
}
