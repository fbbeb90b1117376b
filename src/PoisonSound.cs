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

        // The 0.05-second window makes the vanish sound play only if a frame lands inside it.
        if (timer <= 0.5f && timer > 0.45)
        {
            Source.PlayOneShot(Disp, Random.Range(0.75f, 1f));
        }
    }
}
