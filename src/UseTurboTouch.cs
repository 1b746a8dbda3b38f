/*
 * Spends one stored turbo of type TurboNumber when a touch that began here ends. It decrements the
 * count loaded in Start, saves it, and raises the Drivetrain's maxPower and maxTorque by 300, 600
 * or 800. Whether or not a turbo was available, it sets Time.timeScale back to 1 and destroys
 * DestroyTurboBord.
 */
using UnityEngine;

public class UseTurboTouch : TouchClass {
	
	[Range(1,3)]public int TurboNumber;
	public GameObject DestroyTurboBord;
	int Turbo1Count;
	int Turbo2Count;
	int Turbo3Count;
	int _D_ollers;
	
	// Use this for initialization
	void Start () {
		// The counts are read only here, so a turbo bought after this object started is not seen
		// by useTurbo.
		Turbo1Count=PreviewLabs.PlayerPrefs.GetInt("Turbo1Count");
		Turbo2Count=PreviewLabs.PlayerPrefs.GetInt("Turbo2Count");
		Turbo3Count=PreviewLabs.PlayerPrefs.GetInt("Turbo3Count");
	}
	
	public override void OnTouchBeganTouch()
	{
		
		touch2Watch = currTouch;
	}
	public override void OnTouchEnded()
	{
		if(currTouch==touch2Watch)
		{
			useTurbo();
			
		}
	}
	
	void useTurbo(){
		
		// The Drivetrain is looked up on every use, and the first one found gets the boost.
		Drivetrain drivetrain=FindObjectOfType<Drivetrain>();
	
		switch(TurboNumber)
		{
		case 1:
			if(Turbo1Count>0){
				Turbo1Count=Turbo1Count-1;
				PreviewLabs.PlayerPrefs.SetInt("Turbo1Count",Turbo1Count);
				PreviewLabs.PlayerPrefs.Flush();
				drivetrain.maxPower+=300;
				drivetrain.maxTorque+=300;
				Time.timeScale = 1.0F;
				Destroy(DestroyTurboBord);				
			}
			else
			{
				Time.timeScale = 1.0F;
				Destroy(DestroyTurboBord);
			} 
			break;
		case 2:
			if(Turbo2Count>0){
				Turbo2Count=Turbo2Count-1;
				PreviewLabs.PlayerPrefs.SetInt("Turbo2Count",Turbo2Count);
				PreviewLabs.PlayerPrefs.Flush();
				Time.timeScale = 1.0F;
				drivetrain.maxPower+=600;
				drivetrain.maxTorque+=600;
				Time.timeScale = 1.0F;
				Destroy(DestroyTurboBord);
			}
			else
			{
				Time.timeScale = 1.0F;
				Destroy(DestroyTurboBord);
			}
			break;
		case 3:
			if(Turbo3Count>0){
				Turbo3Count=Turbo3Count-1;
				PreviewLabs.PlayerPrefs.SetInt("Turbo3Count",Turbo3Count);
				PreviewLabs.PlayerPrefs.Flush();
				Time.timeScale = 1.0F;
				drivetrain.maxPower+=800;
				drivetrain.maxTorque+=800;
				Time.timeScale = 1.0F;
				Destroy(DestroyTurboBord);
			}
			else
			{
				Time.timeScale = 1.0F;
				Destroy(DestroyTurboBord);
			}
			break;
		}
	}
}
