/*
 * Holds grid cells in a serialized list created on first read; two paths are equal when their
 * counts match and each cell occurs in the other, in any order.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public struct GridPath
{
    [SerializeField]
    private List<Vector2Int> _pathNodes;
    public List<Vector2Int> PathNodes => _pathNodes ??= new();

    public override bool Equals(object obj)
    {
        if(obj == null || GetType() != obj.GetType()) return false;
        if(PathNodes.Count != ((GridPath)obj).PathNodes.Count) return false;
        bool equal = true;  
        foreach (Vector2Int node in PathNodes)
        {
            if (!((GridPath)obj).PathNodes.Contains(node))  equal = false;
        }
        return equal;
    }

    /// <summary>
    /// Count always matches whenever Equals holds.
    /// </summary>
    public override int GetHashCode() => PathNodes.Count;
}
