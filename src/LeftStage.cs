/*
 * Steps the stage selection one place toward index 0 on each tap, in the same way as the car
 * selector. Start resets "Stage" to 0 and reads the language once. StageAndStageInfo runs only
 * when the touch that ended is the one that began here. It swaps the active entry in
 * StagesListClass.StageArray, sets the caption in Arabic or English, and stores and flushes the
 * new index. The pop-up is hidden after each such tap.
 */
using UnityEngine;
using PlayerPrefs = PreviewLabs.PlayerPrefs;

public  class LeftStage : TouchClass 
{
//===============================================
public Camera MainCamera;
public AudioClip ButtonClick;
public AudioClip ButtonClickEnd; 
/// <summary>
/// StageArray is indexed from 0 through 4 below, so it needs at least five entries.
/// </summary>
public  StagesList StagesListClass;

/// <summary>
/// Only hidden in this file, on the steps that land on stage 2 or 3; nothing here shows it again.
/// </summary>
public GameObject CloseIcon;
public GameObject Pop_UP;

//=============================================

public GUIText Stageinfo;

int i;
/// <summary>
/// Read only in Start, so the language branch is fixed while this scene instance runs.
/// </summary>
int Lang;//Lang==0 English , Lang==1 Arabic 
    //=======================================================================
    void Start()// Start Function
    {
      // Each scene start puts the stored stage back at 0; the value is set but not flushed.
      PlayerPrefs.SetInt("Stage", 0);
      Lang = PlayerPrefs.GetInt("Lang");
    }
//-----------------------------------------------------
    public override  void OnTouchBeganTouch()
    {
        touch2Watch  = currTouch;
    }
//-----------------------------------------------------
    public override  void OnTouchEnded()
    {
        // Only a touch that began on this object changes the stage and hides the pop-up.
        if (currTouch == touch2Watch)
	    {
            StageAndStageInfo(Lang);
            //Stage Selection
            Pop_UP.SetActive(false);
        }
    }
//=======================================================================    

void StageAndStageInfo(int Lang)
{
if(Lang==(int)LanguageDisplay.Arabic)
		{
                i = PlayerPrefs.GetInt("Stage");
                // At 0 or below only ButtonClickEnd plays; values above 4 play the click and match
                // no case.
                if(i > 0)
                   {          
                AudioSource.PlayClipAtPoint(ButtonClick, MainCamera.transform.position);
			    i =  PlayerPrefs.GetInt("Stage");
			        // Case n hides StageArray[n], shows StageArray[n - 1] and stores n - 1. For
			        // example, "Stage" at 4 becomes 3, with entry 3 shown and CloseIcon hidden.
			        switch (i)
				        {
				        case 1:
					       StagesListClass.StageArray[1].SetActive(false);
					       StagesListClass.StageArray[0].SetActive(true);
                           // Arabic captions pass through RTLService.RTL.GetText; the English
                           // branch assigns its text directly.
                           Stageinfo.text = RTLService.RTL.GetText("صحراء مترامية الأطراف"); 
                           // Each SetInt is followed by Flush so that the new stage index is
                           // written out right away.
                           PlayerPrefs.SetInt("Stage", 0);
                           PlayerPrefs.Flush();
                           i--;

                            break;
                 
                        case 2:

					        StagesListClass.StageArray[2].SetActive(false);
					        StagesListClass.StageArray[1].SetActive(true);
                            
                            Stageinfo.text = RTLService.RTL.GetText("طعوس متوسطة  ");
                           PlayerPrefs.SetInt("Stage", 1);
                           PlayerPrefs.Flush();
				           i--;
                            break;
				
                        case 3:

					        StagesListClass.StageArray[3].SetActive(false);
					        StagesListClass.StageArray[2].SetActive(true);

                            // Cases 3 and 4 hide CloseIcon; cases 1 and 2 leave it as it was.
                            this.CloseIcon.SetActive(false);
                            
                            Stageinfo.text = RTLService.RTL.GetText("نفود طويلة وصعبة , تحتاج 45000 ميدالية");
                            PlayerPrefs.SetInt("Stage", 2);
                            PlayerPrefs.Flush();
                            i--;
                        
                                    break;
                
                        case 4:

					        StagesListClass.StageArray[4].SetActive(false);
					        StagesListClass.StageArray[3].SetActive(true);
                            this.CloseIcon.SetActive(false);
                            Stageinfo.text = RTLService.RTL.GetText("الصحراء المظلمة");
                               PlayerPrefs.SetInt("Stage", 3);
                               PlayerPrefs.Flush();
                            i--;
                    
               break;
				        }				
		    }
	else
		    {
		        AudioSource.PlayClipAtPoint(ButtonClickEnd,MainCamera.transform.position);
		    }

		}//close for if lang

else//English language
  {
    i = PlayerPrefs.GetInt("Stage");
    if (i > 0)
    {          
        AudioSource.PlayClipAtPoint(ButtonClick, MainCamera.transform.position);
        // Switches on the value read above; unlike the Arabic branch, it does not read "Stage" a
        // second time.
        switch (i)
        {
             case 1:
					       StagesListClass.StageArray[1].SetActive(false);
					       StagesListClass.StageArray[0].SetActive(true);
                           Stageinfo.text = "Sprawling desert";
                           PlayerPrefs.SetInt("Stage", 0);
                           PlayerPrefs.Flush();
                           i--;

                break;

                case 2:
					       StagesListClass.StageArray[2].SetActive(false);
					       StagesListClass.StageArray[1].SetActive(true);

                            Stageinfo.text = "Easy Sand dune";
                           PlayerPrefs.SetInt("Stage", 1);
                            PlayerPrefs.Flush();
                           i--;
                break;
				
                case 3:
					       StagesListClass.StageArray[3].SetActive(false);
					       StagesListClass.StageArray[2].SetActive(true);

                           // Same CloseIcon rule as the Arabic branch: hidden on the steps to
                           // stage 2 and stage 3.
                           this.CloseIcon.SetActive(false);
                           Stageinfo.text = "high sand dune try to climbing you need 45000 medals";
                            PlayerPrefs.SetInt("Stage", 2);
                            PlayerPrefs.Flush();
                            i--;
                 break;
                
                case 4:

					       StagesListClass.StageArray[4].SetActive(false);
					       StagesListClass.StageArray[3].SetActive(true);
                           this.CloseIcon.SetActive(false);
                           Stageinfo.text = "Darkness desert";
                      
                        PlayerPrefs.SetInt("Stage", 3);
                        PlayerPrefs.Flush();
                        i--;
                break;
          }				
		    }
	
    else
		{
		   // At the start of the list only the end sound plays.
		   AudioSource.PlayClipAtPoint(ButtonClickEnd,MainCamera.transform.position);
		}

}//end Stage  main if and else

}//close for function Stage and Stage Info function
    //===========================================================================

}
