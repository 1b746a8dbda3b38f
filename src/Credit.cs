/*
 * Loads the Thanks level when a touch ends that matches the touch recorded at its start.
 */
using UnityEngine;

public class Credit : TouchClass {
	



	public override void OnTouchBeganTouch()
	{



		touch2Watch = currTouch;

	}
	
	public override void OnTouchEnded()
	{	

			if (currTouch == touch2Watch)
			{ 

			Application.LoadLevel("Thanks");
			}

	}
	
}
