/*
 * On scene start, shows the saved coin count in Money and turns on one car object from
 * CarListtClass.CarsArray, picked by the saved Cars index.
 */
using UnityEngine;
using PreviewLabs;
using PlayerPrefs = PreviewLabs.PlayerPrefs;

public class GarageReciver : MonoBehaviour {

	public CarList CarListtClass;
	public GUIText Money;
	int Gear;

	void Awake(){
		Money.text = PlayerPrefs.GetInt ("_D_ollers").ToString();
		WhatIsCar ();
	}
	
	void WhatIsCar(){
		int Car = PlayerPrefs.GetInt ("Cars");
		
		// Indices 0 to 5 activate the matching entry, and any other stored value falls back to
		// entry 0. A stored 5 needs CarsArray to hold at least six objects.
		switch (Car) {
		case 0:
			CarListtClass.CarsArray [0].SetActive (true);
			break;
		case 1:
			CarListtClass.CarsArray [1].SetActive (true);
			break;
		case 2:
			CarListtClass.CarsArray [2].SetActive (true);
			break;
		case 3:
			CarListtClass.CarsArray [3].SetActive (true);
			break;
		case 4:
			CarListtClass.CarsArray [4].SetActive (true);
			break;
		case 5:
			CarListtClass.CarsArray [5].SetActive (true);
			break;
		default:
			CarListtClass.CarsArray [0].SetActive (true);
			break;
		}

	}
}
