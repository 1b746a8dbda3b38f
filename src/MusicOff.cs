/*
 * Swaps the music icon between its on and off textures on each tap and tracks the state in IsOn;
 * this file only changes the icon and does not start or stop any audio.
 */
using UnityEngine;

public class MusicOff : TouchClass
{
	public Texture2D MusicButton_On ;
    public Texture2D MusicButton_Off;
	public GUITexture MusicIco;
    [HideInInspector]
    public bool IsOn=false;

//---------------------
void Start(){
    // Start sets the on state, so each scene load shows the on icon whatever value IsOn had
    // before.
    IsOn = true;
	MusicIco.guiTexture.texture=MusicButton_On;
}       
//------------------------------------------
    public override void OnTouchEnded()
	{
	 this.MusicControl();
	}//close touches
//--------------------------------------------------
    void MusicControl()
    {
                    if (IsOn)
                        {
                        MusicIco.guiTexture.texture = MusicButton_Off;
                        IsOn = false;
	
                         }
                    else  if(!IsOn)
                        {
                        MusicIco.guiTexture.texture = MusicButton_On;
                           IsOn = true;
                        }
    }//close function
}
