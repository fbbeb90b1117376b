using UnityEngine.UI;

using UnityEngine;

/// <summary>
/// Displays the shared player-two percentage, which is reset to 100 on load.
/// </summary>
public class Percentage : MonoBehaviour
{
    public Text percentText2;
    public static int percentagePlayerTwo;
    // Start is called before the first frame update
    void Start()
    {
    percentagePlayerTwo= 100;
    }

    // Update is called once per frame
    void Update()
    {

    percentText2.text =  string.Format("{0}", percentagePlayerTwo);

    }
}
