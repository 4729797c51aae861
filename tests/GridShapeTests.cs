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
        Assert.Equal(Path(1, 1, 2), Path(1, 2, 2));
        Assert.NotEqual(Path(1, 2), Path(1, 3));
        Assert.NotEqual(Path(1, 2), Path(1, 2, 2));
    }

    [Fact]
    public void SplodgeSpreadsFromItsCentre()
    {
        Vector2Int centre = new Vector2Int(5, 5);
        Assert.Equal(new[] { centre }, new GridSplodge(centre, 0, 1).SplodgeNodes);
        // A roll at or under propagateChance keeps the node among the additions
        Assert.Equal(6, new GridSplodge(centre, 1, 1).SplodgeNodes.Count);

        GridSplodge splodge = new GridSplodge(centre, 1, 0);
        Assert.Equal(centre, splodge.SplodgeNodes[0]);
        Assert.Equal(5, splodge.SplodgeNodes.Count);
        Assert.DoesNotContain(new Vector2Int(6, 6), splodge.SplodgeNodes);
        Assert.Equal(splodge, new GridSplodge(centre, 1, 0));
        Assert.NotEqual(splodge, new GridSplodge(new Vector2Int(0, 0), 1, 0));
    }
}
