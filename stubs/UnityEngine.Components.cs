// Stand-in for the Unity engine's built-in components and assets (UnityEngine, not served here).
// Nothing is drawn or sounded: a sound or an animation writes one line to standard output, a hit
// test checks the pixel inset, and a force changes the velocity of a unit mass over the frame.
using System;

namespace UnityEngine
{
    public class Texture2D : Object
    {
    }

    public class AudioClip : Object
    {
    }

    public class GUITexture : Component
    {
        public Texture2D texture;
        public Rect pixelInset;

        public bool HitTest(Vector2 screenPosition)
        {
            return screenPosition.x >= pixelInset.x && screenPosition.x < pixelInset.x + pixelInset.width
                && screenPosition.y >= pixelInset.y && screenPosition.y < pixelInset.y + pixelInset.height;
        }
    }

    public class GUIText : Component
    {
        public string text = "";
    }

    public class Camera : Component
    {
        public Matrix4x4 projectionMatrix;
        public Matrix4x4 worldToCameraMatrix;
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;

        public void AddForce(Vector3 force)
        {
            velocity = velocity + force * Time.deltaTime;
        }
    }

    public class Collider : Component
    {
        public Bounds bounds;
    }

    public class AudioSource : Component
    {
        public void PlayOneShot(AudioClip clip)
        {
            Console.WriteLine(name + " would sound " + (clip == null ? "nothing" : clip.name));
        }
    }

    public class Animation : Component
    {
        public void Play(string animation)
        {
            Console.WriteLine(name + " would play " + animation);
        }
    }
}
