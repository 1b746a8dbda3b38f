using UnityEngine;
using DigitalOpus.MB.Core;

public class MB2_UpdateSkinnedMeshBoundsFromBones : MonoBehaviour 
{
	SkinnedMeshRenderer smr;
	Transform[] bones;

	void Start()
	{
		smr = GetComponent<SkinnedMeshRenderer>();
		if (smr == null)
		{
			Debug.LogError("Need to attach MB2_UpdateSkinnedMeshBoundsFromBones script to an object with a SkinnedMeshRenderer component attached.");
			return;
		}
		// The bones are read once here, so later changes to smr.bones are not picked up.
		bones = smr.bones;
		smr.updateWhenOffscreen = true;
		//force the renderer to initialize itself or the localBounds will get overwritten next frame
		smr.updateWhenOffscreen = false;
	}

	void Update() 
	{
		// If Start found no SkinnedMeshRenderer, this stays null and Update does nothing.
		if (smr != null)
		{
			MB3_MeshCombiner.UpdateSkinnedMeshApproximateBoundsFromBonesStatic(bones, smr);
		}
	}
}
