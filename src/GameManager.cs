/*
 * Holds the pause flag; Awake stores this instance in Main, so the latest GameManager to wake is
 * the one reached.
 */
using UnityEngine;

public class GameManager : MonoBehaviour
{
    public static GameManager Main;

    [SerializeField] bool _gamePaused;

    public bool GamePaused
    {
        get
        {
            return _gamePaused;
        }
        set
        {
            _gamePaused = value;
        }
    }

    void Awake()
    {
        Main = this;
    }
}
