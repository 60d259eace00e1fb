/*
 * A static scene name that outlives scene loads; the how-to-play button sets it.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour
{
    public static string levelToLoad;
}
