/*
 * On Awake, reads the saved "Cars" index into a private field.
 */
using UnityEngine;

public class TimerScript : MonoBehaviour {
public float time;
 int i_car;
	
	void Awake () {
		i_car=PreviewLabs.PlayerPrefs.GetInt("Cars");
	}
}
