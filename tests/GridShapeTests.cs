/*
 * Checks GridPath equality and GridSplodge growth; Path builds a path along row y = 0 from its x
 * values.
 */
using UnityEngine;
using Xunit;

public class GridShapeTests
{
    static GridPath Path(params int[] xs)
    {
        GridPath path = new GridPath();
        foreach (int x in xs)
            path.PathNodes.Add(new Vector2Int(x, 0));
        return path;
    }

    [Fact]
    public void PathsAreEqualWithTheSameCellsInAnyOrder()
    {
        Assert.Equal(Path(1, 2, 3), Path(3, 1, 2));
        // Both paths hold cells {1, 2} in three entries. (1, 2) against (1, 2, 2) differs in
        // count, so the test expects equality to need the same cells and the same count.
        Assert.Equal(Path(1, 1, 2), Path(1, 2, 2));
        Assert.NotEqual(Path(1, 2), Path(1, 3));
        Assert.NotEqual(Path(1, 2), Path(1, 2, 2));
    }

    [Fact]
    public void SplodgeSpreadsFromItsCentre()
    {
        Vector2Int centre = new Vector2Int(5, 5);
        Assert.Equal(new[] { centre }, new GridSplodge(centre, 0, 1).SplodgeNodes);
        // A roll above propagateChance keeps a node from spreading
        Assert.Equal(new[] { centre }, new GridSplodge(centre, 1, 0).SplodgeNodes);

        GridSplodge splodge = new GridSplodge(centre, 2, 1);
        Assert.Equal(centre, splodge.SplodgeNodes[0]);
        // 13 = 1 + 4 + 8, the cells within two edge steps of the centre: (7,5) is two steps away
        // and in, (7,6) three away and out.
        Assert.Equal(13, splodge.SplodgeNodes.Count);
        Assert.Contains(new Vector2Int(7, 5), splodge.SplodgeNodes);
        Assert.DoesNotContain(new Vector2Int(7, 6), splodge.SplodgeNodes);
        Assert.Equal(splodge, new GridSplodge(centre, 2, 1));
        Assert.NotEqual(splodge, new GridSplodge(new Vector2Int(0, 0), 2, 1));
    }
}
