// Stand-in for SensorToolkit's RangeSensor: each frame it detects the objects of the colliders within its range on its layers (Physics.OverlapSphere).
using System.Collections.Generic;
using UnityEngine;

namespace SensorToolkit
{
    /// <summary>Detects the GameObjects whose colliders overlap a sphere of `SensorRange` around it, skipping its own object and its parents.</summary>
    public class RangeSensor : MonoBehaviour
    {
        public float SensorRange = 10f;
        public LayerMask DetectsOnLayers = ~0;
        readonly List<GameObject> detected = new List<GameObject>();

        /// <summary>Looks again now.</summary>
        void Pulse()
        {
            detected.Clear();
            foreach (var c in Physics.OverlapSphere(transform.position, SensorRange, DetectsOnLayers))
            {
                var go = c.gameObject;
                if (detected.Contains(go) || IsOwn(go.transform)) continue;
                detected.Add(go);
            }
        }

        bool IsOwn(Transform t) { for (var p = transform; p != null; p = p.parent) if (p == t) return true; return false; }

        void Update() => Pulse();

        List<GameObject> Live() { detected.RemoveAll(g => g == null); return detected; }

        public GameObject GetNearest() => Nearest(Live());
        public GameObject GetNearestByTag(string tag) => Nearest(Live().FindAll(g => g.tag == tag));
        public List<GameObject> GetDetectedByName(string name) => Live().FindAll(g => g.name == name);

        GameObject Nearest(List<GameObject> list)
        {
            GameObject best = null; float bestD = float.MaxValue;
            foreach (var g in list) { float d = (g.transform.position - transform.position).sqrMagnitude; if (d < bestD) { bestD = d; best = g; } }
            return best;
        }
    }
}
