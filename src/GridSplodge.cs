/*
 * Grows a random blob of grid cells outward from a centre, one neighbour ring per round, and
 * compares blobs by cell membership regardless of order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

[Serializable]
public struct GridSplodge
{
    [SerializeField]
    private List<Vector2Int> _nodes;
    /// <summary>
    /// With a maxDistance of zero or less, only centre is kept.
    /// </summary>
    public GridSplodge(Vector2Int centre, int maxDistance, float propagateChance)
    {
        _nodes = new();
        SplodgeNodes.Add(centre);

        List<Vector2Int> propagated = new();
        
        for (int i = 0; i < maxDistance; i++)
        {
            List<Vector2Int> newNodes = new();
            foreach (Vector2Int node in SplodgeNodes)
            {
                // Nodes that had their turn in an earlier round are skipped, so each node expands at
                // most once.
                if (!propagated.Contains(node))
                {
                    // A roll above propagateChance keeps node from spreading.
                    if(UnityEngine.Random.Range(0f, 1f) <= propagateChance) newNodes.AddRange(node.GetSurroundingPoints(false));
                }
            }
            // Marking every current cell, even ones whose roll failed, means a missed roll is
            // never retried.
            propagated.AddRange(SplodgeNodes);
            // Except removes cells already present and repeats among the new ones; ToList fixes
            // the result before AddRange grows the list that Except reads.
            SplodgeNodes.AddRange(newNodes.Except(SplodgeNodes).ToList());
        }
    }
    
    public List<Vector2Int> SplodgeNodes => _nodes ??= new();

    public override bool Equals(object obj)
    {
        if(obj == null || GetType() != obj.GetType()) return false;
        if(SplodgeNodes.Count != ((GridSplodge)obj).SplodgeNodes.Count) return false;
        bool equal = true;  
        foreach (Vector2Int node in SplodgeNodes)
        {
            if (!((GridSplodge)obj).SplodgeNodes.Contains(node))  equal = false;
        }
        return equal;
    }

    /// <summary>
    /// Count alone keeps equal blobs hashing alike.
    /// </summary>
    public override int GetHashCode() => SplodgeNodes.Count;
}
