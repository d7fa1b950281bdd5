/*
 * Shared declarations for the A* pathfinding library: callback delegates for scans, progress,
 * graphs, paths and nodes, plus enums for debug display, heuristics, path completion and
 * connection handling.
 */
using System;
using UnityEngine;
using Pathfinding;

public delegate void OnScanDelegate(AstarPath script);
public delegate void OnScanStatus(Progress progress);
public delegate void OnVoidDelegate();
public delegate void OnGraphDelegate(NavGraph graph);
public delegate void OnPathDelegate(Path p);
public delegate void NodeDelegate(GraphNode node);
/// <summary>
/// Given a path and the current position, returns the next points to head for.
/// </summary>
public delegate Vector3[] GetNextTargetDelegate(Path p, Vector3 currentPosition);

public enum GraphDebugMode
{
    Areas,
    G,
    H,
    F,
    Penalty,
    Connections,
    Tags
}

public enum Heuristic
{
    Manhattan,
    DiagonalManhattan,
    Euclidean,
    None
}

public enum PathCompleteState
{
    /// <summary>
    /// NotCalculated is value 0, so a default value means the path has not been calculated.
    /// </summary>
    NotCalculated,
    Error,
    Complete,
    Partial
}

public enum ConnectionType
{
    Connection,
    ModifyNode
}
