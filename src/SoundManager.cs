using UnityEngine;

public class SoundManager : MonoBehaviour
{
    /// <summary>
    /// True while the music plays; it plays when the game opens.
    /// </summary>
    public static bool musicPlay = true;
}
