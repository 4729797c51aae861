/*
 * Turns a press-and-drag across grid nodes into a player move path. Pressing the player's own node
 * starts a coroutine that takes pointer-enter events, grows or trims a node list each frame,
 * mirrors it in a line renderer and highlights the squares around the end of the path. The shared
 * playerMoveMode flag ends the loop on pointer-up or when no touches remain, and the path, start
 * node included, then goes to the player's MovePlayer.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;

public class GridEventManager : MonoBehaviour
{
    [SerializeField] GameGrid _parentGrid;
    
    [SerializeField] bool playerMoveMode;
    
    /// <summary>
    /// Falls back to GetComponent when the serialized reference is unset, so it works even if read
    /// before Start.
    /// </summary>
    public GameGrid ParentGrid
    {
        get
        {
            if (_parentGrid == null)
                _parentGrid = GetComponent<GameGrid>();
            return _parentGrid;
        }
    }
    
    void Start()
    {
        _parentGrid = GetComponent<GameGrid>();
        
        SubscribeEvents();
    }
    
    void SubscribeEvents()
    {
        // Pressing on the player's node starts drawing a movement path
        Events.GridSquarePointerDown.AddListener(node =>
        {
            HandlePlayerMovement(node);
        });
        
        // Only clears the flag; the running coroutine sees it on its next frame and does the
        // cleanup.
        Events.GridSquarePointerUp.AddListener(node =>
        {
            playerMoveMode = false;
        });
    }
    
    void HandlePlayerMovement(GridNode node)
    {
        // Drags that begin anywhere other than the player's square are ignored.
        if (ParentGrid.Player.GridPos == node.GridPos)
        {
            StartCoroutine(PlayerMovementLoop(node));
        }
    }
    
    IEnumerator PlayerMovementLoop(GridNode startingNode)
    {
        playerMoveMode = true;
        
        LineRenderer indicatorLine = UIManager.CreateMoveIndicator(startingNode.transform.position);
        List<GridNode> moveNodes = new List<GridNode>{ startingNode };
        GridNode lastNode = startingNode;
        GridNode newNode = null;
        
        lastNode.SetSurroundingColorModes(GridNode.NodeColorMode.MovementHighlight);
        
        // Only records the latest entered node; the loop consumes it once per frame, so if several
        // enter events arrive in one frame only the last is handled.
        UnityAction<GridNode> enterListener = node =>
        {
            newNode = node;
        };
        Events.GridSquarePointerEnter.AddListener(enterListener);
        
        int movesMade = 0;
        
        while (playerMoveMode)
        {
            if (newNode != null)
            {
                if (!moveNodes.Contains(newNode))
                {
                    // A step is taken only while moves remain, if it isn't the start, and if it is
                    // one square from the current path end.
                    if (StatsManager.Main.MoveCount - movesMade > 0 && newNode != startingNode && lastNode.GridPos.GridDistanceTo(newNode.GridPos) == 1)
                    {
                        lastNode.SetSurroundingColorModes(GridNode.NodeColorMode.ByContentObject);
                        newNode.SetSurroundingColorModes(GridNode.NodeColorMode.MovementHighlight);
                        
                        moveNodes.Add(newNode);
                        movesMade++;
                        indicatorLine.positionCount++;
                        indicatorLine.SetPosition(indicatorLine.positionCount - 1, newNode.transform.position);
                        lastNode = newNode;    
                    }
                }
                else
                {
                    lastNode.SetSurroundingColorModes(GridNode.NodeColorMode.ByContentObject);
                    // Re-entering a node on the path trims back to it: with path [S, A, B, C] and
                    // A entered, index is 2, so C and B are removed, movesMade drops by 2 and the
                    // line loses two points.
                    int index = moveNodes.IndexOf(newNode) + 1;
                    
                    for (int c = moveNodes.Count - 1; c >= index; c--)
                    {
                        indicatorLine.positionCount--;
                        movesMade--;
                        moveNodes.RemoveAt(c);
                    }
                    
                    // index - 1 is the re-entered node, now the end of the path.
                    lastNode = moveNodes[index - 1];
                    
                    newNode.SetSurroundingColorModes(GridNode.NodeColorMode.MovementHighlight);
                }
                
                newNode = null;
            }
            
            // With no touches left the drag counts as finished even without a pointer-up event.
            if (Input.touchCount == 0)
                playerMoveMode = false;
            
            yield return null;
        }

    
        lastNode.SetSurroundingColorModes(GridNode.NodeColorMode.ByContentObject);
        
        Events.GridSquarePointerEnter.RemoveListener(enterListener);
        
        Destroy(indicatorLine.gameObject);

        // moveNodes always starts with the starting node, so a drag with no accepted steps passes
        // a one-element array.
        ParentGrid.Player.MovePlayer(moveNodes.ToArray());

        yield break;
    }
}
