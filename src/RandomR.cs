/*
 * Shows one of three variants, chosen once at Start and enforced on every frame.
 */
using UnityEngine;

public class RandomR : MonoBehaviour
{
    public int rdm;
    public GameObject rd1;
    public GameObject rd2;
    public GameObject rd3;
    // Start is called before the first frame update
    void Start()
    {
        // Integer Random.Range excludes the maximum, so the result is 1, 2 or 3.
        rdm = Random.Range(1, 4);
    }

    // Update is called once per frame
    void Update()
    {
        if (rdm == 1)
        {
            rd1.SetActive(true);
            rd2.SetActive(false);
            rd3.SetActive(false);
        }
        
        if (rdm == 2)
        {
            rd1.SetActive(false);
            rd2.SetActive(true);
            rd3.SetActive(false);
        }

        if (rdm == 3)
        {
            rd1.SetActive(false);
            rd2.SetActive(false);
            rd3.SetActive(true);
        }

    }
}
