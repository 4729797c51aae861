/*
 * Walks the chip from (0,0) over A to (2,0), then checks one PlayerMoved per landing, that A is
 * destroyed, where the chip ends, and that the node it left turns neutral.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class PlayerChipTests
{
    [Fact]
    public void MovePlayerStepsAlongThePathTakingThePiecesItLandsOn()
    {
        using Scene scene = new Scene("PA.");
        PlayerChip chip = scene.Grid.Player;
        GridObject piece = scene[1, 0].Contents;
        List<GridNode> landed = new List<GridNode>();
        Events.PlayerMoved.AddListener((player, node) => landed.Add(node));

        // path[0] is the start, so two events are raised, not three.
        chip.MovePlayer(new[] { scene[0, 0], scene[1, 0], scene[2, 0] });

        Assert.Equal(new[] { scene[1, 0], scene[2, 0] }, landed);
        Assert.True(piece == null);
        Assert.Null(scene[1, 0].Contents);
        Assert.Same(chip, scene[2, 0].Contents);
        Assert.Equal(new Vector3(2, 0, 0), chip.transform.position);
        Assert.Equal(Scene.Neutral, scene[0, 0].Sprite.color);
    }
}
