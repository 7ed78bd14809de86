// Stand-in for the path-mover package's spline mover (not a rebuild): the traffic car drives
// forward along its way until it is paused, and goes on when it is resumed.
using UnityEngine;

namespace SWS
{
    public class splineMove : MonoBehaviour
    {
        public float speed = 5;
        bool paused;

        public void Pause() => paused = true;
        public void Resume() => paused = false;

        void Update()
        {
            if (!paused) transform.Translate(Vector3.forward * speed * Time.deltaTime);
        }

        public override string Describe() => "mover " + (paused ? "paused" : "moving") + " at " + transform.position;
    }
}
