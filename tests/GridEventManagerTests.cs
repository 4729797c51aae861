/*
 * Drives touches through Scene and checks dragging from the chip: the highlight around the path's
 * end, a path cut back when re-entered, the MoveCount limit, and the move made on release or when
 * the last finger lifts.
 */
using UnityEngine;
using Xunit;
using static GridNode.NodeColorMode;

public class GridEventManagerTests
{
    [Fact]
    public void DraggingFromTheChipDrawsAPathThatTheChipWalksOnRelease()
    {
        using Scene scene = new Scene("......", ".P.AB.", "......");
        // (3,0) is not the chip's cell, so pressing it is expected to highlight nothing.
        scene.Down(3, 0);
        Assert.Equal(Neutral, scene[2, 1].ColorMode);
        scene.Up(3, 0);

        scene.Down(1, 1);
        Assert.Equal(MovementHighlight, scene[0, 0].ColorMode);
        // (3,1) is two cells from the chip, so the path is expected not to reach it and (4,0)
        // stays unlit.
        scene.Enter(3, 1);
        Assert.Equal(Neutral, scene[4, 0].ColorMode);
        scene.Enter(2, 2);
        scene.Enter(3, 1);
        Assert.Equal(MovementHighlight, scene[4, 0].ColorMode);
        Assert.Equal(Neutral, scene[0, 0].ColorMode);
        // Back onto the path cuts it there
        scene.Enter(2, 2);
        Assert.Equal(Neutral, scene[4, 0].ColorMode);
        scene.Enter(3, 1);
        scene.Enter(4, 1);
        // Over MoveCount (3)
        scene.Enter(5, 1);
        scene.Up(5, 1);

        // (1,1), (2,2), (3,1), (4,1) is three steps, so the fourth step to (5,1) is dropped. The
        // chip stops on B's cell after passing A at (3,1).
        Assert.Equal(new Vector2Int(4, 1), scene.Grid.Player.GridPos);
        Assert.Null(scene[3, 1].Contents);
        Assert.Equal(Neutral, scene[5, 1].ColorMode);
    }

    [Fact]
    public void LiftingTheLastFingerEndsTheDragWithoutAPointerUp()
    {
        using Scene scene = new Scene("P..");
        scene.Down(0, 0);
        scene.Enter(1, 0);
        Input.touchCount = 0;
        // The loop sees it in one frame and ends in the next
        MonoBehaviour.RunFrame();
        MonoBehaviour.RunFrame();

        Assert.Equal(new Vector2Int(1, 0), scene.Grid.Player.GridPos);
        Assert.Equal(Neutral, scene[2, 0].ColorMode);
    }
}
