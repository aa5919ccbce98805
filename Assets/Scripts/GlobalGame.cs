/*
 * Holds two static settings shared by every instance, initialized once by the static constructor.
 */
using UnityEngine;


public class GlobalGame : MonoBehaviour
{
    public static string Language;
    public static string LoadingLevel;
    static GlobalGame()
    {
        Language = "English";
        LoadingLevel = "LevelMenu";
    }
}
