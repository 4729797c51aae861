/*
 * Keeps the player chip and the nodes by grid position; CreateNode makes a node, links it to this
 * grid, places it at (x, y, 0) and gives it its contents.
 */
using System.Collections.Generic;
using UnityEngine;

public class GameGrid : MonoBehaviour
{
    [SerializeField] PlayerChip _player;

    public PlayerChip Player
    {
        get
        {
            return _player;
        }
        set
        {
            _player = value;
        }
    }

    public Dictionary<Vector2Int, GridNode> Nodes { get; } = new Dictionary<Vector2Int, GridNode>();

    public GridNode CreateNode(Vector2Int gridPos, GridObject contents)
    {
        GridNode node = new GameObject("Node").AddComponent<GridNode>();
        node.ParentGrid = this;
        node.GridPos = gridPos;
        node.transform.position = new Vector3(gridPos.x, gridPos.y, 0);
        node.Contents = contents;
        // A repeated position replaces the entry, and the older node stays in the scene.
        Nodes[gridPos] = node;
        return node;
    }
}
