using UnityEngine;
using PreviewLabs;

//sc 음악 on/off 컨트롤 on

public class MusicControlOF_ON : TouchClass {

	public GameObject MusicON;
	public GameObject MusicOFF;
	[Range(1,2)]public int MusicON_OFF;
	GameObject FahadMusic, SalahMusic; // found by the switching-off press, shown again by the next one


	//터치 누르면 바뀜




	// Use this for initialization
	void Start () {
		// A saved MusicCtrl above 2 shows the off icon; any other value shows the on icon.
		if(PreviewLabs.PlayerPrefs.GetInt("MusicCtrl") > 2)
			MusicOFF.SetActive(true);
		else
			MusicON.SetActive(true);



	}

	void OnMouseDown ()
	{
		
		MusicsChk ();

		
	}
	
	void MusicsChk ()
	{
		// Each press flips MusicON_OFF between 1 and 2; any other value ignores the press.
		if (MusicON_OFF == 1) {

			MusicOFF.SetActive(true);
			MusicON.SetActive(false);

			MusicON_OFF++;

			// Each music object is switched only when found by that name.
			if((FahadMusic = GameObject.Find("FahadMusic")) != null)
			{
				FahadMusic.SetActive(false);
			}
			
			if((SalahMusic = GameObject.Find("SalahMusic")) != null)
			{
				SalahMusic.SetActive(false);
				
			}



		} else if(MusicON_OFF == 2)
		{
			MusicOFF.SetActive(false);
			MusicON.SetActive(true);


			MusicON_OFF--;
			if(FahadMusic != null)
			{
				FahadMusic.SetActive(true);
			}
			
			if(SalahMusic != null)
			{
				SalahMusic.SetActive(true);
				
			}

		}
	
}
}
