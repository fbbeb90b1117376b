/*
 * Manages a matching card. A click during play selects the card and freezes it for 5 s. Once the
 * second pick of a turn is made (CardNumber.numeroDeTour is 2), it compares CardNumber.firstNumber
 * and secondNumber after a 0.5 s delay. On a match, it destroys itself and thePair and spawns
 * particles plus either a troop or bonus time. On a mismatch, it flips back face down and may cost
 * time.
 */
using UnityEngine;

public class CardDestroyer : MonoBehaviour
{
    public bool isSelected;
    public float timeToDestroy = 1f;
    public float timeToFreeze = 2f;
    public Collider coll;
    public GameObject troup;
    public GameObject thePair;
    public GameObject recto;
    public GameObject verso;

    [Header("Effets Cartes")]
    public bool isDegats;
    public bool isHeal;
    public bool isMalus;
    public bool givesTime;
    public bool losesTime;
    public GameObject particle;
    public GameObject particleHeal;
    public Transform where;
    public int degats;

    public bool isMultiplyDegats;
    public float multiplierOfDamage;
    public bool hasTakenMultiplier;

    public GameObject Froezn;
    public bool isFrozen;

    public bool isMultiplyDegatsLess;


    // Start is called before the first frame update
    void Start()
    {
       
    }

    // Update is called once per frame
    void Update()
    {
        // The freeze blocks new selection for timeToFreeze seconds after a click.
        if (isFrozen)
        {
            timeToFreeze -= Time.deltaTime;
        }
        if (timeToFreeze <= 0)
        {
            isFrozen = false;
            Froezn.SetActive(false);
        }
        
       
       
        if (Timer.currentTime > 0)
        {
            // Match case: both picks carry the same index.
            if (isSelected && CardNumber.firstNumber == CardNumber.secondNumber && CardNumber.numeroDeTour == 2)
            {
               
                
               timeToDestroy -= Time.deltaTime;
               if (timeToDestroy < 0f)
               {

                    // Destroy takes effect at the end of the frame, so thePair's position can
                    // still be read below.
                    Destroy(gameObject);
                    Destroy(thePair);
                    Instantiate(particle, transform.position, Quaternion.identity);
                    Instantiate(particle, thePair.transform.position, Quaternion.identity);

                    if (givesTime == false)
                    {
                        Instantiate(troup, thePair.transform.position, Quaternion.identity);
                    }

                    if (givesTime)
                    {
                        // degats doubles as the seconds added: for example, 5 adds 5 s to the
                        // clock.
                        Timer.currentTime += degats;
                        Instantiate(particleHeal, thePair.transform.position, Quaternion.identity);
                    }
                    

                }


               
            }

           


            // Mismatch case: after the delay, the card turns back over.
            if (isSelected && CardNumber.firstNumber != CardNumber.secondNumber && CardNumber.numeroDeTour == 2)
            {
                timeToDestroy -= Time.deltaTime;
                if (timeToDestroy < 0f)
                {
                    // Clearing isSelected stops the delay from firing again on later frames.
                    isSelected = false;
                    verso.SetActive(true);
                    recto.SetActive(false);

                    if (losesTime)
                    {
                        Timer.currentTime -= degats;
                    }

                }
            }

        }
    }

    public void OnMouseDown()
    {
        // Only accepts clicks during play (time in the range 0 to 90) and when the card is neither
        // selected nor frozen.
        if (!isSelected && !isFrozen && Timer.currentTime <= 90 && Timer.currentTime > 0)
        {
            Froezn.SetActive(true);
            isFrozen = true;
            timeToFreeze = 5f;
            timeToDestroy = 0.5f;
            isSelected = true;
        }
    }

   


    
}
