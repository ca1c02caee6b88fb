// Stand-in for the Unity engine and the 2D Toolkit (not their code): the components the scripts
// use, plain. Nothing is drawn, no body moves by physics, and what plays or is triggered is recorded.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace UnityEngine
{
    public class Sprite : Object { }
    public class AudioClip : Object { }

    public class Collider2D : Behaviour
    {
        public Vector2 size = new Vector2(1, 1);
        public Vector2 offset;
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float gravityScale = 1;
        // A force over one fixed step, on a body of mass 1; nothing integrates the position.
        public void AddForce(Vector2 force) => velocity += force * Time.deltaTime;
    }

    public class CharacterController : Component
    {
        public bool isGrounded;
        public void Move(Vector3 motion) => transform.position += motion;
    }

    public class Camera : Behaviour
    {
        static readonly Camera fallback = new Camera();
        public static Camera main => fallback;
        public Vector3 ScreenToWorldPoint(Vector3 position) => position;
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
    }

    public class Animator : Behaviour
    {
        [NonSerialized] public List<string> triggers = new List<string>();
        public void SetTrigger(string name) => triggers.Add(name);
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool mute;
        public bool isPlaying { get; private set; }
        [NonSerialized] public List<string> played = new List<string>();
        public void Play() { isPlaying = true; played.Add(clip ? clip.name : ""); }
        public void Stop() => isPlaying = false;
        public void PlayOneShot(AudioClip clip, float volumeScale) => played.Add(clip ? clip.name : "");
    }

    public class Light : Behaviour
    {
        public float intensity = 1;
    }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        float fill = 1;
        public Sprite sprite;
        public Color color = Color.white;
        public float fillAmount { get => fill; set => fill = Math.Clamp(value, 0, 1); }
        public void SetNativeSize() { }
    }

    public class Text : Behaviour
    {
        public string text = "";
        public int fontSize = 14;
        public Color color = Color.black;
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
    }

    public class Toggle : Behaviour
    {
        public bool isOn;
    }
}

/// <summary>2D Toolkit stand-in: a sprite clipped by a rectangle.</summary>
public class tk2dClippedSprite : MonoBehaviour
{
    public Rect ClipRect = new Rect(0, 0, 1, 1);
}

/// <summary>2D Toolkit stand-in: a text mesh.</summary>
public class tk2dTextMesh : MonoBehaviour
{
    public string text = "";
    public Color color = Color.white;
}
