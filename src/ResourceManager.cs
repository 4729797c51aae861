/*
 * Shared node sprite, colours and rotation switch, reached through Main, which Awake sets.
 */
using UnityEngine;

public class ResourceManager : MonoBehaviour
{
    public static ResourceManager Main;

    public Sprite gridSquareSprite;
    public Color neutralNodeColor;
    public Color moveIndicatorColor;
    public bool doNodeRotations;

    void Awake()
    {
        Main = this;
    }
}
