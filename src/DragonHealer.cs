/*
 * While the dragon is below 5000 life, this heals it every 20 s by a random 100 to 1999 points. A
 * slider fills over the cycle, and particle size grows until 3 s remain. The image turns to colo
 * for the last 2 s and a feedback object spawns once. Integer Random.Range(20, 20) always returns
 * 20.
 */
using UnityEngine.UI;
using UnityEngine;

public class DragonHealer : MonoBehaviour
{

    public float timer;
    public GameObject healerFeedback;
    public int numberToHeal;
    public Transform instantiator;
    public Color colo;
    public Color coloNormal;
    public GameObject sliders;
    public ParticleSystem part;
    public float multiplier;
    public Slider slid;




    // Start is called before the first frame update
    void Start()
    {
        timer = Random.Range(20, 20);
        numberToHeal = Random.Range(100, 2000);
    }

    // Update is called once per frame
    void Update()
    {
        if (DragonLife.life < 5000)
        {


            // Fills from 0 to 20 as the cycle runs.
            slid.value = 20 - timer;
            part.startSize = multiplier;
            timer -= Time.deltaTime;

            if (timer > 3)
            {
                // Example: with 12 s left, the size is (20 - 12) / 4 = 2.
                multiplier = ((20 - timer) / 4);
            }
            if (timer <= 3)
            {
                multiplier = 0;

            }
            if (timer <= 2)
            {

                sliders.GetComponent<Image>().color = colo;

            }
            // The feedback spawns once, in the frame that crosses 2.
            if (timer <= 2 && timer + Time.deltaTime > 2)
            {

                Instantiate(healerFeedback, instantiator.position, Quaternion.identity);

            }


            if (timer <= 0)
            {
                sliders.GetComponent<Image>().color = coloNormal;
                // The dragon's own Update clamps life back to 5000 if this heal overshoots.
                DragonLife.life += numberToHeal;
                timer = Random.Range(20, 20);
                numberToHeal = Random.Range(100, 2000);
            }
        }
    }
}
