// Stand-in for the Unity engine (4.x API): the built-in components and assets the scripts use.
// They only hold values: there is no physics, rendering or sound.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Texture : Object { }
    public class Texture2D : Texture
    {
        public Texture2D(int width, int height) { }
    }
    public class AudioClip : Object { }
    public class Shader : Object
    {
        public static Shader Find(string name) { return new Shader { name = name }; }
    }

    public class Material : Object
    {
        readonly Dictionary<string, object> properties = new Dictionary<string, object>();
        public Material() { }
        public Material(Shader shader) { }
        public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
        public void SetTexture(string property, Texture texture) { properties[property] = texture; }
        public Texture GetTexture(string property) { return properties.TryGetValue(property, out var v) ? (Texture)v : null; }
        public void SetColor(string property, Color color) { properties[property] = color; }
        public Color GetColor(string property) { return properties.TryGetValue(property, out var v) ? (Color)v : default(Color); }
        public void SetFloat(string property, float value) { properties[property] = value; }
        public float GetFloat(string property) { return properties.TryGetValue(property, out var v) ? (float)v : 0; }
    }

    // The material slots as the scene set them; materials and sharedMaterials are the same slots.
    public class Renderer : Component
    {
        public Material[] materials = { new Material() };
        public Material[] sharedMaterials { get { return materials; } set { materials = value; } }
        public Material material { get { return materials[0]; } set { materials[0] = value; } }
    }

    public class SkinnedMeshRenderer : Renderer
    {
        public Transform[] bones = new Transform[0];
        public bool updateWhenOffscreen;
        public Bounds localBounds;
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public float mass = 1;
        public float drag;
        public Vector3 centerOfMass;
        public bool isKinematic;
    }

    public class Collider : Component { }

    public class BoxCollider : Collider
    {
        public Vector3 size = Vector3.one;
        public Vector3 center;
    }

    public struct WheelFrictionCurve
    {
        public float extremumValue;
    }

    public struct WheelHit
    {
        public Vector3 point;
        public float sidewaysSlip;
    }

    // What the physics would report (rpm, isGrounded, the ground hit) is set by the host.
    public class WheelCollider : Collider
    {
        public float rpm, motorTorque, brakeTorque, steerAngle;
        public float suspensionDistance = 0.3f, radius = 0.5f;
        public Vector3 center;
        public bool isGrounded;
        public WheelFrictionCurve sidewaysFriction, forwardFriction;
        public WheelHit groundHit;
        public bool GetGroundHit(out WheelHit hit) { hit = groundHit; return isGrounded; }
    }

    public class AudioSource : Behaviour
    {
        // The clips played with PlayClipAtPoint, for the host to read.
        public static readonly List<AudioClip> playedClips = new List<AudioClip>();
        public float pitch = 1, volume = 1;
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; }
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { playedClips.Add(clip); }
    }

    public class Camera : Behaviour { }

    public class GUIElement : Behaviour { }

    public class GUIText : GUIElement
    {
        public string text = "";
    }

    public class GUITexture : GUIElement
    {
        public Texture texture;
        public Rect pixelInset;

        // The screen rect: transform position in viewport units times the screen size, plus pixelInset.
        public bool HitTest(Vector3 screenPosition)
        {
            var p = transform.position;
            var rect = new Rect(p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
            return rect.Contains(screenPosition);
        }
    }
}
