/*
 * Static values that are kept across scene loads; enviormentNo starts at 1.
 */
using UnityEngine;

public static class GameConstants
{
    public static bool animalPicked;
    public static float rotation;
    public static bool soomlaInit;
    public static int enviormentNo = 1;
}
