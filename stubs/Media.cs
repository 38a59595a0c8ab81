// Stands in for the Unity engine: renderers, materials, sound, animation and navigation.
namespace UnityEngine
{
    public class Material : Object
    {
        public Material(string name) { this.name = name; }
    }

    public class Renderer : Component
    {
        Material[] shared = new Material[0];

        /// <summary>Get hands out a copy of the array; set replaces it.</summary>
        public Material[] materials
        {
            get => (Material[])shared.Clone();
            set => shared = (Material[])value.Clone();
        }
    }

    public class AudioClip : Object
    {
        public AudioClip(string name) { this.name = name; }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
    }

    public class Animator : Behaviour { }

    public class NavMeshAgent : Behaviour
    {
        public Vector3 destination { get; private set; }
        public bool SetDestination(Vector3 target)
        {
            destination = target;
            return true;
        }
    }
}
