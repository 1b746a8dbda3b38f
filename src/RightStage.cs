/*
 * A touch button that steps the stage selection forward by one on each completed tap, the same way
 * the car button steps cars. Start resets the "Stage" key to 0 and sets the caption for stage 0 in
 * the stored language. On a matching tap, StageAndStageInfo hides stage 0 and the previous stage,
 * shows the next one, stores and flushes its index, and plays a click; then Pop_UP is hidden.
 */
using UnityEngine;
using PlayerPrefs = PreviewLabs.PlayerPrefs;
public class RightStage : TouchClass
{
	public Camera MainCamera;
	public AudioClip ButtonClick;
	public AudioClip ButtonClickEnd;
	
	public StagesList StagesListClass;
	public GameObject Pop_UP;
	public GUIText Stageinfo;
	private int i;
	private int Lang;
	/// <summary>
	/// Checked with &lt;=, so stored values 0 to 5 pass. The cases cover only 1 to 4, so stored 4
	/// and 5 both reach default. StageArray needs indices 0 to 4.
	/// </summary>
	private int MaxStageArray=5;
	void Start()
	{
		// Starts every load at stage 0. This write is not flushed, unlike the ones in the switch.
		PlayerPrefs.SetInt("Stage",0);  
		
		
		
		//test lang
		Lang=PlayerPrefs.GetInt("Lang");
		
		if(Lang==(int)LanguageDisplay.Arabic)
		{
			Stageinfo.text=RTLService.RTL.GetText("صحراء مترامية الأطراف", RTLService.RTL.NumberFormat.Western, false, 0);
		}
		else
		{
			Stageinfo.text="Sprawling desert" ;	
		}
	}
	
	public override void OnTouchBeganTouch ()
	{
		touch2Watch = TouchClass.currTouch;
	}
	public override void OnTouchEnded ()
	{
		if(TouchClass.currTouch == touch2Watch)
		{
			StageAndStageInfo(Lang);
			// Hidden after each completed tap, including one that reaches the end sound.
			Pop_UP.SetActive(false);
		}
	}
	
	void StageAndStageInfo(int Lang)
	{	
		
		if(Lang==(int)LanguageDisplay.Arabic)
		{
			i=PlayerPrefs.GetInt("Stage");
			// A stored value of 6 or higher skips everything, the end sound included.
			if(i<=MaxStageArray)
			{
				// Stage 0 is hidden before the increment, so case 1 only needs to show stage 1.
				StagesListClass.StageArray[0].SetActive(false);
			i++;
			switch (i)
			{
			case 1:
				
				StagesListClass.StageArray[1].SetActive(true);    
				
				
				
				Stageinfo.text=RTLService.RTL.GetText("طعوس متوسطة  ", RTLService.RTL.NumberFormat.Western, false, 0);
				PlayerPrefs.SetInt("Stage",1);
				PlayerPrefs.Flush();
				AudioSource.PlayClipAtPoint(ButtonClick, MainCamera.transform.position);
				break;  
			case 2:
				
				StagesListClass.StageArray[1].SetActive(false);
				StagesListClass.StageArray[2].SetActive(true); 
				
				Stageinfo.text=RTLService.RTL.GetText("نفود طويلة وصعبة , تحتاج 45000 ميدالية", RTLService.RTL.NumberFormat.Western, false, 0);
				PlayerPrefs.SetInt("Stage",2);
				PlayerPrefs.Flush();
				AudioSource.PlayClipAtPoint(ButtonClick, MainCamera.transform.position);
				break;  
				
				
			case 3:
				
				StagesListClass.StageArray[2].SetActive(false);
				StagesListClass.StageArray[3].SetActive(true);
				
				Stageinfo.text=RTLService.RTL.GetText("الصحراء المظلمة", RTLService.RTL.NumberFormat.Western, false, 0);
				PlayerPrefs.SetInt("Stage",3);
				PlayerPrefs.Flush();
				   AudioSource.PlayClipAtPoint(ButtonClick, MainCamera.transform.position);
				break; 
				
			case 4:
				
				StagesListClass.StageArray[3].SetActive(false);
				StagesListClass.StageArray[4].SetActive(true);
				
				Stageinfo.text=RTLService.RTL.GetText("أمطار :) 20000 ميدالية", RTLService.RTL.NumberFormat.Western, false, 0);
				PlayerPrefs.SetInt("Stage",4);
				PlayerPrefs.Flush();
				AudioSource.PlayClipAtPoint(ButtonClick, MainCamera.transform.position);
				break; 
				
			// Stored 4 or 5 ends here: only the end sound plays and the key is not changed.
			default:
				AudioSource.PlayClipAtPoint(ButtonClickEnd, MainCamera.transform.position);
				break;   
			}
		}
			
		}
		else
		{
		
		i=PlayerPrefs.GetInt("Stage");
		// Same bound and order as the Arabic branch; only the captions differ.
		if(i<=MaxStageArray)
		{
			StagesListClass.StageArray[0].SetActive(false);
		i++;
		switch (i)
		{
		case 1:
		
			StagesListClass.StageArray[1].SetActive(true);    
			
			
			
			// English captions are plain strings, not run through GetText.
			Stageinfo.text="Easy Sand dune";
			PlayerPrefs.SetInt("Stage",1);
			PlayerPrefs.Flush();
				AudioSource.PlayClipAtPoint(ButtonClick, MainCamera.transform.position);
			break;  
		case 2:
			
			StagesListClass.StageArray[1].SetActive(false);
			StagesListClass.StageArray[2].SetActive(true); 
			
			Stageinfo.text="high sand dune try to climbing you need 45000 medals";
			PlayerPrefs.SetInt("Stage",2);
			PlayerPrefs.Flush();
				AudioSource.PlayClipAtPoint(ButtonClick, MainCamera.transform.position);
			break;  
		
			
		case 3:
			
			StagesListClass.StageArray[2].SetActive(false);
			StagesListClass.StageArray[3].SetActive(true);
			
			Stageinfo.text="Darkness desert";
			PlayerPrefs.SetInt("Stage",3);
			PlayerPrefs.Flush();
				   AudioSource.PlayClipAtPoint(ButtonClick, MainCamera.transform.position);
			break; 
			
		case 4:
			
			StagesListClass.StageArray[3].SetActive(false);
			StagesListClass.StageArray[4].SetActive(true);
			
			Stageinfo.text="Rain desert 20,000 medals";
			PlayerPrefs.SetInt("Stage",4);
			 PlayerPrefs.Flush();
				AudioSource.PlayClipAtPoint(ButtonClick, MainCamera.transform.position);
			break;   
         
        default:
				AudioSource.PlayClipAtPoint(ButtonClickEnd, MainCamera.transform.position);
            break;   
        }
		}
			}
		
	}
}
