/*
 * Holds an inspector-editable list pairing each source prefab with a result prefab.
 */
using UnityEngine;

public class MB3_BatchPrefabBaker : MonoBehaviour {
	
	[System.Serializable]
	public class MB3_PrefabBakerRow
	{
		public GameObject sourcePrefab;
		public GameObject resultPrefab;
	}
	public MB3_PrefabBakerRow[] prefabRows;

}
