/*
 * Grid maths on Vector2Int: the block of points around a point, and the king-move distance between
 * two points.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public static class Vector2IntExtensions
{
    // The point itself and its neighbours
    public static List<Vector2Int> GetSurroundingPoints(this Vector2Int point, bool includeDiagonals = true)
    {
        List<Vector2Int> points = new List<Vector2Int>();
        // The points come in x-major order: 9 points from (-1,-1) to (1,1) with diagonals,
        // otherwise 5, and both include the point itself.
        for (int x = -1; x <= 1; x++)
            for (int y = -1; y <= 1; y++)
                if (includeDiagonals || x == 0 || y == 0)
                    points.Add(new Vector2Int(point.x + x, point.y + y));
        return points;
    }

    public static int GridDistanceTo(this Vector2Int a, Vector2Int b)
    {
        // For example, (0,0) to (2,1) gives 2.
        return Math.Max(Math.Abs(a.x - b.x), Math.Abs(a.y - b.y));
    }
}
