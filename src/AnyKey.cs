using UnityEngine.SceneManagement;
using UnityEngine;

public class AnyKey : MonoBehaviour
{
    public float time;
    public string sceneToGo;

    // Start is called before the first frame update
    void Start()
    {
        // Starting at zero means the first key held on the next frame already loads the scene.
        time = 0;
    }

    // Update is called once per frame
    void Update()
    {
        time -= Time.deltaTime;
        if (time < 0 && Input.anyKey)
        {
            SceneManager.LoadScene(sceneToGo);
        }
    }
}
