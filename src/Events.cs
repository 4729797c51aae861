/*
 * Static events shared across the game; PlayerMoved fires once for each step in
 * PlayerChip.MovePlayer.
 */
using UnityEngine.Events;

public static class Events
{
    public static readonly UnityEvent<GridNode> GridSquarePointerDown = new();
    public static readonly UnityEvent<GridNode> GridSquarePointerUp = new();
    public static readonly UnityEvent<GridNode> GridSquarePointerEnter = new();
    public static readonly UnityEvent<PlayerChip, GridNode> PlayerMoved = new();
}
