// Stand-in for the A* path-finding plug-in's scene components AstarPath and Seeker (global
// namespace, as the scripts reach Seeker without `using Pathfinding;`).
using System.Collections.Generic;
using UnityEngine;
using Pathfinding;

/// <summary>
/// Holds the graphs of the scene; Scan builds their nodes.
/// </summary>
public class AstarPath : MonoBehaviour
{
    public static AstarPath active;

    public bool showGraphs;
    public bool showNavGraphs;
    public bool showSearchTree;
    public bool showUnwalkableNodes;
    public PathLog logPathResults = PathLog.None;
    public AstarData astarData = new AstarData();

    private void Awake()
    {
        active = this;
    }

    public void Scan()
    {
        active = this;

        foreach (NavGraph graph in astarData.graphs)
        {
            graph.Scan();
        }
    }

    internal GridGraph FirstScannedGrid()
    {
        foreach (NavGraph graph in astarData.graphs)
        {
            GridGraph grid = graph as GridGraph;

            if (grid != null && grid.IsScanned)
            {
                return grid;
            }
        }

        return null;
    }
}

/// <summary>
/// Path requests of one unit. The path is computed on the request and handed to the callback on
/// the next frame (in Update); a new request replaces one not yet delivered.
/// </summary>
public class Seeker : MonoBehaviour
{
    public bool drawGizmos;
    public StartEndModifier startEndModifier = new StartEndModifier();

    private Path _pendingPath;
    private OnPathDelegate _pendingCallback;

    public void StartPath(Vector3 start, Vector3 end, OnPathDelegate callback)
    {
        Path path = new Path();
        GridGraph grid = AstarPath.active != null ? AstarPath.active.FirstScannedGrid() : null;

        if (grid == null)
        {
            // no scanned graph: the path fails
            path.error = true;
        }
        else
        {
            List<Vector3> points = grid.FindPath(start, end);
            startEndModifier.Apply(points, start, end);
            path.vectorPath = points;
        }

        _pendingPath = path;
        _pendingCallback = callback;
    }

    private void Update()
    {
        if (_pendingPath == null)
        {
            return;
        }

        Path path = _pendingPath;
        OnPathDelegate callback = _pendingCallback;
        _pendingPath = null;
        _pendingCallback = null;

        if (callback != null)
        {
            callback(path);
        }
    }
}
