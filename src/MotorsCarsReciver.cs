/*
 * Shows the saved medal balance in the Money text when the scene starts.
 */
using UnityEngine;
using StartApp;
using PlayerPrefs = PreviewLabs.PlayerPrefs;


public class MotorsCarsReciver : MonoBehaviour
{

    public GUIText Money;
 
    void Start()
    {
        Money.text = PlayerPrefs.GetInt("_D_ollers").ToString();
     }

}
