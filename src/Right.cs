/*
 * A touch button that steps the car selection forward by one on each completed tap and shows the
 * matching car object and caption. Start resets the "Car" key to 0, reads the "Lang" key once, and
 * shows the caption and free-medals object for car 0. A tap counts only when it ends with the same
 * touch that began it. CarAndCarInfo then reads the stored index, hides the previous car, shows
 * the next one, writes the new index back and flushes it, and plays a click. The selection lives
 * in the "Car" key, not in a field, so each tap works from the stored value.
 */
using UnityEngine;
using System;
using PlayerPrefs = PreviewLabs.PlayerPrefs;
public class Right : TouchClass
{
	/// <summary>
	/// Only its transform position is used, as the point where both click clips are played.
	/// </summary>
	public Camera MainCamera;
	/// <summary>
	/// Played on each tap that moves to another car; ButtonClickEnd plays instead only when the
	/// switch falls to its default case.
	/// </summary>
	public AudioClip ButtonClick;
	public AudioClip ButtonClickEnd;
	
	/// <summary>
	/// Its CarsArray must hold at least 18 objects, indices 0 to 17, because the switch reaches
	/// CarsArray[17].
	/// </summary>
	public CarList CarListtClass;
	/// <summary>
	/// Hidden when stepping to car 1 and shown when stepping to car 2. No later case and not Start
	/// touches it, so it stays shown for every car after 2.
	/// </summary>
	public GameObject JndBoard;
	/// <summary>
	/// Hidden after every completed tap, including a tap at the end of the list.
	/// </summary>
	public GameObject PoPUP_Icons;
	public GameObject FreeMedalsAR;
	public GameObject FreeMedalsEN;
	/// <summary>
	/// Caption for the car on display. Arabic captions go through RTLService.RTL.GetText with
	/// Western digits; English ones are assigned as plain strings.
	/// </summary>
	public GUIText Carinfo;
	/// <summary>
	/// Scratch copy of the stored "Car" index. It is re-read from the key on each tap, so the key,
	/// not this field, holds the selection between taps.
	/// </summary>
	private int i;
	/// <summary>
	/// A tap does anything only while the stored index is below this. Values 0 to 17 pass; 18 or
	/// higher skips the whole block, sound included.
	/// </summary>
	private int MaxCarrArray=18;
	/// <summary>
	/// Read once in Start and passed into CarAndCarInfo on every tap, so a later change to the
	/// "Lang" key is picked up only when Start runs again.
	/// </summary>
	private int Lang;
	void Start()
	{
		// Resetting the key makes each load of this object start from car 0, whose caption is set
		// below. Unlike the writes in the switch, this write is not followed by Flush.
		PlayerPrefs.SetInt("Car",0);
		
		//test lang
		Lang=PlayerPrefs.GetInt("Lang");
		
		// Any value other than the Arabic one takes the English branch.
		if(Lang==(int)LanguageDisplay.Arabic)
		{
			// Caption for car 0, passed through GetText like every other Arabic caption in this
			// class.
			Carinfo.text=RTLService.RTL.GetText("جيب نيسان باترول 1992 ", RTLService.RTL.NumberFormat.Western, false, 0);
			// Only the Arabic object is activated here; FreeMedalsEN is left as the scene set it.
			FreeMedalsAR.SetActive(true);
			
			
		}
		else
		{
			Carinfo.text="Nissan Patrol 1992" ;	
			// English mode shows the English free-medals object and leaves the Arabic one as the
			// scene set it.
			FreeMedalsEN.SetActive(true); 
		}
	}
	
	/// <summary>
	/// Stores the touch that began on this button in touch2Watch, so OnTouchEnded can check that
	/// the same touch ended here.
	/// </summary>
	public override void OnTouchBeganTouch ()
	{
		touch2Watch = TouchClass.currTouch;
	}
	public override void OnTouchEnded ()
	{
		// If a different touch ends than the one recorded at begin, nothing changes and no sound
		// plays.
		if(TouchClass.currTouch == touch2Watch)
		{
			// Passes the Lang field read in Start, which shadows nothing here because the
			// parameter has the same name and value.
			CarAndCarInfo(Lang);
			// Runs after the step, so the popup is hidden even when the step lands in the default
			// case.
			PoPUP_Icons.SetActive(false);
		}
	}
	
	/// <summary>
	/// Both language branches run the same index logic and differ only in caption text, so any
	/// change to the number of cars or their order must be made in both. For example, a stored 4
	/// becomes i = 5: CarsArray[4] is hidden, CarsArray[5] is shown, 5 is written and flushed, and
	/// ButtonClick plays.
	/// </summary>
	void CarAndCarInfo(int Lang)
	{
		if(Lang==(int)LanguageDisplay.Arabic)
		{
			// Reads the index from the key, not from the field, so the stored value decides the
			// next step.
			i=PlayerPrefs.GetInt("Car");
			if(i<MaxCarrArray)
		{
			
			// The increment comes after the bound check, so a stored 17 becomes 18 and matches no
			// case.
			i++;	
			// This runs before the switch for every index that passes the bound, the default case
			// included, so car 0 is hidden on each such tap.
			CarListtClass.CarsArray[0].SetActive(false);
			switch (i)
			{
			case 1:
				
				// Step from 0 to 1. The next line hides car 0 again, which the line before the
				// switch has already done.
				CarListtClass.CarsArray[1].SetActive(true);    
				CarListtClass.CarsArray[0].SetActive(false); 
				
				Carinfo.text=RTLService.RTL.GetText("جيب ربع تويوتا 2013", RTLService.RTL.NumberFormat.Western, false, 0);
				// Each case writes its own index and then calls Flush, so the next tap reads the
				// new position.
				PlayerPrefs.SetInt("Car",1);
				// Car 1 is the only case that hides this board, so stepping back to it requires a
				// restart through Start.
				JndBoard.SetActive(false);
				
				PlayerPrefs.Flush();
				AudioSource.PlayClipAtPoint(ButtonClick, MainCamera.transform.position);
				break;  
			case 2:
				
				// From case 2 on, each case hides only car i-1 and shows car i. This keeps exactly
				// one car visible only because the index moves by one per tap.
				CarListtClass.CarsArray[1].SetActive(false);
				CarListtClass.CarsArray[2].SetActive(true); 
				
				Carinfo.text=RTLService.RTL.GetText("جيب نيسان فتك2008 القيمة 40000 ميدالية", RTLService.RTL.NumberFormat.Western, false, 0);
				PlayerPrefs.SetInt("Car",2);
				PlayerPrefs.Flush();
				// Shown from car 2 onward; cases 3 to 17 leave it as it is.
				JndBoard.SetActive(true);
				
				AudioSource.PlayClipAtPoint(ButtonClick, MainCamera.transform.position);
				break;  
				
				
			case 3:
				
				CarListtClass.CarsArray[2].SetActive(false);
				CarListtClass.CarsArray[3].SetActive(true);
				
				Carinfo.text=RTLService.RTL.GetText("تويوتا مفخرة 2010 تحتاج 50000 ميدالية لتقوده", RTLService.RTL.NumberFormat.Western, false, 0);
				PlayerPrefs.SetInt("Car",3);
				PlayerPrefs.Flush();
				   AudioSource.PlayClipAtPoint(ButtonClick, MainCamera.transform.position);
				break; 
				
			case 4:
				
				CarListtClass.CarsArray[3].SetActive(false);
				CarListtClass.CarsArray[4].SetActive(true);
				
				Carinfo.text=RTLService.RTL.GetText("ربع هجول ياشنب", RTLService.RTL.NumberFormat.Western, false, 0);
				PlayerPrefs.SetInt("Car",4);
				PlayerPrefs.Flush();
				 AudioSource.PlayClipAtPoint(ButtonClick, MainCamera.transform.position);
				break; 
			case 5:
				
				CarListtClass.CarsArray[4].SetActive(false);
				CarListtClass.CarsArray[5].SetActive(true);
				
				Carinfo.text=RTLService.RTL.GetText("   رانجلر 2013 تحتاج 20000 ألف ميدالية", RTLService.RTL.NumberFormat.Western, false, 0);
				PlayerPrefs.SetInt("Car",5);
				PlayerPrefs.Flush();
				 AudioSource.PlayClipAtPoint(ButtonClick, MainCamera.transform.position);
				break; 
			case 6:
				
				CarListtClass.CarsArray[5].SetActive(false);
				CarListtClass.CarsArray[6].SetActive(true);
				
				Carinfo.text=RTLService.RTL.GetText(" همر  تحتاج 55000 ألف ميدالية", RTLService.RTL.NumberFormat.Western, false, 0);
				PlayerPrefs.SetInt("Car",6);
				 PlayerPrefs.Flush();
				 AudioSource.PlayClipAtPoint(ButtonClick, MainCamera.transform.position);
				break; 
			case 7:
				
				CarListtClass.CarsArray[6].SetActive(false);
				CarListtClass.CarsArray[7].SetActive(true);
				
				Carinfo.text=RTLService.RTL.GetText("انفنيتي جي اكس 2013   تحتاج 60000 الف ميدالية", RTLService.RTL.NumberFormat.Western, false, 0);
				PlayerPrefs.SetInt("Car",7);
			   PlayerPrefs.Flush();
				  AudioSource.PlayClipAtPoint(ButtonClick, MainCamera.transform.position);
				break; 
			case 8:
				
				CarListtClass.CarsArray[7].SetActive(false);
				CarListtClass.CarsArray[8].SetActive(true);
				
				Carinfo.text=RTLService.RTL.GetText("جراند شيروكي   تحتاج 65000 الف ميدالية", RTLService.RTL.NumberFormat.Western, false, 0);
				PlayerPrefs.SetInt("Car",8);
			    PlayerPrefs.Flush();
				 AudioSource.PlayClipAtPoint(ButtonClick, MainCamera.transform.position);
				break; 
			case 9:
				
				CarListtClass.CarsArray[8].SetActive(false);
				CarListtClass.CarsArray[9].SetActive(true);
				
				
				Carinfo.text=RTLService.RTL.GetText("نيسان باث فيندر  تحتاج 30000الف ميدالية", RTLService.RTL.NumberFormat.Western, false, 0);
				PlayerPrefs.SetInt("Car",9);
				  PlayerPrefs.Flush();
				   AudioSource.PlayClipAtPoint(ButtonClick, MainCamera.transform.position);
				break; 
			case 10:
				
				CarListtClass.CarsArray[9].SetActive(false);
				CarListtClass.CarsArray[10].SetActive(true);
				
				Carinfo.text=RTLService.RTL.GetText("هيونداي سنتافيه2013   تحتاج 30000الف ميدالية", RTLService.RTL.NumberFormat.Western, false, 0);
				PlayerPrefs.SetInt("Car",10);
				 PlayerPrefs.Flush();
				  AudioSource.PlayClipAtPoint(ButtonClick, MainCamera.transform.position);
				break; 
			case 11:
				
				CarListtClass.CarsArray[10].SetActive(false);
				CarListtClass.CarsArray[11].SetActive(true);
				
				
				Carinfo.text=RTLService.RTL.GetText("بورشه كايين2013  تحتاج 100000الف ميدالية", RTLService.RTL.NumberFormat.Western, false, 0);
				PlayerPrefs.SetInt("Car",11);
				  PlayerPrefs.Flush();
				 AudioSource.PlayClipAtPoint(ButtonClick, MainCamera.transform.position);
				break; 
			case 12:
				
				CarListtClass.CarsArray[11].SetActive(false);
				CarListtClass.CarsArray[12].SetActive(true);
				
				
				Carinfo.text=RTLService.RTL.GetText(" جيب شاص يمكنك تجربته ", RTLService.RTL.NumberFormat.Western, false, 0);
				PlayerPrefs.SetInt("Car",12);
				 PlayerPrefs.Flush();
				AudioSource.PlayClipAtPoint(ButtonClick, MainCamera.transform.position);
				break; 
			case 13:
				
				CarListtClass.CarsArray[12].SetActive(false);
				CarListtClass.CarsArray[13].SetActive(true);
				
				
				Carinfo.text=RTLService.RTL.GetText("ددسن هجول ياشنب ", RTLService.RTL.NumberFormat.Western, false, 0);
				PlayerPrefs.SetInt("Car",13);
				 PlayerPrefs.Flush();
				 AudioSource.PlayClipAtPoint(ButtonClick, MainCamera.transform.position);
				break; 
			case 14:
				
				CarListtClass.CarsArray[13].SetActive(false);
				CarListtClass.CarsArray[14].SetActive(true);
				
				
				Carinfo.text=RTLService.RTL.GetText("هايلكس", RTLService.RTL.NumberFormat.Western, false, 0);
				PlayerPrefs.SetInt("Car",14);
				 PlayerPrefs.Flush();
				  AudioSource.PlayClipAtPoint(ButtonClick, MainCamera.transform.position);
				break; 
			case 15:
				
				CarListtClass.CarsArray[14].SetActive(false);
				CarListtClass.CarsArray[15].SetActive(true);
				
				Carinfo.text=RTLService.RTL.GetText("GMC 2015- 40000 ميدالية", RTLService.RTL.NumberFormat.Western, false, 0);
				PlayerPrefs.SetInt("Car",15);
				 PlayerPrefs.Flush();
				AudioSource.PlayClipAtPoint(ButtonClick, MainCamera.transform.position);
				break; 
			case 16:
				
				CarListtClass.CarsArray[15].SetActive(false);
				CarListtClass.CarsArray[16].SetActive(true);
				
				Carinfo.text=RTLService.RTL.GetText("Range Rover 2012-- 500000 ميدالية", RTLService.RTL.NumberFormat.Western, false, 0);
				PlayerPrefs.SetInt("Car",16);
			    PlayerPrefs.Flush();
				   AudioSource.PlayClipAtPoint(ButtonClick, MainCamera.transform.position);
				break; 
			case 17:
				
				// Last case that can be reached. After this the key holds 17, and the next tap
				// goes to default.
				CarListtClass.CarsArray[16].SetActive(false);
				CarListtClass.CarsArray[17].SetActive(true);
				
				Carinfo.text=RTLService.RTL.GetText("Fj 80000ميدالية", RTLService.RTL.NumberFormat.Western, false, 0);
				PlayerPrefs.SetInt("Car",17);
				 PlayerPrefs.Flush();
				   AudioSource.PlayClipAtPoint(ButtonClick, MainCamera.transform.position);
				break; 
			default:
				// End of the list: only the end sound plays, the key stays at 17, and the shown
				// car does not change.
				AudioSource.PlayClipAtPoint(ButtonClickEnd, MainCamera.transform.position);
				break;   
			}
		}
		}
		else
		{
			
		// As in the Arabic branch, the bound is checked before the increment, so a stored 17
		// becomes 18 and reaches the default case.
		i=PlayerPrefs.GetInt("Car");
		if(i<MaxCarrArray)
		{
			
			i++;
			// As in the Arabic branch, car 0 is hidden before the switch on every tap that passes
			// the bound.
			CarListtClass.CarsArray[0].SetActive(false);
			switch (i)
			{
			case 1:
				
				CarListtClass.CarsArray[1].SetActive(true);    
				CarListtClass.CarsArray[0].SetActive(false); 
				
				// English captions are assigned directly, without GetText.
				Carinfo.text="Toyota Land Cruiser 3 Door 2013";
				PlayerPrefs.SetInt("Car",1);
				PlayerPrefs.Flush();
				// Same board rule as the Arabic branch: hidden at car 1 and shown at car 2.
				JndBoard.SetActive(false);
				
				AudioSource.PlayClipAtPoint(ButtonClick, MainCamera.transform.position);
				break;  
			case 2:
				
				CarListtClass.CarsArray[1].SetActive(false);
				CarListtClass.CarsArray[2].SetActive(true); 
				
				Carinfo.text="Nissan VTC 2008 you must have more 40,000 Medals \n to drive it";
				PlayerPrefs.SetInt("Car",2);
				PlayerPrefs.Flush();
				// Shown from car 2 onward in English mode too.
				JndBoard.SetActive(true);
				
				AudioSource.PlayClipAtPoint(ButtonClick, MainCamera.transform.position);
				break;  
				
				
			case 3:
				
				CarListtClass.CarsArray[2].SetActive(false);
				CarListtClass.CarsArray[3].SetActive(true);
				
				Carinfo.text="Toyota Land Cruiser 2010 you must have 50,000 Medals \n to drive it ";
				PlayerPrefs.SetInt("Car",3);
				PlayerPrefs.Flush();
				   AudioSource.PlayClipAtPoint(ButtonClick, MainCamera.transform.position);
				break; 
				
			case 4:
				
				CarListtClass.CarsArray[3].SetActive(false);
				CarListtClass.CarsArray[4].SetActive(true);
				
				Carinfo.text="Toyota Land Cruiser 3 doors -King Hajwalh- ";
				PlayerPrefs.SetInt("Car",4);
				  PlayerPrefs.Flush();
				 AudioSource.PlayClipAtPoint(ButtonClick, MainCamera.transform.position);
				break; 
			case 5:
				
				CarListtClass.CarsArray[4].SetActive(false);
				CarListtClass.CarsArray[5].SetActive(true);
				
				Carinfo.text="Wrangler_Rubicon 20,000 Medals";
				PlayerPrefs.SetInt("Car",5);
				PlayerPrefs.Flush();
				AudioSource.PlayClipAtPoint(ButtonClick, MainCamera.transform.position);
				break; 
			case 6:
				
				CarListtClass.CarsArray[5].SetActive(false);
				CarListtClass.CarsArray[6].SetActive(true);
				
				Carinfo.text="Hummar 55,000 Medals";
				PlayerPrefs.SetInt("Car",6);
				PlayerPrefs.Flush();
				AudioSource.PlayClipAtPoint(ButtonClick, MainCamera.transform.position);
				break; 
			case 7:
				
				CarListtClass.CarsArray[6].SetActive(false);
				CarListtClass.CarsArray[7].SetActive(true);
				
				Carinfo.text="Infiniti JX35 2013  60,000 Medals";
				PlayerPrefs.SetInt("Car",7);
				PlayerPrefs.Flush();
				AudioSource.PlayClipAtPoint(ButtonClick, MainCamera.transform.position);
				break; 
			case 8:
				
				CarListtClass.CarsArray[7].SetActive(false);
				CarListtClass.CarsArray[8].SetActive(true);
				
				Carinfo.text="Jeep Grand Cherokee  65,000 Medals";
				PlayerPrefs.SetInt("Car",8);
				PlayerPrefs.Flush();
				   AudioSource.PlayClipAtPoint(ButtonClick, MainCamera.transform.position);
				break;   
			case 9:
				
				CarListtClass.CarsArray[8].SetActive(false);
				CarListtClass.CarsArray[9].SetActive(true);
				
				Carinfo.text="Nissan Pathfinder 2013  30,000 Medals";
				PlayerPrefs.SetInt("Car",9);
				  PlayerPrefs.Flush();
				   AudioSource.PlayClipAtPoint(ButtonClick, MainCamera.transform.position);
				break;                      
			case 10:
				
				CarListtClass.CarsArray[9].SetActive(false);
				CarListtClass.CarsArray[10].SetActive(true);
				
				Carinfo.text="Hyundai Santa Fe  30,000 Medals";
				PlayerPrefs.SetInt("Car",10);
				PlayerPrefs.Flush();
				 AudioSource.PlayClipAtPoint(ButtonClick, MainCamera.transform.position);
				break; 
			case 11:
				
				CarListtClass.CarsArray[10].SetActive(false);
				CarListtClass.CarsArray[11].SetActive(true);
				
				Carinfo.text="Porsche Cayenne 2013  100,000 Medals";
				PlayerPrefs.SetInt("Car",11);
				 PlayerPrefs.Flush();
				AudioSource.PlayClipAtPoint(ButtonClick, MainCamera.transform.position);
				break; 
			case 12:
				
				CarListtClass.CarsArray[11].SetActive(false);
				CarListtClass.CarsArray[12].SetActive(true);
				
				Carinfo.text="Toyota land cruiser pickup 2013 -you can try it-";
				PlayerPrefs.SetInt("Car",12);
				  PlayerPrefs.Flush();
				   AudioSource.PlayClipAtPoint(ButtonClick, MainCamera.transform.position);
				break; 
			case 13:
				
				CarListtClass.CarsArray[12].SetActive(false);
				CarListtClass.CarsArray[13].SetActive(true);
				
				Carinfo.text="Nissan datsun pickup 2012";
				PlayerPrefs.SetInt("Car",13);
				 PlayerPrefs.Flush();
				AudioSource.PlayClipAtPoint(ButtonClick, MainCamera.transform.position);
				break; 
			case 14:
				
				CarListtClass.CarsArray[13].SetActive(false);
				CarListtClass.CarsArray[14].SetActive(true);
				
				Carinfo.text="Toyota Hilux";
				PlayerPrefs.SetInt("Car",14);
				  PlayerPrefs.Flush();
				AudioSource.PlayClipAtPoint(ButtonClick, MainCamera.transform.position);
				break; 
			case 15:
				
				CarListtClass.CarsArray[14].SetActive(false);
				CarListtClass.CarsArray[15].SetActive(true);
				
				Carinfo.text="GMC 2012- 40,000 Medals";
				PlayerPrefs.SetInt("Car",15);
				PlayerPrefs.Flush();
				AudioSource.PlayClipAtPoint(ButtonClick, MainCamera.transform.position);
				break; 
			case 16:
				
				CarListtClass.CarsArray[15].SetActive(false);
				CarListtClass.CarsArray[16].SetActive(true);
				
				Carinfo.text="Range Rover 2012   500,000 Medals";
				PlayerPrefs.SetInt("Car",16);
				 PlayerPrefs.Flush();
				AudioSource.PlayClipAtPoint(ButtonClick, MainCamera.transform.position);
				break; 
			case 17:
				
				CarListtClass.CarsArray[16].SetActive(false);
				CarListtClass.CarsArray[17].SetActive(true);
				
				// Last English case; the key then holds 17.
				Carinfo.text="Toyta Fj 80000 Medals";
				PlayerPrefs.SetInt("Car",17);
				 PlayerPrefs.Flush();
				 AudioSource.PlayClipAtPoint(ButtonClick, MainCamera.transform.position);
				break; 
			default:
				// No case for 18, so the end sound plays and nothing else changes.
				AudioSource.PlayClipAtPoint(ButtonClickEnd, MainCamera.transform.position);
				break;   
			}
		}
			}
		
	}
}
