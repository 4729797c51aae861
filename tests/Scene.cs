using UnityEngine;
using Xunit;

// The game's events and Input are static
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// A scene set up as the start sets it up, from rows of '.' (empty node), 'P' (the chip), another
// letter (a blue piece) or ' ' (no node)
public sealed class Scene : System.IDisposable
{
    public static readonly Color Neutral = new Color(0.5f, 0.5f, 0.5f);
    public static readonly Color Blue = new Color(0, 0, 1);

    public Scene(params string[] rows)
    {
        Input.touchCount = 0;
        GameObject managers = new GameObject("Managers");
        ResourceManager resources = managers.AddComponent<ResourceManager>();
        resources.gridSquareSprite = new Sprite();
        resources.neutralNodeColor = Neutral;
        resources.moveIndicatorColor = new Color(1, 1, 0);
        resources.doNodeRotations = true;
        managers.AddComponent<StatsManager>().MoveCount = 3;
        managers.AddComponent<GameManager>();
        Grid = new GameObject("Grid").AddComponent<GameGrid>();
        Grid.gameObject.AddComponent<GridEventManager>();
        for (int y = 0; y < rows.Length; y++)
            for (int x = 0; x < rows[y].Length; x++)
                if (rows[y][x] != ' ')
                    Grid.CreateNode(new Vector2Int(x, y), rows[y][x] == '.' ? null : Piece(rows[y][x]));
        MonoBehaviour.RunFrame();
    }

    public GameGrid Grid { get; }

    public GridNode this[int x, int y] => Grid.Nodes[new Vector2Int(x, y)];

    public GridObject Piece(char letter)
    {
        GridObject piece = letter == 'P' ? Grid.Player = new GameObject("P").AddComponent<PlayerChip>() : new GameObject("piece").AddComponent<GridObject>();
        piece.IconColor = Blue;
        return piece;
    }

    // Touches as the start sends them, each followed by a frame
    public void Down(int x, int y)
    {
        Input.touchCount++;
        this[x, y].OnPointerDown(null);
        MonoBehaviour.RunFrame();
    }

    public void Enter(int x, int y)
    {
        this[x, y].OnPointerEnter(null);
        MonoBehaviour.RunFrame();
    }

    public void Up(int x, int y)
    {
        this[x, y].OnPointerUp(null);
        Input.touchCount--;
        MonoBehaviour.RunFrame();
    }

    public void Dispose()
    {
        Object.Destroy(Grid.gameObject);
    }
}
