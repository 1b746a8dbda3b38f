/*
 * Switches between two car panels. CarsPart 0 shows CarsPart1 with the right and back arrows, and
 * CarsPart 1 shows CarsPart2 with the left arrow. Each touch start plays a click and records the
 * touch, and the swap happens only when that same touch ends.
 */
using UnityEngine;

public class RightArrow : TouchClass {
	
	
	public GameObject CarsPart1;
	public GameObject CarsPart2;
	public GameObject ArrowLeft;
	public GameObject ArrowRight;
	public GameObject ArrowBack;
	public AudioClip ButtonClick;
	/// <summary>
	/// The field is an int, so the slider allows only 0 or 1; any other value falls to the default
	/// cases and nothing plays or changes.
	/// </summary>
	[Range(0f,1f)] public int CarsPart;
	
	
	public override void OnTouchBeganTouch()
	{
		switch(CarsPart)
		{
		case 0:
			
			touch2Watch = currTouch;
			AudioSource.PlayClipAtPoint(ButtonClick, Vector3.zero);
			break;
		case 1:
			
			touch2Watch = currTouch;
		    AudioSource.PlayClipAtPoint(ButtonClick, Vector3.zero);
			break;
	 default :
		break;
	  }
	
	}
	public override void OnTouchEnded() {
		
		switch(CarsPart)
		{
		case 0:
			
			if(currTouch==touch2Watch)
			{
				CarsPart1.SetActive(true);
				CarsPart2.SetActive(false);
				ArrowLeft.SetActive(false);
				ArrowRight.SetActive(true);	
				ArrowBack.SetActive(true);
			     
			}
			
			break;
		case 1:
			
			if(currTouch==touch2Watch)
			{
				CarsPart2.SetActive(true);
				CarsPart1.SetActive(false);
				ArrowLeft.SetActive(true);
				ArrowRight.SetActive(false);
				ArrowBack.SetActive(false);
				
			}
			
			break;
	 default :
		break;
	  }
	}
}
