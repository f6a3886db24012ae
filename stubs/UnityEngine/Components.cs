// Stands in for the Unity engine's built-in components the game uses: Camera, the 2D box collider, the legacy Animation
// with its clips and events, AudioSource (records what played, no sound), SpriteRenderer and CanvasGroup.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public int cullingMask = -1;
        /// <summary>
        /// Returns the screen point unchanged, whereas Unity maps it through the camera's
        /// projection into world space, so drags in this stub move items by raw pointer
        /// coordinates.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 position) => position;
    }

    public class Collider2D : Behaviour
    {
        internal virtual Vector2 Size => Vector2.zero;
        public bool OverlapPoint(Vector2 point) => isActiveAndEnabled && Near(point, Size / 2);
        internal bool Touches(Collider2D o) => Near(o.transform.position, (Size + o.Size) / 2);
        /// <summary>
        /// The box is centred on the transform position with its size taken as is; Unity's box
        /// collider also applies the collider's offset and the object's scale and rotation.
        /// </summary>
        bool Near(Vector2 p, Vector2 h) { Vector2 c = transform.position; return Math.Abs(p.x - c.x) <= h.x && Math.Abs(p.y - c.y) <= h.y; }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = Vector2.one;
        internal override Vector2 Size => size;
    }

    public class AnimationClip : Object
    {
        public float length = 1;
        internal List<AnimationEvent> events = new List<AnimationEvent>();
        public void AddEvent(AnimationEvent evt) => events.Add(evt);
    }

    public class AnimationEvent { public string functionName; public float time; }
    public class AnimationState { public string name; }

    public class Animation : Behaviour
    {
        internal List<(string name, AnimationClip clip)> clips = new List<(string, AnimationClip)>();
        [NonSerialized] string cur;
        [NonSerialized] AnimationClip clip;
        [NonSerialized] float t;
        [NonSerialized] long from;
        [NonSerialized] int fired, run;
        public void AddClip(AnimationClip clip, string newName) { clips.RemoveAll(c => c.name == newName); clips.Add((newName, clip)); }
        public AnimationState this[string name] => clips.Any(c => c.name == name) ? new AnimationState { name = name } : null;
        public bool Play() => clips.Count > 0 && Play(clips[0].name);
        public bool Play(string animation)
        {
            var c = clips.FirstOrDefault(x => x.name == animation).clip;
            if (c is null || !go.activeInHierarchy) return false;
            cur = animation; clip = c; t = 0; fired = 0; run++; from = Engine.frame;
            return true;
        }
        public void Stop() { cur = null; clip = null; }
        public bool IsPlaying(string name) => cur != null && cur == name;
        public bool isPlaying => cur != null;

        // Each frame, after the coroutines: the clip's scaled play time moves on and the events it reaches are sent.
        internal void Tick()
        {
            if (clip is null || !en || from == Engine.frame) return;
            t += Time.deltaTime;
            var ev = clip.events.OrderBy(e => e.time).ToList();
            for (int r = run; fired < ev.Count && ev[fired].time <= t + 1e-4f;)
            {
                go.SendMessage(ev[fired++].functionName);
                if (r != run || clip is null) return;
            }
            if (t >= clip.length - 1e-4f) Stop();
        }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        [NonSerialized] public List<string> played = new List<string>();
        [NonSerialized] bool playing;
        public bool isPlaying => playing;
        public void Play() => playing |= Record(clip);
        public void Stop() => playing = false;
        public void PlayOneShot(AudioClip clip, float volumeScale = 1) => Record(clip);
        bool Record(AudioClip c) { if (isActiveAndEnabled) played.Add(c is null ? "clip" : c.name); return isActiveAndEnabled; }
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class CanvasGroup : Behaviour { public float alpha = 1; }
}
