// Stand-in for the A* path-finding plug-in (namespace Pathfinding): the grid graph, the path result
// and the components the scripts add. No obstacles are modelled (no physics runs here).
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Pathfinding
{
    public delegate void OnPathDelegate(Path p);

    public enum PathLog
    {
        None
    }

    public enum NumNeighbours
    {
        Eight
    }

    public enum ColliderType
    {
        Sphere
    }

    /// <summary>
    /// Result of one path request: the points from start to end.
    /// </summary>
    public class Path
    {
        public List<Vector3> vectorPath = new List<Vector3>();
        public bool error;
    }

    /// <summary>
    /// Graphs held by AstarPath.
    /// </summary>
    public class AstarData
    {
        internal List<NavGraph> graphs = new List<NavGraph>();

        public NavGraph AddGraph(Type type)
        {
            NavGraph graph = (NavGraph)Activator.CreateInstance(type);
            graphs.Add(graph);
            return graph;
        }
    }

    public abstract class NavGraph
    {
        internal abstract void Scan();
    }

    /// <summary>
    /// Obstacle test settings of a grid (kept; nothing here tests colliders).
    /// </summary>
    public class GraphCollision
    {
        public float diameter;
        public bool heightCheck;
        public bool collisionCheck;
        public ColliderType type;
        public int mask;
    }

    /// <summary>
    /// Flat grid of Width x Depth nodes of nodeSize, centred on center.
    /// </summary>
    public class GridGraph : NavGraph
    {
        public NumNeighbours neighbours = NumNeighbours.Eight;
        public int Width;
        public int Depth;
        public float nodeSize = 1f;
        public Vector3 center;
        public GraphCollision collision = new GraphCollision();

        // world size of the grid, set by UpdateSizeFromWidthDepth
        private float sizeX;
        private float sizeZ;
        private Vector3[] nodes;

        public void UpdateSizeFromWidthDepth()
        {
            sizeX = Width * nodeSize;
            sizeZ = Depth * nodeSize;
        }

        internal override void Scan()
        {
            // the node count follows the world size, as the size was set from Width/Depth
            Width = (int)Math.Round(sizeX / nodeSize);
            Depth = (int)Math.Round(sizeZ / nodeSize);
            nodes = new Vector3[Width * Depth];

            for (int z = 0; z < Depth; z++)
            {
                for (int x = 0; x < Width; x++)
                {
                    nodes[z * Width + x] = new Vector3(center.x - sizeX * 0.5f + (x + 0.5f) * nodeSize,
                                                       center.y,
                                                       center.z - sizeZ * 0.5f + (z + 0.5f) * nodeSize);
                }
            }
        }

        internal bool IsScanned
        {
            get { return nodes != null && nodes.Length > 0; }
        }

        /// <summary>
        /// Node positions from the start's node to the end's node, stepping to one of the 8
        /// neighbours each time (all nodes are walkable, so this is a shortest grid path).
        /// </summary>
        internal List<Vector3> FindPath(Vector3 start, Vector3 end)
        {
            int x = NodeX(start.x);
            int z = NodeZ(start.z);
            int endX = NodeX(end.x);
            int endZ = NodeZ(end.z);

            List<Vector3> points = new List<Vector3>();
            points.Add(nodes[z * Width + x]);

            while (x != endX || z != endZ)
            {
                x += Math.Sign(endX - x);
                z += Math.Sign(endZ - z);
                points.Add(nodes[z * Width + x]);
            }

            return points;
        }

        private int NodeX(float worldX)
        {
            int x = (int)Math.Floor((worldX - center.x + sizeX * 0.5f) / nodeSize);
            return Math.Max(0, Math.Min(Width - 1, x));
        }

        private int NodeZ(float worldZ)
        {
            int z = (int)Math.Floor((worldZ - center.z + sizeZ * 0.5f) / nodeSize);
            return Math.Max(0, Math.Min(Depth - 1, z));
        }
    }

    /// <summary>
    /// How the first and last points of a path are set.
    /// </summary>
    public class StartEndModifier
    {
        public enum Exactness
        {
            Original
        }

        public Exactness exactStartPoint = Exactness.Original;
        public Exactness exactEndPoint = Exactness.Original;

        internal void Apply(List<Vector3> points, Vector3 start, Vector3 end)
        {
            // a path inside one node still runs from the start to the end
            if (points.Count == 1)
            {
                points.Add(points[0]);
            }

            if (exactStartPoint == Exactness.Original)
            {
                points[0] = start;
            }

            if (exactEndPoint == Exactness.Original)
            {
                points[points.Count - 1] = end;
            }
        }
    }

    /// <summary>
    /// Path smoothing component; the grid paths here are already straight runs.
    /// </summary>
    public class SimpleSmoothModifier : MonoBehaviour
    {
    }

    /// <summary>
    /// Marks a unit as a moving obstacle of the grid; obstacles are not modelled here.
    /// </summary>
    public class DynamicGridObstacle : MonoBehaviour
    {
    }
}

namespace Pathfinding.RVO
{
    internal class RVONamespace
    {
    }
}
