/*
 * Holds the UI button handlers for scene loads, quitting and pausing through Time.timeScale.
 * GoToLevel shows the loading screen and starts a transition; FixedUpdate then counts timer down,
 * fades the audio and loads sceneToGo once timer drops below zero.
 */
using UnityEngine.SceneManagement;

using UnityEngine;

public class Buttons : MonoBehaviour
{
    public GameObject loadingScreen;
    public string sceneToGo;
    public bool isTransitionning;
    public float timer;
    public AudioSource source;
    public GameObject pauseScreen;
   
   
    public void GoToLevel()
    {
        loadingScreen.SetActive(true);
        isTransitionning = true;
        // Resets the time scale because Pause sets it to 0, and FixedUpdate does not run while the
        // scale is 0.
        Time.timeScale = 1;
    }

    public void FixedUpdate()
    {
        if (isTransitionning)
        {
            timer -= Time.fixedDeltaTime;
            source.volume -= Time.deltaTime;
        }
        
        // Checked even when no transition is running, so timer must start at zero or above, or the
        // scene loads on the first physics step.
        if (timer < 0)
        {
            SceneManager.LoadScene(sceneToGo);
        }
    }

    public void Restart()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
    }

    public void Map()
    {
        SceneManager.LoadScene("Menu");
    }

    public void Quit()
    {
        Application.Quit();
    }

    public void Credits()
    {
        SceneManager.LoadScene("Credits");
    }
    public void Pause()
    {
        Time.timeScale = 0;
        pauseScreen.SetActive(true);
    }
    
     public void Resume()
    {
       Time.timeScale = 1;
        pauseScreen.SetActive(false);
    }
    

}
