// Stand-in for the Unity engine: audio, animation, camera, physics and navigation components.

namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;

        /// <summary>
        /// Plays nothing here, unlike Unity's PlayOneShot, which plays the clip.
        /// </summary>
        public void PlayOneShot(AudioClip oneShot)
        {
        }
    }

    public class Animator : Behaviour
    {
        public string state;

        public void Play(string stateName) => state = stateName;

        public void SetInteger(string name, int value)
        {
        }

        public void SetFloat(string name, float value)
        {
        }
    }

    public class Camera : Behaviour
    {
    }

    public class Collider : Component
    {
    }

    public class Rigidbody : Component
    {
        public bool isKinematic;
    }

    public class FixedJoint : Component
    {
        public Rigidbody connectedBody;
    }
}

namespace UnityEngine.AI
{
    public class NavMeshAgent : Behaviour
    {
        Vector3? destination;
        public float speed = 3.5f;

        /// <summary>
        /// Always returns true, and Update then moves straight toward the target without a navmesh
        /// path, unlike Unity.
        /// </summary>
        public bool SetDestination(Vector3 target)
        {
            destination = target;
            return true;
        }

        void Update()
        {
            if (destination == null)
            {
                return;
            }
            Vector3 d = destination.Value - transform.position;
            float step = speed * Time.deltaTime;
            transform.position = d.magnitude <= step ? destination.Value : transform.position + d / d.magnitude * step;
        }
    }

    public class NavMeshObstacle : Behaviour
    {
    }
}
