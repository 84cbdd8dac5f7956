using UnityEngine;

public class AudioForAnim : MonoBehaviour
{

	public GameObject[] AudioClip;

    /// <summary>
    /// Plays the AudioSource on entry index only while SoundManager.musicPlay is true.
    /// </summary>
    public void PlaySound (int index)
    {
        if (SoundManager.musicPlay)
        {
            AudioClip [index].GetComponent<AudioSource>().Play();
        }
    }

}
