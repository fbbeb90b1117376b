/*
 * On a click during play, stores this card's index as CardNumber.firstNumber or secondNumber,
 * depending on which pick of the turn numeroDeTour marks.
 */
using UnityEngine;

public class Index : MonoBehaviour {

    public static int staticIndex;
    public int index;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

        // Every instance writes here each frame, so the value is whichever instance updated last.
        staticIndex = index;

        
        

	}

	void OnMouseDown () {

        if (Timer.currentTime <= 90)
        {
            if (CardNumber.numeroDeTour == 1)
            {
                CardNumber.firstNumber = index;
            }

            if (CardNumber.numeroDeTour == 2)
            {
                CardNumber.secondNumber = index;
            }

        }

	}
}
