// Stand-in for the Unity engine's built-in components (not a rebuild): sounds, animations, physics
// bodies, colliders and renderers keep only the state that the scripts set and the host shows.
namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
        public void Pause() => isPlaying = false;
        public override string Describe() => isPlaying ? "sound playing" : null;
    }

    public class Animation : Behaviour
    {
        public bool isPlaying { get; private set; }
        public string clip = "default";
        public void Play() => isPlaying = true;
        /// <summary>
        /// Play with a name also overwrites clip here, whereas Unity's Animation.Play leaves the
        /// default clip unchanged.
        /// </summary>
        public void Play(string animation) { clip = animation; isPlaying = true; }
        public void Stop() => isPlaying = false;
        public override string Describe() => isPlaying ? "animation " + clip + " playing" : null;
    }

    public class Animator : Behaviour
    {
        public override string Describe() => enabled ? "animating" : null;
    }

    public class Rigidbody : Component
    {
        public bool isKinematic;
        public override string Describe() => "at " + transform.position + (isKinematic ? ", kinematic" : "");
    }

    public class Collider : Component
    {
        public bool enabled = true;
        public override string Describe() => enabled ? null : "collider off";
    }

    public class BoxCollider : Collider { }

    public class MeshRenderer : Component
    {
        public bool enabled = true;
        public override string Describe() => enabled ? null : "renderer off";
    }
}
