/*
 * Touching this control stores car control scheme 1 or 2, taken from WitchControl, under
 * "CarControl" and shows only the matching arrow.
 */
using UnityEngine;
public class CarControlSetting : TouchClass
{
	public GameObject Arrow1;
	public GameObject Arrow2;
	int CarConrtoltype;
	[Range(1,2)]
	public int WitchControl;

	public override void OnTouchBeganTouch() {
		Car_Control_SYS();
	}


	void Car_Control_SYS(){
	switch(WitchControl){
		case 1:
		//CarControl
		Arrow1.SetActive(true);
		Arrow2.SetActive(false);
		// Flush follows each SetInt so the choice is persisted right away.
		PreviewLabs.PlayerPrefs.SetInt("CarControl", 1);
        PreviewLabs.PlayerPrefs.Flush();
		break;
		case 2:
		//CarControl
		Arrow2.SetActive(true);
		Arrow1.SetActive(false);
		PreviewLabs.PlayerPrefs.SetInt("CarControl", 2);
        PreviewLabs.PlayerPrefs.Flush();
		break;
	}
}
}
