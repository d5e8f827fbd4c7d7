/*
 * Static fields that components and scenes read and write directly, such as the chosen mode,
 * level, lives and police counts. Because they are static, their values survive scene loads.
 */
using UnityEngine;
using UnityEngine.UI;

public static class GameConstant 
{
    public enum Modes
    {
        Story,
        Rescue
    }
    public static bool isTruckButtonClicked;
    public static int totalPoliceMen;
    public static int policeCountOnPoint;
    public static bool isLiveButtonClicked;
    public static bool isTimeButtonClicked;
    public static string sceneToLoad ="GamePlayForest";
    public static int currentLevel =2;
    public static int currentPlayer = 2;
    public static Modes currenMode;
    public static int Lives = 3;
    public static float remaningFuel;
    public static bool IsSurpriseLevel;
}
