/*
 * Shows an on-screen button that builds texture atlases with the target's texture baker, times
 * that step, then rebuilds the target's combined mesh from the new bake results.
 */
using UnityEngine;
using DigitalOpus.MB.Core;

public class BakeTexturesAtRuntime : MonoBehaviour {

	public GameObject target;
	
	float elapsedTime;
	
	void OnGUI() {
		GUILayout.Label("Time to bake textures: " + elapsedTime);
		if (GUILayout.Button ("Combine textures & build combined mesh")){
			MB3_MeshBaker meshBaker = target.GetComponent<MB3_MeshBaker>();
			MB3_TextureBaker txBaker = target.GetComponent<MB3_TextureBaker>();
			txBaker.textureBakeResults = ScriptableObject.CreateInstance<MB2_TextureBakeResults>();
			txBaker.resultMaterial = new Material(Shader.Find("Diffuse"));
			float startTime = Time.realtimeSinceStartup;
			txBaker.CreateAtlases();
			// Only CreateAtlases is timed, in real seconds; the mesh rebuild is excluded.
			elapsedTime = Time.realtimeSinceStartup - startTime;
			meshBaker.ClearMesh();
			meshBaker.textureBakeResults = txBaker.textureBakeResults;
			meshBaker.Apply();	
		}
	}
}
