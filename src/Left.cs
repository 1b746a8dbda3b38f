/*
 * Steps the car selection one place toward index 0 each time this object is tapped, keeping the
 * visible car model, its caption and the stored "Car" preference in step. Start resets "Car" to 0
 * and reads the language once. The touch callbacks call CarAndCarInfo only when the touch that
 * ended is the one recorded when the touch began. CarAndCarInfo reads "Car", swaps which entry of
 * CarListtClass.CarsArray is active, writes the caption in Arabic or English, and stores and
 * flushes the new index. The pop-up icons are hidden after every such tap, even when the selection
 * is already at 0.
 */
using UnityEngine;
using PlayerPrefs = PreviewLabs.PlayerPrefs;

public class Left : TouchClass 
{

//===============================================
public Camera MainCamera;
/// <summary>
/// Played on a tap that moves the selection one step; ButtonClickEnd is played instead when the
/// stored index is 0 or below and there is nowhere left to go.
/// </summary>
public AudioClip ButtonClick;
public AudioClip ButtonClickEnd;

/// <summary>
/// Holds the car models; the switch below reaches CarsArray indices 0 through 17, so the array
/// needs at least 18 entries for every case to run.
/// </summary>
public  CarList CarListtClass;
/// <summary>
/// Shown only when the selection lands on car 0 and hidden only when it lands on car 1; every other
/// step leaves it as it was.
/// </summary>
public GameObject JndBoard;

/// <summary>
/// Hidden after each tap that both began and ended on this object, whether or not the car changed.
/// </summary>
public GameObject PoP_UP_Icons;

/// <summary>
/// Caption for the car that was just made active; it is replaced on each successful step and left
/// alone at the end of the list.
/// </summary>
public GUIText Carinfo;
//=============================================
int i;
/// <summary>
/// Read only in Start, so the branch CarAndCarInfo takes is fixed for as long as this scene
/// instance runs.
/// </summary>
int Lang;//Lang==0 English , Lang==1 Arabic
//=======================================================================
void Start()// Start Function
    {
     // Each scene start puts the selection back at car 0 before any tap; the value is only set
     // here, not flushed.
     PlayerPrefs.SetInt("Car", 0);
     Lang = PlayerPrefs.GetInt("Lang");
    }
//-----------------------------------------------------
    public override void OnTouchBeganTouch()
    {
        // Records the touch that began on this object so that OnTouchEnded can tell whether the
        // same touch is the one that ended.
        touch2Watch = currTouch;
    }
//-----------------------------------------------------
    public override void OnTouchEnded()
    {
        // A touch that ended here without having begun here leaves the selection, the caption and
        // the pop-up untouched.
        if (currTouch == touch2Watch)
	    {
            // Passes the field read in Start; inside the method the parameter of the same name
            // hides the field.
            CarAndCarInfo(Lang);
            // Runs after the selection step, so the icons are hidden even when only the
            // end-of-list sound played.
            PoP_UP_Icons.SetActive(false);
        }
    }
//=======================================================================
//=============================

void CarAndCarInfo(int Lang)
{
// Any language value other than Arabic goes to the English branch below, which performs the same
// steps with plain-text captions.
if(Lang==(int)LanguageDisplay.Arabic)
		{
	i =  PlayerPrefs.GetInt("Car");
	// Only indices above 0 can step left; at 0 or below only the end-of-list click plays, and the
	// models, caption and stored value stay as they are.
	if (i > 0)
		{
		// The click plays for every index above 0, including values above 17 that match no case
		// and so change nothing else.
		AudioSource.PlayClipAtPoint(ButtonClick,MainCamera.transform.position);
		i =  PlayerPrefs.GetInt("Car");
        // Each case n hides CarsArray[n], shows CarsArray[n - 1], sets the caption and stores n -
        // 1. For example, with "Car" at 3, a tap hides entry 3, shows entry 2 and saves 2, so the
        // next tap starts from 2 and moves to 1.
        switch (i)
				{
				case 1:
					CarListtClass.CarsArray[1].SetActive(false);
					CarListtClass.CarsArray[0].SetActive(true);
                    // In this branch every caption goes through RTLService.RTL.GetText before it
                    // is assigned; the English branch assigns its text directly.
                    Carinfo.text = RTLService.RTL.GetText("جيب نيسان باترول 1992 ");
                    PlayerPrefs.SetInt("Car", 0);
                    // Flush follows each SetInt so that the new index is written out at once, not
                    // just held in memory.
                    PlayerPrefs.Flush();
                    // Only the step down to car 0 shows the board; the English branch does the
                    // same in its case 1.
                    JndBoard.SetActive(true);//show jnd board
                i--;
               break;
                 
                case 2:
					CarListtClass.CarsArray[2].SetActive(false);
					CarListtClass.CarsArray[1].SetActive(true);
                    Carinfo.text = RTLService.RTL.GetText("جيب ربع تويوتا 2013");
                    PlayerPrefs.SetInt("Car", 1);
					PlayerPrefs.Flush();
                    // This step, from 2 to 1, hides the board again, so moving away from car 0 by
                    // the Right-hand path is not what hides it here.
                    JndBoard.SetActive(false);//Hide jnd board
				i--;
                break;
				
                case 3:
					CarListtClass.CarsArray[3].SetActive(false);
					CarListtClass.CarsArray[2].SetActive(true);
                    // Cases 3 through 17 leave JndBoard as it was; they change only the active
                    // model, the caption and the stored index.
                    Carinfo.text = RTLService.RTL.GetText("جيب نيسان فتك 2008 تحتاج 40000 ميدالية لتقودة");
                    PlayerPrefs.SetInt("Car", 2);
                    PlayerPrefs.Flush();
                    i--;
                break;
                
                case 4:
					CarListtClass.CarsArray[4].SetActive(false);
					CarListtClass.CarsArray[3].SetActive(true);
                    Carinfo.text = RTLService.RTL.GetText("تويوتا مفخرة 2010 تحتاج 50000 ميدالية لتقوده");
                    PlayerPrefs.SetInt("Car", 3);
                    PlayerPrefs.Flush();
                    i--;
               break;

                      
                case 5:
					CarListtClass.CarsArray[5].SetActive(false);
					CarListtClass.CarsArray[4].SetActive(true);
                    Carinfo.text = RTLService.RTL.GetText("ربع هجول ياشنب");
                    PlayerPrefs.SetInt("Car", 4);
                    PlayerPrefs.Flush();
                    i--;
              break;
               
                case 6:
					CarListtClass.CarsArray[6].SetActive(false);
					CarListtClass.CarsArray[5].SetActive(true);
					// Here the index is stored before the caption is set; the result is the same
					// because nothing reads either one between these lines.
					PlayerPrefs.SetInt("Car", 5);
                    PlayerPrefs.Flush();
                    Carinfo.text = RTLService.RTL.GetText("   رانجلر 2013 تحتاج 20000 ألف ميدالية");
                    i--;

                break;
                
                case 7:
					CarListtClass.CarsArray[7].SetActive(false);
					CarListtClass.CarsArray[6].SetActive(true);
                    Carinfo.text = RTLService.RTL.GetText(" همر  تحتاج 55000 ألف ميدالية");
                    PlayerPrefs.SetInt("Car", 6);
                    PlayerPrefs.Flush();
                    i--;
               break;
              
                case 8:
					CarListtClass.CarsArray[8].SetActive(false);
					CarListtClass.CarsArray[7].SetActive(true);
                    Carinfo.text = RTLService.RTL.GetText("انفنيتي جي اكس 2013   تحتاج 60000 الف ميدالية");
                    PlayerPrefs.SetInt("Car", 7);
                    PlayerPrefs.Flush();
                    i--;
                break;
                   
                case 9:
					CarListtClass.CarsArray[9].SetActive(false);
					CarListtClass.CarsArray[8].SetActive(true);
                    Carinfo.text = RTLService.RTL.GetText("جراند شيروكي   تحتاج 65000 الف ميدالية");
                    PlayerPrefs.SetInt("Car", 8);
                    PlayerPrefs.Flush();
                    i--;
               break;
                
                case 10:
					CarListtClass.CarsArray[10].SetActive(false);
					CarListtClass.CarsArray[9].SetActive(true);
                    Carinfo.text = RTLService.RTL.GetText("نيسان باث فيندر  تحتاج 30000الف ميدالية");
                    PlayerPrefs.SetInt("Car", 9);
                    PlayerPrefs.Flush();
                    i--;
                break;
                case 11:
					CarListtClass.CarsArray[11].SetActive(false);
					CarListtClass.CarsArray[10].SetActive(true);
                    Carinfo.text = RTLService.RTL.GetText("هيونداي سنتافيه2013   تحتاج 30000الف ميدالية");
                    PlayerPrefs.SetInt("Car", 10);
                    PlayerPrefs.Flush();
                    i--;
                break;
                case 12:
					CarListtClass.CarsArray[12].SetActive(false);
					CarListtClass.CarsArray[11].SetActive(true);
                    Carinfo.text = RTLService.RTL.GetText("بورشه كايين2013  تحتاج 100000الف ميدالية");
                    PlayerPrefs.SetInt("Car", 11);
                    PlayerPrefs.Flush();
                    i--;
                break;
                case 13:
					CarListtClass.CarsArray[13].SetActive(false);
					CarListtClass.CarsArray[12].SetActive(true);
                    Carinfo.text = RTLService.RTL.GetText(" جيب شاص يمكنك تجربته ");
                    PlayerPrefs.SetInt("Car", 12);
                    PlayerPrefs.Flush();
                    i--;
                break; 
                case 14:
					CarListtClass.CarsArray[14].SetActive(false);
					CarListtClass.CarsArray[13].SetActive(true);
                    Carinfo.text = RTLService.RTL.GetText("ددسن هجول ياشنب ");
                    PlayerPrefs.SetInt("Car", 13);
                    PlayerPrefs.Flush();
                    i--;
                break;
                case 15:
					CarListtClass.CarsArray[15].SetActive(false);
					CarListtClass.CarsArray[14].SetActive(true);
                    Carinfo.text = RTLService.RTL.GetText("هايلكس");
                    PlayerPrefs.SetInt("Car", 14);
                    PlayerPrefs.Flush();
                    i--;
                break;
                case 16:
					CarListtClass.CarsArray[16].SetActive(false);
					CarListtClass.CarsArray[15].SetActive(true);
                    Carinfo.text = RTLService.RTL.GetText("GMC 2012- 40000 ميدالية");
                    PlayerPrefs.SetInt("Car", 15);
                    PlayerPrefs.Flush();
                    i--;
                break;
                
                case 17:
					// Case 17 is the highest index handled, so a stored value of 18 or more plays
					// the click but changes nothing else.
					CarListtClass.CarsArray[17].SetActive(false);
					CarListtClass.CarsArray[16].SetActive(true);
                    Carinfo.text = RTLService.RTL.GetText("Range Rover 2012-- 500000 ميدالية");
                    PlayerPrefs.SetInt("Car", 16);
                    PlayerPrefs.Flush();
                    i--;
                break;
				}				
		}
	else
		{
		// Reached when the stored index is 0 or negative; nothing but this sound happens.
		AudioSource.PlayClipAtPoint(ButtonClickEnd,MainCamera.transform.position);
		}
		}//End if lang

else//English language

		{
		     i =  PlayerPrefs.GetInt("Car");
	// Same rule as in the Arabic branch: only indices above 0 can step left.
	if (i > 0)
		{
		AudioSource.PlayClipAtPoint(ButtonClick,MainCamera.transform.position);
		i =  PlayerPrefs.GetInt("Car");
			// Mirrors the Arabic switch case for case, with the same array indices, the same
			// stored values and the same JndBoard changes, but with plain English captions.
			switch (i)
				{
				case 1:
					CarListtClass.CarsArray[1].SetActive(false);
					CarListtClass.CarsArray[0].SetActive(true);
                    Carinfo.text = "Nissan Patrol 1992";
                    PlayerPrefs.SetInt("Car", 0);
                    PlayerPrefs.Flush();
                    JndBoard.SetActive(true);//show jnd board
                i--;
               break;
                 
                case 2:
					CarListtClass.CarsArray[2].SetActive(false);
					CarListtClass.CarsArray[1].SetActive(true);
                    Carinfo.text = "Toyota Land Cruiser 3 Door 2013";
                    PlayerPrefs.SetInt("Car", 1);
					PlayerPrefs.Flush();
                    // As in the Arabic branch, stepping from 2 to 1 hides the board that car 0 shows.
                    JndBoard.SetActive(false);//Hide jnd board
				i--;
                break;
				
                case 3:
					CarListtClass.CarsArray[3].SetActive(false);
					CarListtClass.CarsArray[2].SetActive(true);
                    // The \n breaks the caption onto a second line of the GUIText.
                    Carinfo.text = "Nissan VTC 2008 you must have more 40,000 Medals \n to drive it";
                    PlayerPrefs.SetInt("Car", 2);
                    PlayerPrefs.Flush();
                    i--;
                break;
                
                case 4:
					CarListtClass.CarsArray[4].SetActive(false);
					CarListtClass.CarsArray[3].SetActive(true);
                    Carinfo.text = "Toyota Land Cruiser 2010 you must have 50,000 Medals \n to drive it ";
                    PlayerPrefs.SetInt("Car", 3);
                    PlayerPrefs.Flush();
                    i--;
               break;

                      
                case 5:
					CarListtClass.CarsArray[5].SetActive(false);
					CarListtClass.CarsArray[4].SetActive(true);
                    Carinfo.text = "Toyota Land Cruiser 3 doors -King Hajwalh- ";
                    PlayerPrefs.SetInt("Car", 4);
                    PlayerPrefs.Flush();
                    i--;
              break;
               
                case 6:
					CarListtClass.CarsArray[6].SetActive(false);
					CarListtClass.CarsArray[5].SetActive(true);
                    Carinfo.text = "Wrangler_Rubicon 20,000 Medals";
					PlayerPrefs.SetInt("Car", 5);
                    PlayerPrefs.Flush();
                    i--;
                break;
                
                case 7:
					CarListtClass.CarsArray[7].SetActive(false);
					CarListtClass.CarsArray[6].SetActive(true);
                    Carinfo.text = "Hummar 55,000 Medals";
                    PlayerPrefs.SetInt("Car", 6);
                    PlayerPrefs.Flush();
                    i--;
               break;
              
                case 8:
					CarListtClass.CarsArray[8].SetActive(false);
					CarListtClass.CarsArray[7].SetActive(true);
                    Carinfo.text = "Infiniti JX35 2013  60,000 Medals";
                    PlayerPrefs.SetInt("Car", 7);
                    PlayerPrefs.Flush();
                    i--;
                break;
                   
                case 9:
					CarListtClass.CarsArray[9].SetActive(false);
					CarListtClass.CarsArray[8].SetActive(true);
                    Carinfo.text = "Jeep Grand Cherokee  65,000 Medals";
                    PlayerPrefs.SetInt("Car", 8);
                    PlayerPrefs.Flush();
                    i--;
               break;
                
                case 10:
					CarListtClass.CarsArray[10].SetActive(false);
					CarListtClass.CarsArray[9].SetActive(true);
                    // Stores the index before setting the caption, as in the Arabic case 6; the
                    // resulting state is the same.
                    PlayerPrefs.SetInt("Car", 9);
                    Carinfo.text = "Nissan Pathfinder 2013  30,000 Medals";
                    PlayerPrefs.Flush();
                    i--;
                break;
                case 11:
					CarListtClass.CarsArray[11].SetActive(false);
					CarListtClass.CarsArray[10].SetActive(true);
                    Carinfo.text = "Hyundai Santa Fe  30,000 Medals";
                    PlayerPrefs.SetInt("Car", 10);
                    PlayerPrefs.Flush();
                    i--;
                break;
                case 12:
					CarListtClass.CarsArray[12].SetActive(false);
					CarListtClass.CarsArray[11].SetActive(true);
                    Carinfo.text = "Porsche Cayenne 2013  100,000 Medals";
                    PlayerPrefs.SetInt("Car", 11);
                    PlayerPrefs.Flush();
                    i--;
                break;
                case 13:
					CarListtClass.CarsArray[13].SetActive(false);
					CarListtClass.CarsArray[12].SetActive(true);
                    Carinfo.text = "Toyota land cruiser pickup 2013 -you can try it-";
                    PlayerPrefs.SetInt("Car", 12);
                    PlayerPrefs.Flush();
                    i--;
                break; 
                case 14:
					CarListtClass.CarsArray[14].SetActive(false);
					CarListtClass.CarsArray[13].SetActive(true);
                    Carinfo.text = "Nissan datsun pickup 2012 -King Hajwalh- ";
                    PlayerPrefs.SetInt("Car", 13);
                    PlayerPrefs.Flush();
                    i--;
                break;
                case 15:
					CarListtClass.CarsArray[15].SetActive(false);
					CarListtClass.CarsArray[14].SetActive(true);
                    Carinfo.text = "Toyota Hilux";
                    PlayerPrefs.SetInt("Car", 14);
                    PlayerPrefs.Flush();
                   i--;
                break;
                case 16:
					CarListtClass.CarsArray[16].SetActive(false);
					CarListtClass.CarsArray[15].SetActive(true);
                   Carinfo.text = "GMC 2012- 40,000 Medals";
                    PlayerPrefs.SetInt("Car", 15);
                    PlayerPrefs.Flush();
                     i--;
                break;
                
                case 17:
					CarListtClass.CarsArray[17].SetActive(false);
					CarListtClass.CarsArray[16].SetActive(true);
                    // Like every case here, this only moves one step: reaching car 0 from 17 takes
                    // seventeen taps.
                    Carinfo.text = "Range Rover 2012   500,000 Medals";
                    PlayerPrefs.SetInt("Car", 16);
                    PlayerPrefs.Flush();
                    i--;
                break;
				}				
		}
	else
		{
		// End of the list in the English branch: only this sound plays.
		AudioSource.PlayClipAtPoint(ButtonClickEnd,MainCamera.transform.position);
		}

		}//end if else

}//end Car scene function

    //========================================================================
    //============================
}
