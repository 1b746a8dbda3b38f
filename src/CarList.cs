using UnityEngine;

public class CarList : MonoBehaviour {

	/// <summary>
	/// Holds the car objects, assigned in the inspector.
	/// </summary>
	public GameObject[] CarsArray;

}
