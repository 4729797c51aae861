/*
 * Represents one grid square: it holds its position, parent grid and contents, colours its sprite
 * by a NodeColorMode, and forwards pointer presses, releases and entries as global grid events.
 * Neighbour lookups go through the parent grid's Nodes dictionary keyed by position, so positions
 * without a node are skipped. On Start the node subscribes to PlayerMoved and sets up its
 * collider, sprite and colour, and while enabled it may run an idle rotation coroutine.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
      
public class GridNode : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IPointerEnterHandler
{
    public enum NodeColorMode
    {
        Neutral, ByContentObject, MovementHighlight
    }
    
    [SerializeField] CircleCollider2D _mainCollider;
    
    [SerializeField] SpriteRenderer _sprite;
    [SerializeField] NodeColorMode _colorMode;
    
    [SerializeField] GameGrid _parentGrid;
    [SerializeField] Vector2Int _gridPos;

    [SerializeField] GridObject _contents;

    /// <summary>
    /// Kept in a field so OnDestroy can remove exactly the lambda that was added.
    /// </summary>
    UnityAction<PlayerChip, GridNode> _playerMovedListener;
    
    public CircleCollider2D MainCollider
    {
        get
        {
            // Creates a collider of radius 0.75 when none is assigned, so pointer events have
            // something to hit.
            if (_mainCollider == null)
            {   
                _mainCollider = gameObject.AddComponent<CircleCollider2D>();
                _mainCollider.radius = 0.75f;
            }
            return _mainCollider;
        }
    }
    
    public SpriteRenderer Sprite
    {
        get
        {
            // Adds a renderer with the shared grid square sprite when none is assigned.
            if (_sprite == null)
            {
                _sprite = gameObject.AddComponent<SpriteRenderer>();
                _sprite.sprite = ResourceManager.Main.gridSquareSprite;
            }
            return _sprite;
        }
    }
    
    public NodeColorMode ColorMode
    {
        get
        {
            return _colorMode;
        }
        set
        {
            _colorMode = value;
            switch (value)
            {
                case NodeColorMode.Neutral:
                    Sprite.color = ResourceManager.Main.neutralNodeColor;
                    break;
                // With no contents this re-enters the setter with Neutral, so the stored mode ends
                // up Neutral rather than ByContentObject.
                case NodeColorMode.ByContentObject:
                    if (Contents != null)
                        Sprite.color = Contents.IconColor;
                    else
                        ColorMode = NodeColorMode.Neutral;
                    break;
                case NodeColorMode.MovementHighlight:
                    Sprite.color = ResourceManager.Main.moveIndicatorColor;
                    break;
            }
        }
    }

    public GameGrid ParentGrid
    {
        get 
        { 
            return _parentGrid;
        }
        set
        {
            // Null is ignored and the old grid kept; a real grid also becomes the transform
            // parent.
            if (value != null)
            {
                _parentGrid = value; 
                transform.SetParent(_parentGrid.transform);
            }
        }
    }
    
    public Vector2Int GridPos
    {
        get
        {   
            return _gridPos;
        }
        set
        {
            _gridPos = value;
        }
    }

    public GridObject Contents
    {
        get 
        { 
            return _contents;
        }
        set
        {
            // If the new piece doesn't match the old piece then the old piece needs to be removed
            // Player pieces are interchangeable
            if (_contents != null && _contents != value && !(_contents is PlayerChip))
            {
                // The replaced object's GameObject is destroyed; a player chip is only unlinked,
                // and assigning the same object again destroys nothing.
                Destroy(_contents.gameObject);
                ColorMode = NodeColorMode.ByContentObject;
            }
            
            _contents = value;
            // Gives the new object a back-reference to this node.
            if (_contents != null)
                _contents.ParentNode = this;
            
            ColorMode = NodeColorMode.ByContentObject;
        }
    }

    public List<GridNode> GetSurroundingNodes()
    {
        List<GridNode> surroundingNodes = new List<GridNode>();
        
        // Positions with no entry in the parent grid's Nodes, such as past an edge or where a node
        // was removed, are skipped.
        foreach (var p in GridPos.GetSurroundingPoints())
        {
            if (ParentGrid.Nodes.ContainsKey(p))
            {
                surroundingNodes.Add(ParentGrid.Nodes[p]);
            }
        }
        
        return surroundingNodes;
    }
    
    public void SetSurroundingColorModes(NodeColorMode mode)
    {
        List<Vector2Int> positions = GridPos.GetSurroundingPoints();
        
        foreach (var p in positions)
        {
            if (ParentGrid.Nodes.ContainsKey(p))
            {
                ParentGrid.Nodes[p].ColorMode = mode;
            }
        }
    }
    
    /// <summary>
    /// Sets a raw colour on neighbours without changing their stored ColorMode.
    /// </summary>
    public void SetSurroundingNodeColors(Color newColor)
    {
        List<Vector2Int> positions = GridPos.GetSurroundingPoints();
        
        foreach (var p in positions)
        {
            if (ParentGrid.Nodes.ContainsKey(p))
            {
                ParentGrid.Nodes[p].Sprite.color = newColor;
            }
        }
    }
    
    // Player movement on individual node
    public void OnPointerDown(PointerEventData e)
    {
        // Events are dropped while paused, while the camera is under manual control, or with two
        // or more touches, so a multi-finger gesture doesn't start or alter a move path.
        if (!GameManager.Main.GamePaused && !CameraControl.isBeingManualControlled && Input.touchCount < 2)
            Events.GridSquarePointerDown.Invoke(this);
    }
    
    public void OnPointerUp(PointerEventData e)
    {
        if (!GameManager.Main.GamePaused && !CameraControl.isBeingManualControlled && Input.touchCount < 2)
            Events.GridSquarePointerUp.Invoke(this);
    }
    
    public void OnPointerEnter(PointerEventData e)
    {
        if (!GameManager.Main.GamePaused && !CameraControl.isBeingManualControlled && Input.touchCount < 2)
            Events.GridSquarePointerEnter.Invoke(this);
    }

    void Start()
    {
        SubscribeEvents();
        
        InitializeNode();
    }
    
    void OnEnable()
    {
        // Idle wobble
        if (ResourceManager.Main.doNodeRotations)
            StartCoroutine(RotationRoutine());        
    }
    
    void OnDisable()
    {
        // Stops the rotation routine; OnEnable starts a fresh one on re-enable.
        StopAllCoroutines();
    }

    void OnDestroy()
    {
        Events.PlayerMoved.RemoveListener(_playerMovedListener);
    }

    void SubscribeEvents()
    {
        // Whenever a player lands on a node, refresh its color from its contents
        Events.PlayerMoved.AddListener(_playerMovedListener = (player, node) =>
        {
            HandlePlayerMovement(node);
        });
    }
    
    void HandlePlayerMovement(GridNode node)
    {
        // Every node receives every PlayerMoved event; only the landed-on node with contents
        // recolours.
        if (this == node && Contents != null)
            ColorMode = NodeColorMode.ByContentObject;
    }
    
    void InitializeNode()
    {
        transform.localScale = Vector3.one;
        gameObject.isStatic = true;

        _mainCollider = MainCollider;
        _sprite = Sprite;
        Sprite.sortingLayerName = "Grid";

        // Assigning the field back to itself runs the Contents setter for serialized contents,
        // linking them to this node and colouring it; nothing is destroyed because the value is
        // unchanged.
        Contents = _contents;
        
        ColorMode = NodeColorMode.ByContentObject;
    }
    
    public void RemoveNode()
    {
        // Contents go first; removing the position from Nodes then makes neighbour lookups skip it
        // before the GameObject is destroyed.
        if (Contents != null)
            Contents.Remove();
        ParentGrid.Nodes.Remove(GridPos);
        Destroy(gameObject);
    }
    
    // Idle wobble
    IEnumerator RotationRoutine()
    {
        // Starts from a random tilt of up to 60 degrees either way.
        transform.Rotate(0, 0, UnityEngine.Random.Range(-60f, 60f));
        
        while (enabled)
        {
            float rotationRemaining = UnityEngine.Random.Range(-60f, 60f);
            // The rate is scaled by the deltaTime of the frame the swing starts on, once per swing
            // rather than per frame.
            float rotationRate = UnityEngine.Random.Range(.3f, .15f) * Time.deltaTime;
            
            while (Mathf.Abs(rotationRemaining) > 5f)
            {                
                // Each frame turns against the sign of rotationRemaining by a fixed fraction of
                // it, so the remainder shrinks geometrically: with 40 left and rate 0.01, 0.4
                // degrees are turned and 39.6 remain, until 5 or less is left.
                float amountRotated = rotationRate * -rotationRemaining;
                transform.Rotate(0, 0, amountRotated);
                rotationRemaining += amountRotated;
                yield return null;
            }
            
            yield return null;
        }
        yield break;
    }
}
