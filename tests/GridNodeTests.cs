/*
 * Tests GridNode through Scene: which pointer events reach the static Events, how setting Contents
 * replaces pieces and colours the sprite, which neighbours a node finds and colours, what Start
 * sets up, the per-frame wobble, and RemoveNode.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;
using static GridNode.NodeColorMode;

public class GridNodeTests
{
    [Fact]
    public void PointerEventsAreRaisedUnlessPausedMovingTheCameraOrMultiTouch()
    {
        using Scene scene = new Scene("P.");
        GridNode node = scene[1, 0];
        List<GridNode> raised = new List<GridNode>();
        Events.GridSquarePointerDown.AddListener(raised.Add);
        Events.GridSquarePointerEnter.AddListener(raised.Add);
        Events.GridSquarePointerUp.AddListener(raised.Add);
        void TouchAll()
        {
            node.OnPointerDown(null);
            node.OnPointerEnter(null);
            node.OnPointerUp(null);
        }

        // Only this first round should raise events, with one touch, no pause and a free camera.
        // Each later round breaks one condition, so three entries are expected in all.
        Input.touchCount = 1;
        TouchAll();
        GameManager.Main.GamePaused = true;
        TouchAll();
        GameManager.Main.GamePaused = false;
        CameraControl.isBeingManualControlled = true;
        TouchAll();
        CameraControl.isBeingManualControlled = false;
        Input.touchCount = 2;
        TouchAll();

        Assert.Equal(new[] { node, node, node }, raised);
    }

    [Fact]
    public void ContentsReplaceAnotherPieceButNotAChipAndSetTheColor()
    {
        using Scene scene = new Scene("PA.");
        GridNode node = scene[1, 0];
        GridObject old = node.Contents;
        GridObject piece = scene.Piece('B');
        piece.IconColor = new Color(0, 1, 0);

        // Node (1,0) held A, so A is replaced and destroyed. (0,0) holds the chip, which the test
        // expects to survive C being set there.
        node.Contents = piece;
        scene[0, 0].Contents = scene.Piece('C');

        Assert.True(old == null);
        Assert.True(scene.Grid.Player != null);
        Assert.Same(node, piece.ParentNode);
        Assert.Equal(new Color(0, 1, 0), node.Sprite.color);
        Assert.Equal(ByContentObject, node.ColorMode);
        Assert.Equal(Neutral, scene[2, 0].ColorMode);
        // The highlight is expected to override the content colour with moveIndicatorColor, which
        // is (1, 1, 0) in Scene.
        node.ColorMode = MovementHighlight;
        Assert.Equal(MovementHighlight, node.ColorMode);
        Assert.Equal(new Color(1, 1, 0), node.Sprite.color);
    }

    [Fact]
    public void NeighboursAreTheNodesAroundThatTheGridHolds()
    {
        using Scene scene = new Scene("P..", "...", "...");
        Assert.Equal(9, scene[1, 1].GetSurroundingNodes().Count);
        // A corner finds only the four nodes the grid holds, in the x-major order
        // GetSurroundingPoints yields.
        Assert.Equal(new[] { scene[0, 0], scene[0, 1], scene[1, 0], scene[1, 1] }, scene[0, 0].GetSurroundingNodes());

        // (1,1) touches (0,0) and (2,0) does not; likewise (1,2) touches (2,2) and (0,2) does not.
        scene[0, 0].SetSurroundingColorModes(MovementHighlight);
        scene[2, 2].SetSurroundingNodeColors(Scene.Blue);

        Assert.Equal(MovementHighlight, scene[1, 1].ColorMode);
        Assert.Equal(Neutral, scene[2, 0].ColorMode);
        Assert.Equal(Scene.Blue, scene[1, 2].Sprite.color);
        Assert.Equal(Scene.Neutral, scene[0, 2].Sprite.color);
    }

    [Fact]
    public void StartSetsTheNodeUpAndItWobblesWhileEnabled()
    {
        using Scene scene = new Scene("P.");
        GridNode node = scene[1, 0];
        Assert.Equal(0.75f, node.MainCollider.radius);
        Assert.Same(ResourceManager.Main.gridSquareSprite, node.Sprite.sprite);
        Assert.Equal("Grid", node.Sprite.sortingLayerName);
        Assert.Equal(Vector3.one, node.transform.localScale);
        Assert.True(node.gameObject.isStatic);
        Assert.Equal(Scene.Neutral, node.Sprite.color);

        // Arguments are evaluated left to right, so AnglesBeforeFrames runs 30 frames and returns
        // the old angles before the second argument reads the new ones.
        Assert.NotEqual(AnglesBeforeFrames(node), node.transform.eulerAngles);
        node.enabled = false;
        Assert.Equal(AnglesBeforeFrames(node), node.transform.eulerAngles);
        // Re-enabling with rotations off is expected to leave the node still.
        ResourceManager.Main.doNodeRotations = false;
        node.enabled = true;
        Assert.Equal(AnglesBeforeFrames(node), node.transform.eulerAngles);
    }

    static Vector3 AnglesBeforeFrames(GridNode node)
    {
        Vector3 before = node.transform.eulerAngles;
        for (int i = 0; i < 30; i++)
            MonoBehaviour.RunFrame();
        return before;
    }

    [Fact]
    public void RemoveNodeDestroysThePieceAndTheNode()
    {
        using Scene scene = new Scene("PA");
        GridNode node = scene[1, 0];
        GridObject piece = node.Contents;

        node.RemoveNode();

        Assert.True(piece == null && node == null);
        // (0,0) then finds only itself, so the removed node is also gone from the grid's lookup.
        Assert.Single(scene[0, 0].GetSurroundingNodes());
    }
}
