using UnityEngine;

public class StagesList : MonoBehaviour {

	/// <summary>
	/// Holds the stage objects, assigned in the inspector.
	/// </summary>
	public GameObject[] StageArray;

}
