/*
 * Applies one of six textures to the main texture of material slots 1 and 2 on this object's
 * renderer and on three wheel objects. Awake restores the choice saved as an int under the "jnd"
 * key in PreviewLabs.PlayerPrefs, or uses the first texture when nothing is saved. Jnd can also be
 * called later to switch textures, but it never saves the choice. Any number outside 1 to 6 falls
 * back to the first texture.
 */
using UnityEngine;
using PreviewLabs;

public class JndChange : MonoBehaviour {

    /// <summary>
    /// Textures for choices 1 to 6. Jnd1 also serves as the default when no choice is saved or a
    /// number is out of range.
    /// </summary>
    public Texture Jnd1;
    public Texture Jnd2;
    public Texture Jnd3;
    public Texture Jnd4;
    public Texture Jnd5;
    public Texture Jnd6;

    /// <summary>
    /// These get the same texture as this object. Each needs a renderer with at least three
    /// materials, or indexing slot 2 throws.
    /// </summary>
    public GameObject WheelFR;
    public GameObject WheelRL;
    public GameObject WheelRR;

    /// <summary>
    /// Doing this in Awake puts the saved texture in place before any Start method runs.
    /// </summary>
    void Awake()
    {
        if (PreviewLabs.PlayerPrefs.HasKey("jnd"))
        {
            // The stored value is passed on unchecked, so a bad saved number, such as 0, ends in
            // the default case.
            int jnd_no = PreviewLabs.PlayerPrefs.GetInt("jnd");
            Jnd(jnd_no);
        }
        else
        {
            Jnd(1);
        }
    }

	/// <summary>
	/// Swaps slots 1 and 2 on all four renderers in one call and leaves slot 0 alone. Calling it
	/// again simply overwrites the previous choice.
	/// </summary>
	public void Jnd(int jnd_no)
    {
        switch (jnd_no)
        {
            case 1:
                // Unity's Renderer.materials gives this renderer its own material instances, so
                // the change reaches only these four renderers and not the shared material assets.
                renderer.materials[1].SetTexture("_MainTex", Jnd1);
                WheelFR.renderer.materials[1].SetTexture("_MainTex", Jnd1);
                WheelRL.renderer.materials[1].SetTexture("_MainTex", Jnd1);
                WheelRR.renderer.materials[1].SetTexture("_MainTex", Jnd1);
                renderer.materials[2].SetTexture("_MainTex", Jnd1);
                WheelFR.renderer.materials[2].SetTexture("_MainTex", Jnd1);
                WheelRL.renderer.materials[2].SetTexture("_MainTex", Jnd1);
                WheelRR.renderer.materials[2].SetTexture("_MainTex", Jnd1);
                break;
            case 2:
                renderer.materials[1].SetTexture("_MainTex", Jnd2);
                WheelFR.renderer.materials[1].SetTexture("_MainTex", Jnd2);
                WheelRL.renderer.materials[1].SetTexture("_MainTex", Jnd2);
                WheelRR.renderer.materials[1].SetTexture("_MainTex", Jnd2);
                renderer.materials[2].SetTexture("_MainTex", Jnd2);
                WheelFR.renderer.materials[2].SetTexture("_MainTex", Jnd2);
                WheelRL.renderer.materials[2].SetTexture("_MainTex", Jnd2);
                WheelRR.renderer.materials[2].SetTexture("_MainTex", Jnd2);
                break;
            case 3:
                renderer.materials[1].SetTexture("_MainTex", Jnd3);
                WheelFR.renderer.materials[1].SetTexture("_MainTex", Jnd3);
                WheelRL.renderer.materials[1].SetTexture("_MainTex", Jnd3);
                WheelRR.renderer.materials[1].SetTexture("_MainTex", Jnd3);
                renderer.materials[2].SetTexture("_MainTex", Jnd3);
                WheelFR.renderer.materials[2].SetTexture("_MainTex", Jnd3);
                WheelRL.renderer.materials[2].SetTexture("_MainTex", Jnd3);
                WheelRR.renderer.materials[2].SetTexture("_MainTex", Jnd3);
                break;
            case 4:
                renderer.materials[1].SetTexture("_MainTex", Jnd4);
                WheelFR.renderer.materials[1].SetTexture("_MainTex", Jnd4);
                WheelRL.renderer.materials[1].SetTexture("_MainTex", Jnd4);
                WheelRR.renderer.materials[1].SetTexture("_MainTex", Jnd4);
                renderer.materials[2].SetTexture("_MainTex", Jnd4);
                WheelFR.renderer.materials[2].SetTexture("_MainTex", Jnd4);
                WheelRL.renderer.materials[2].SetTexture("_MainTex", Jnd4);
                WheelRR.renderer.materials[2].SetTexture("_MainTex", Jnd4);
                break;
            case 5:
                renderer.materials[1].SetTexture("_MainTex", Jnd5);
                WheelFR.renderer.materials[1].SetTexture("_MainTex", Jnd5);
                WheelRL.renderer.materials[1].SetTexture("_MainTex", Jnd5);
                WheelRR.renderer.materials[1].SetTexture("_MainTex", Jnd5);
                renderer.materials[2].SetTexture("_MainTex", Jnd5);
                WheelFR.renderer.materials[2].SetTexture("_MainTex", Jnd5);
                WheelRL.renderer.materials[2].SetTexture("_MainTex", Jnd5);
                WheelRR.renderer.materials[2].SetTexture("_MainTex", Jnd5);
                break;
            case 6:
                renderer.materials[1].SetTexture("_MainTex", Jnd6);
                WheelFR.renderer.materials[1].SetTexture("_MainTex", Jnd6);
                WheelRL.renderer.materials[1].SetTexture("_MainTex", Jnd6);
                WheelRR.renderer.materials[1].SetTexture("_MainTex", Jnd6);
                renderer.materials[2].SetTexture("_MainTex", Jnd6);
                WheelFR.renderer.materials[2].SetTexture("_MainTex", Jnd6);
                WheelRL.renderer.materials[2].SetTexture("_MainTex", Jnd6);
                WheelRR.renderer.materials[2].SetTexture("_MainTex", Jnd6);
                break;
            // Any other number, such as 0 or 7, gets the same result as case 1.
            default:
                renderer.materials[1].SetTexture("_MainTex", Jnd1);
                WheelFR.renderer.materials[1].SetTexture("_MainTex", Jnd1);
                WheelRL.renderer.materials[1].SetTexture("_MainTex", Jnd1);
                WheelRR.renderer.materials[1].SetTexture("_MainTex", Jnd1);
                renderer.materials[2].SetTexture("_MainTex", Jnd1);
                WheelFR.renderer.materials[2].SetTexture("_MainTex", Jnd1);
                WheelRL.renderer.materials[2].SetTexture("_MainTex", Jnd1);
                WheelRR.renderer.materials[2].SetTexture("_MainTex", Jnd1);
                break;
        }
    }
	
}
