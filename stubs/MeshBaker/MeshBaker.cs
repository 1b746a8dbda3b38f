// Plain stand-in for the mesh-combining asset: the bakers log what they were asked; the bounds from
// bones are computed for real.
using UnityEngine;

namespace DigitalOpus.MB.Core
{
    public class MB2_TextureBakeResults : ScriptableObject { }

    public class MB3_TextureBaker : MonoBehaviour
    {
        public MB2_TextureBakeResults textureBakeResults;
        public Material resultMaterial;
        public void CreateAtlases() { Debug.Log("MeshBaker: CreateAtlases"); }
    }

    public class MB3_MeshBaker : MonoBehaviour
    {
        public MB2_TextureBakeResults textureBakeResults;
        public void ClearMesh() { Debug.Log("MeshBaker: ClearMesh"); }
        public void Apply() { Debug.Log("MeshBaker: Apply"); }
    }

    public static class MB3_MeshCombiner
    {
        // The box that holds every bone's position, in the renderer's local space.
        public static void UpdateSkinnedMeshApproximateBoundsFromBonesStatic(Transform[] bones, SkinnedMeshRenderer smr)
        {
            var bounds = new Bounds(smr.transform.InverseTransformPoint(bones[0].position), Vector3.zero);
            foreach (var bone in bones) bounds.Encapsulate(smr.transform.InverseTransformPoint(bone.position));
            smr.localBounds = bounds;
        }
    }
}
