/*
 * Stand-in for the community "Interpolate" script (spline helpers) the map calls: only
 * NewCatmullRom, which walks a Catmull-Rom spline through the given nodes.
 */
using System.Collections.Generic;
using UnityEngine;

public static class Interpolate
{
    /// <summary>
    /// The points of a Catmull-Rom spline through nodes, slices points between each pair of nodes
    /// (the curve's end point included); loop closes the curve back to the first node.
    /// </summary>
    public static IEnumerable<Vector3> NewCatmullRom(Vector3[] nodes, int slices, bool loop)
    {
        if (nodes == null || nodes.Length == 0)
        {
            yield break;
        }

        int last = nodes.Length - 1;
        int segments = loop ? nodes.Length : last;
        for (int i = 0; i < segments; i++)
        {
            Vector3 p0 = nodes[loop ? (i + last) % nodes.Length : Mathf.Max(i - 1, 0)];
            Vector3 p1 = nodes[i];
            Vector3 p2 = nodes[(i + 1) % nodes.Length];
            Vector3 p3 = nodes[loop ? (i + 2) % nodes.Length : Mathf.Min(i + 2, last)];
            for (int step = 0; step < slices; step++)
            {
                float t = (float)step / slices;
                yield return 0.5f * (2f * p1 + (p2 - p0) * t + (2f * p0 - 5f * p1 + 4f * p2 - p3) * t * t + (3f * p1 - p0 - 3f * p2 + p3) * t * t * t);
            }
        }
        yield return loop ? nodes[0] : nodes[last];
    }
}
