using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public struct GridSplodge
{
    [SerializeField]
    private List<Vector2Int> _nodes;
    public GridSplodge(Vector2Int centre, int maxDistance, float propagateChance)
    {
        _nodes = new();
        // The centre is always first; with maxDistance of zero or less it stays the only node.
        SplodgeNodes.Add(centre);

        List<Vector2Int> propagated = new();
        
        for (int i = 0; i < maxDistance; i++)
        {
            List<Vector2Int> newNodes = new();
            foreach (Vector2Int node in SplodgeNodes)
            {
                // Nodes already listed before this round are skipped, so each node expands only
                // once.
                if (!propagated.Contains(node))
                {
                    newNodes.AddRange(node.GetSurroundingPoints(false));
                    // A roll above propagateChance removes node from this round's additions.
                    if(UnityEngine.Random.Range(0f, 1f) > propagateChance) newNodes.Remove(node);
                }
            }
            SplodgeNodes.AddRange(newNodes);
            propagated.AddRange(SplodgeNodes);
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

    public override int GetHashCode() => base.GetHashCode();
}
