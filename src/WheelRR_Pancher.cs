/*
 * Flags both assigned Wheel references as punctured once, when Unity calls Start.
 */
using UnityEngine;

public class WheelRR_Pancher : MonoBehaviour {

    public Wheel P;
    public Wheel P2;

    void Start()
    {
        // Either field left unassigned makes this throw.
        P.tirePuncture = true;
        P2.tirePuncture = true;

    }
}
