/*
 * Sends the player to the Market scene when touched, first setting the "Come" preference to 1 when
 * the trip starts from the StagesMenu scene.
 */
using UnityEngine;
using PlayerPrefs = PreviewLabs.PlayerPrefs;

public class MoneyScript : TouchClass 
{//This Money script for stage scene as a button to go to Market scene
    //================
    public Camera MainCamera;
    public AudioClip ButtonClick;
    string ComeFrom; 
    //==============================================================
public override void OnTouchBeganTouch()
{
    // The click plays when the touch begins, and OnTouchEnded loads Market without checking
    // touch2Watch.
    AudioSource.PlayClipAtPoint(ButtonClick, MainCamera.transform.position);
    touch2Watch = currTouch;
}
//==============================================================
public override void OnTouchEnded()
{
    //===================================
      string ComeFrom = Application.loadedLevelName;
      // From any other scene, "Come" keeps whatever value it already had.
      if (ComeFrom == "StagesMenu")
      {
          PlayerPrefs.SetInt("Come", 1);
          PlayerPrefs.Flush();


      }
       
      Application.LoadLevel("Market");

}
//=============================================================

//-----------------------------------------------
}
