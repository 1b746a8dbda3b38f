/*
 * Shows the saved medal balance in a text element when the scene wakes. With no saved balance, the
 * text keeps the value set in the scene.
 */
using UnityEngine;
using PlayerPrefs = PreviewLabs.PlayerPrefs;

public class LevelMeunReciver : MonoBehaviour
{
    public GUIText _D_ollers_Display;
    private int _D_ollers;
    void Awake()
    {
        // Get Medals
        if (PlayerPrefs.HasKey("_D_ollers"))
        {
            _D_ollers = PlayerPrefs.GetInt("_D_ollers");
            _D_ollers_Display.text = _D_ollers.ToString();
        }

     }
 }
