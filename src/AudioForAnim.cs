using UnityEngine;

public class AudioForAnim : MonoBehaviour
{

	public GameObject[] AudioClip;

    /// <summary>
    /// Plays the AudioSource on entry a only while SoundManager.musicPlay is true.
    /// </summary>
    public void PlaySound (int a)
    {
        if (SoundManager.musicPlay)
        {
            AudioClip [a].GetComponent<AudioSource>().Play();
        }
    }

}
