/*
 * Every checkInterval seconds it finds items that overlap a box placed and rotated with this
 * object, and switches off their light child objects. It caches each item's lights by item root
 * and switches them back on once the item leaves the box or is destroyed. The editor gizmo draws
 * the same box, so what is drawn matches the area that is checked.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace MoreShopItems.Editor;

public class NoLightSourcesVolume : MonoBehaviour
{
    public Vector3 boxSize = new(1f, 1f, 1f);
    public Vector3 centerOffset = Vector3.zero;

    public LayerMask itemLayer = ~0;

    public float checkInterval = 0.25f;
    readonly Dictionary<GameObject, List<GameObject>> disabledLights = new();
    float timer;

    void Update()
    {
        timer += Time.deltaTime;
        // A smaller interval checks more often; at zero or below, the check runs every frame.
        if (timer < checkInterval) return;
        // Resetting to zero rather than subtracting drops any overshoot, so the gap between checks
        // never shrinks below checkInterval.
        timer = 0f;

        var center = transform.position + transform.rotation * centerOffset;

        var inside = new HashSet<GameObject>();

        // OverlapBox takes half extents, so a boxSize of (2, 2, 2) covers 1 unit on each side of
        // the center.
        foreach (var col in Physics.OverlapBox(center, boxSize / 2f, transform.rotation, itemLayer))
        {
            var itemAttr = col.GetComponentInParent<ItemAttributes>();
            if (itemAttr == null) continue;
            var root = itemAttr.gameObject;
            // One item can have several colliders, and this makes each root count only once per
            // check.
            if (!inside.Add(root)) continue;
            if (!disabledLights.TryGetValue(root, out var lights))
            {
                lights = FindLights(root.transform);
                disabledLights[root] = lights;
            }

            // Lights are switched off on every check, not only the first, so any that were
            // switched back on in the meantime go off again.
            foreach (var light in lights)
                light.SetActive(false);
        }

        // ToList copies the keys first, because removing from the dictionary while looping over it
        // directly would throw; key == null catches destroyed items through Unity's object
        // comparison.
        foreach (var key in disabledLights.Keys.Where(key => key == null || !inside.Contains(key)).ToList())
        {
            foreach (var light in disabledLights[key])
                if (light != null)
                    light.SetActive(true);

            disabledLights.Remove(key);
        }
    }

    static List<GameObject> FindLights(Transform root)
    {
        var list = new List<GameObject>();
        foreach (var t in root.GetComponentsInChildren<Transform>(true))
            if (t.name == "Item Light" || t.name == "Light - Small Lamp" || t.name == "Light")
                list.Add(t.gameObject);
        return list;
    }

    void OnDrawGizmos()
    {
        Gizmos.matrix = Matrix4x4.TRS(transform.position + transform.rotation * centerOffset,
            transform.rotation, Vector3.one);
        Gizmos.color = Color.cyan;
        Gizmos.DrawWireCube(Vector3.zero, boxSize);
    }
}
