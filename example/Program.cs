// The start, doing the engine's part: sets the scene up from a level map, turns typed touches into
// pointer events, steps a frame after each and prints the grid.
// Run: dotnet run --project example -- example/level.txt 3
using System;
using System.IO;
using UnityEngine;

// Each AddComponent runs Awake at once, so the Main statics are set here. The fields below are
// filled before the first RunFrame, which is when Start runs.
GameObject managers = new GameObject("Managers");
ResourceManager resources = managers.AddComponent<ResourceManager>();
resources.gridSquareSprite = new Sprite();
resources.neutralNodeColor = new Color(0.5f, 0.5f, 0.5f);
resources.moveIndicatorColor = new Color(1, 1, 0);
resources.doNodeRotations = true;
// args[1] is the move limit; int.Parse throws if it is missing or not a number.
managers.AddComponent<StatsManager>().MoveCount = int.Parse(args[1]);
managers.AddComponent<GameManager>();
GameGrid grid = new GameObject("Grid").AddComponent<GameGrid>();
grid.gameObject.AddComponent<GridEventManager>();

string[] rows = File.ReadAllLines(args[0]);
// Row y of the file becomes grid row y and character x becomes column x, so node (x, y) sits at
// world (x, y, 0).
for (int y = 0; y < rows.Length; y++)
{
    for (int x = 0; x < rows[y].Length; x++)
    {
        char c = rows[y][x];
        GridObject piece = null;
        // A second 'P' would replace grid.Player with the later chip.
        if (c == 'P')
            piece = grid.Player = new GameObject("P").AddComponent<PlayerChip>();
        else if (c != '.' && c != ' ')
        {
            piece = new GameObject(c.ToString()).AddComponent<GridObject>();
            // The colour comes from the character code: 'A' (65) gives (2/3, 0, 2/7).
            piece.IconColor = new Color(c % 3 / 3f, c % 5 / 5f, c % 7 / 7f);
        }
        // '.' makes an empty node and ' ' makes no node at all.
        if (c != ' ')
            grid.CreateNode(new Vector2Int(x, y), piece);
    }
}
MonoBehaviour.RunFrame();
PrintGrid();

string line;
while ((line = Console.ReadLine()) != null)
{
    string[] words = line.Split(' ');
    GridNode node = null;
    // Commands take the form "verb x y". With any other word count, or with no node at (x, y),
    // node stays null and the pointer call is skipped.
    if (words.Length == 3)
        grid.Nodes.TryGetValue(new Vector2Int(int.Parse(words[1]), int.Parse(words[2])), out node);
    Console.WriteLine("> " + line);
    if (words[0] == "pause")
        GameManager.Main.GamePaused = !GameManager.Main.GamePaused;
    if (words[0] == "down")
    {
        // The count rises before the press and falls after the release, so the handlers see the
        // touch as held.
        Input.touchCount++;
        node?.OnPointerDown(null);
    }
    if (words[0] == "enter")
        node?.OnPointerEnter(null);
    if (words[0] == "up")
    {
        node?.OnPointerUp(null);
        Input.touchCount--;
    }
    // A frame follows every line, known or not, so Start and coroutines advance.
    MonoBehaviour.RunFrame();
    PrintGrid();
}

void PrintGrid()
{
    for (int y = 0; y < rows.Length; y++)
    {
        string text = "";
        for (int x = 0; x < rows[y].Length; x++)
        {
            // Only cells inside the file's rows are printed. '+' marks a highlighted cell;
            // otherwise the cell shows the piece's name (its letter) or '.'.
            if (!grid.Nodes.TryGetValue(new Vector2Int(x, y), out GridNode node))
                text += " ";
            else if (node.ColorMode == GridNode.NodeColorMode.MovementHighlight)
                text += "+";
            else
                text += node.Contents != null ? node.Contents.name : ".";
        }
        Console.WriteLine(text);
    }
}
