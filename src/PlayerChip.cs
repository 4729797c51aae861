/*
 * The player's piece: MovePlayer hands it from node to node along a path, moving it and raising
 * PlayerMoved at each landing.
 */
using UnityEngine;

public class PlayerChip : GridObject
{
    public Vector2Int GridPos
    {
        get
        {
            return ParentNode.GridPos;
        }
    }

    // path[0] is the node the chip stands on
    public void MovePlayer(GridNode[] path)
    {
        for (int i = 1; i < path.Length; i++)
        {
            path[i - 1].Contents = null;
            path[i].Contents = this;
            transform.position = path[i].transform.position;
            Events.PlayerMoved.Invoke(this, path[i]);
        }
    }
}
