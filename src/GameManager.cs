/*
 * Holds three static counters that every scene shares; SceneTest zeroes them before each test.
 */
using UnityEngine;

public class GameManager : MonoBehaviour
{
    public static int Can;
    public static int Coin;
    public static int ToplananCoin;
}
