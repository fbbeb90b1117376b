using UnityEngine;

/// <summary>
/// Plays start, splash and vanish sounds for a poison effect that lasts about 5.5 seconds.
/// </summary>
public class PoisonSound : MonoBehaviour
{

    public AudioSource Source;
    public AudioClip[] clipStart;
    public AudioClip splash;
    public AudioClip Disp;
    public bool Splashing;
    public float timer = 5.5f;

    // Start is called before the first frame update
    void Start()
    {
    Source.PlayOneShot(clipStart[Random.Range (0, clipStart.Length)], Random.Range(0.75f,1f) );
    }

    // Update is called once per frame
    void Update()
    {
        timer -= Time.deltaTime;
        if (timer <= 3.5f && !Splashing)
        {
            Source.PlayOneShot(splash, Random.Range(0.75f, 1f));
            Splashing = true;
        }

        // Plays the vanish sound once, in the frame that crosses 0.5, whatever the frame rate.
        if (timer <= 0.5f && timer + Time.deltaTime > 0.5f)
        {
            Source.PlayOneShot(Disp, Random.Range(0.75f, 1f));
        }
    }
}
