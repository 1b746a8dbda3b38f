/*
 * Runs a five-second start countdown. The player's car stays kinematic and the chosen AI car's
 * SmartAICar stays disabled until timeLeft drops below zero; then both are released, the label is
 * cleared and this object deactivates itself.
 */
using UnityEngine;

public class TimerinThebegin : MonoBehaviour {

		public float time;
		private float timeLeft=5;
		public GUIText TimeInStart;
		int time_Integer;
		public CarList CarListtClass;
		public ReciverController_FreeMod OtherCar;
		int Cars;
		// Use this for initialization
		void Start () {
	
		
			Cars=PreviewLabs.PlayerPrefs.GetInt("Cars");
			CarListtClass.CarsArray[Cars].rigidbody.isKinematic = true;
		
		}
	
		// Update is called once per frame
		void Update () {
		timeLeft -= Time.deltaTime;
		// Convert.ToInt32 rounds to the nearest integer, so 4.6 seconds shows 5 and 4.4 seconds
		// shows 4.
		time_Integer = System.Convert.ToInt32(timeLeft);
			TimeInStart.text = time_Integer.ToString(); 

			SmartAICar smartAICar = OtherCar.AIArray[OtherCar.randomNumber].GetComponent<SmartAICar>();
			
			smartAICar.enabled = false;
 
			if(timeLeft<0){
			CarListtClass.CarsArray[Cars].rigidbody.isKinematic = false;
			smartAICar.enabled = true;
				TimeInStart.text=string.Empty;
				gameObject.SetActive(false);
			}
	
		}
}
