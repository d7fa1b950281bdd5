/*
 * Stand-in for the A* Pathfinding Project's AstarPath, the scene component that holds the graphs,
 * scans them and finds the node nearest a point. Paths are searched at once on the calling thread,
 * so a safe update runs at once too. The library's delegate types live in the game's own
 * AstarPath.cs; the callbacks here take the same arguments.
 */
using System;
using Pathfinding;
using UnityEngine;

public class AstarPath : MonoBehaviour
{
    public static AstarPath active;

    /// <summary>
    /// Raised after every scan.
    /// </summary>
    public static Action<AstarPath> OnLatePostScan;

    public AstarData astarData = new AstarData();

    public NavGraph[] graphs { get { return astarData.graphs; } }

    public PathLog logPathResults;
    public ThreadCount threadCount;
    public float maxFrameTime = 1f;

    /// <summary>
    /// GetNearest finds no node farther than this from the point.
    /// </summary>
    public float maxNearestNodeDistance = 100f;

    void Awake()
    {
        active = this;
    }

    void OnDestroy()
    {
        if (active == this)
            active = null;
    }

    public static void RegisterSafeUpdate(Action callback)
    {
        callback();
    }

    public void Scan()
    {
        foreach (NavGraph graph in graphs)
            graph.Scan();
        if (OnLatePostScan != null)
            OnLatePostScan(this);
    }

    public NNInfo GetNearest(Vector3 position)
    {
        GraphNode best = null;
        float bestDistance = maxNearestNodeDistance;
        foreach (NavGraph graph in graphs)
        {
            GraphNode node = graph.GetNearest(position);
            if (node != null && Vector3.Distance(node.position, position) <= bestDistance)
            {
                best = node;
                bestDistance = Vector3.Distance(node.position, position);
            }
        }
        return new NNInfo(best);
    }
}
