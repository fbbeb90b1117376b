/*
 * Keeps the dragon's health in a static int that other scripts lower or raise. Start resets it to
 * originalLife, and each Update shows it, caps it at 5000 and handles death. On death, the stars
 * hidden depend on the remaining Timer.currentTime.
 */
using UnityEngine.UI;
using UnityEngine;

public class DragonLife : MonoBehaviour
{
    [SerializeField]
    private int originalLife = 5000;

    /// <summary>
    /// The initial 15000 is replaced by originalLife in Start.
    /// </summary>
    public static int life = 15000;
    public Text lifeText;
    public GameObject WinPanel;
    public GameObject star2;
    public GameObject star3;
    public GameObject Dragon;
    public GameObject particleDeath;
    public Transform instantiator;
    public Slider lifeSlider;


    
    // Start is called before the first frame update

    void Start()
    {
        life = originalLife;
        WinPanel.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        lifeSlider.value = life;
        lifeText.text = string.Format("{0}", life);

        if (life <= 0)
        {
            Time.timeScale = 1;
            Destroy(Dragon);
            Instantiate(particleDeath, instantiator.position, Quaternion.identity);

            // Example: 45 s left keeps star2 and hides star3. 20 s left hides both.
            if (Timer.currentTime <= 30)
            {
                star2.SetActive(false);
            }

            if (Timer.currentTime <= 60)
            {
                star3.SetActive(false);
            }

            Win();
        }

        // The cap is a fixed 5000, whatever originalLife is set to.
        if (life > 5000)
        {
            life = 5000;
        }
    }

    private void Win()
    {
        WinPanel.SetActive(true);
    }

  


}
