/*
 * A piece on the grid: a colour, the node holding it, and Remove, which destroys the piece's whole
 * GameObject.
 */
using UnityEngine;

public class GridObject : MonoBehaviour
{
    [SerializeField] Color _iconColor;
    [SerializeField] GridNode _parentNode;

    public Color IconColor
    {
        get
        {
            return _iconColor;
        }
        set
        {
            _iconColor = value;
        }
    }

    public GridNode ParentNode
    {
        get
        {
            return _parentNode;
        }
        set
        {
            _parentNode = value;
        }
    }

    public void Remove()
    {
        Destroy(gameObject);
    }
}
