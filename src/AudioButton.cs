/*
 * Mutes or unmutes the music through one static flag. The two button methods only set the flag,
 * and each Update copies it onto the music object and the two button visuals. Because the flag is
 * static, every instance shares it.
 */
using UnityEngine;

public class AudioButton : MonoBehaviour
{
    public GameObject music;
    public GameObject activButton;
    public GameObject unactivButton;
    public static bool isActivated;

    // Start is called before the first frame update
    void Start()
    {
    
    }

    // Update is called once per frame
    void Update()
    {
        // True means muted: the music object is off and the active-looking button is shown.
        if (isActivated)
        {
            music.SetActive(false);
            activButton.SetActive(true);
            unactivButton.SetActive(false);
        }
    
        if (!isActivated)
        {
            music.SetActive(true);
            activButton.SetActive(false);
            unactivButton.SetActive(true);
        }
   
  }
   public void DisbalesAudio()
   {
    isActivated = false;
   }
   
   public void AblesAudio()
   {
    isActivated = true;
   }


}
