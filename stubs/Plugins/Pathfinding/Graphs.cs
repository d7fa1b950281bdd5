/*
 * Stand-in for the A* Pathfinding Project's graphs (namespace Pathfinding): AstarData, NavGraph,
 * GridGraph with its collision settings, nodes, NNInfo, PathUtilities, and the settings enums the
 * game sets. A grid graph lays its nodes over unclampedSize around center, nodeSize apart. The
 * engine stand-in has no physics, so no collider blocks a node: every node is walkable and joined
 * to its four neighbours.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Pathfinding
{
    public enum PathLog { None }

    public enum ThreadCount { Four = 4 }

    public enum NumNeighbours { Four }

    public enum ColliderType { Sphere }

    /// <summary>
    /// Scan progress; the game only names the type.
    /// </summary>
    public struct Progress
    {
    }

    public class AstarData
    {
        public NavGraph[] graphs = new NavGraph[0];

        public NavGraph AddGraph(Type type)
        {
            NavGraph graph = (NavGraph)Activator.CreateInstance(type);
            Array.Resize(ref graphs, graphs.Length + 1);
            graphs[graphs.Length - 1] = graph;
            return graph;
        }
    }

    public abstract class NavGraph
    {
        internal abstract void Scan();

        internal abstract GraphNode GetNearest(Vector3 position);

        /// <summary>
        /// Nodes from start to end, or null when end cannot be reached.
        /// </summary>
        internal abstract List<GraphNode> Search(GraphNode start, GraphNode end);
    }

    public class GraphNode
    {
        public int NodeIndex { get; internal set; }

        internal NavGraph graph;
        internal Vector3 position;
        internal int x, z;
    }

    public struct NNInfo
    {
        public GraphNode node;

        public NNInfo(GraphNode node)
        {
            this.node = node;
        }
    }

    public class GraphCollision
    {
        public ColliderType type;
        public LayerMask heightMask;
    }

    public class GridGraph : NavGraph
    {
        public Vector3 center;
        public Vector2 unclampedSize = new Vector2(10, 10);
        public float nodeSize = 1f;
        public bool cutCorners = true;
        public NumNeighbours neighbours;
        public float maxClimb;
        public GraphCollision collision = new GraphCollision();

        int _width, _depth;
        GraphNode[] _nodes = new GraphNode[0];

        internal override void Scan()
        {
            _width = Mathf.Max(0, Mathf.FloorToInt(unclampedSize.x / nodeSize));
            _depth = Mathf.Max(0, Mathf.FloorToInt(unclampedSize.y / nodeSize));
            _nodes = new GraphNode[_width * _depth];
            for (int z = 0; z < _depth; z++)
            {
                for (int x = 0; x < _width; x++)
                {
                    Vector3 offset = new Vector3((x + 0.5f - _width * 0.5f) * nodeSize, 0f, (z + 0.5f - _depth * 0.5f) * nodeSize);
                    _nodes[z * _width + x] = new GraphNode { NodeIndex = z * _width + x, graph = this, position = center + offset, x = x, z = z };
                }
            }
        }

        internal override GraphNode GetNearest(Vector3 position)
        {
            GraphNode best = null;
            foreach (GraphNode node in _nodes)
            {
                if (best == null || (node.position - position).sqrMagnitude < (best.position - position).sqrMagnitude)
                    best = node;
            }
            return best;
        }

        /// <summary>
        /// Breadth-first over the four neighbours, which is shortest on a grid of equal steps.
        /// </summary>
        internal override List<GraphNode> Search(GraphNode start, GraphNode end)
        {
            Dictionary<GraphNode, GraphNode> cameFrom = new Dictionary<GraphNode, GraphNode> { { start, null } };
            Queue<GraphNode> open = new Queue<GraphNode>();
            open.Enqueue(start);
            while (open.Count > 0)
            {
                GraphNode node = open.Dequeue();
                if (node == end)
                {
                    List<GraphNode> path = new List<GraphNode>();
                    for (GraphNode step = end; step != null; step = cameFrom[step])
                        path.Insert(0, step);
                    return path;
                }
                int[] dx = { 1, -1, 0, 0 };
                int[] dz = { 0, 0, 1, -1 };
                for (int i = 0; i < 4; i++)
                {
                    int x = node.x + dx[i], z = node.z + dz[i];
                    if (x < 0 || z < 0 || x >= _width || z >= _depth)
                        continue;
                    GraphNode next = _nodes[z * _width + x];
                    if (!cameFrom.ContainsKey(next))
                    {
                        cameFrom[next] = node;
                        open.Enqueue(next);
                    }
                }
            }
            return null;
        }
    }

    public static class PathUtilities
    {
        public static bool IsPathPossible(GraphNode node1, GraphNode node2)
        {
            return node1.graph == node2.graph && node1.graph.Search(node1, node2) != null;
        }
    }
}
