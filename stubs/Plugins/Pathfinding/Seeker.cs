/*
 * Stand-in for the A* Pathfinding Project's Seeker (global, as AstarPath) and Path: a path from one
 * point to another over the active AstarPath's graphs, found at once. The path runs through the
 * nodes nearest the two points; when there is none, or no way between them, the path has error set.
 */
using System;
using System.Collections.Generic;
using Pathfinding;
using UnityEngine;

namespace Pathfinding
{
    public class Path
    {
        public List<Vector3> vectorPath = new List<Vector3>();
        public bool error;
    }
}

public class Seeker : MonoBehaviour
{
    /// <summary>
    /// Runs on each path found, before the caller's callback.
    /// </summary>
    public Action<Path> postProcessPath;

    public Path StartPath(Vector3 start, Vector3 end, Action<Path> callback)
    {
        Path path = new Path();
        List<GraphNode> nodes = null;
        if (AstarPath.active != null)
        {
            GraphNode from = AstarPath.active.GetNearest(start).node;
            GraphNode to = AstarPath.active.GetNearest(end).node;
            if (from != null && to != null && from.graph == to.graph)
                nodes = from.graph.Search(from, to);
        }
        path.error = nodes == null;
        if (!path.error)
        {
            foreach (GraphNode node in nodes)
                path.vectorPath.Add(node.position);
            if (postProcessPath != null)
                postProcessPath(path);
        }
        if (callback != null)
            callback(path);
        return path;
    }

    public bool IsDone()
    {
        return true;
    }
}
