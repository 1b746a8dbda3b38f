/*
 * Holds medal objects in an inspector array with three slots by default.
 */
using UnityEngine;

public class MedalsList : MonoBehaviour {

	public GameObject[] MedallsArray = new GameObject[3];

}
