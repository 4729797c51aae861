/*
 * Holds the move limit, which the tests treat as the longest path the chip may walk; Awake stores
 * the instance in Main.
 */
using UnityEngine;

public class StatsManager : MonoBehaviour
{
    public static StatsManager Main;

    [SerializeField] int _moveCount;

    public int MoveCount
    {
        get
        {
            return _moveCount;
        }
        set
        {
            _moveCount = value;
        }
    }

    void Awake()
    {
        Main = this;
    }
}
