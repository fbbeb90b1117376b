using UnityEngine;

public class Degats : MonoBehaviour

{
    /// <summary>
    /// The inspector clamps the value to the range 10 to 30.
    /// </summary>
    [Range(10, 30)]
    [Tooltip("Nombre de dégats")]
    [SerializeField]
    private int degats;


    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
    }

    void OnMouseDown()
    {
        
        
        
    }



}
