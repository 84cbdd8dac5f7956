/*
 * Scene UI handlers. Awake looks up the transition animators and the music source by object name.
 * Button callbacks then load scenes, set each animator's "Transition" flag, and toggle music
 * together with the shared SoundManager.musicPlay flag.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonController : MonoBehaviour
{


    public int defPreLoadState;

    public Animator TransitionDown;
    public Animator TransitionUp;

    public GameObject Audio;

    public void OpenAdress()
    {
        Application.OpenURL("http://games-publisher.example");
    }

    public void LoadLevel(string sceneName)
    {
        Application.LoadLevel(sceneName);
    }


    void Awake()
    {
        // Each animator is replaced only when an object with that name exists; otherwise the
        // inspector value stays.
        if (GameObject.Find("TransitionDown") != null)
        {
            TransitionDown = GameObject.Find("TransitionDown").GetComponent<Animator>();
        }
        if (GameObject.Find("TransitionUp") != null)
        {
            TransitionUp = GameObject.Find("TransitionUp").GetComponent<Animator>();
        }

        // Unlike the animators, this assignment always runs, and Audio becomes null when no object
        // has that name.
        Audio = GameObject.Find("Audio Source");

    }

    public void TransitionDownProperty(bool value)
    {
        TransitionDown.SetBool("Transition", value);
    }

    public void TransitionUpProperty(bool value)
    {
        TransitionUp.SetBool("Transition", value);
    }

    public void OnMusic()
    {
        if (Audio != null)
        {
            // The static flag, not the AudioSource's own state, decides the toggle, so both are
            // flipped together.
            if (SoundManager.musicPlay)
            {
                Audio.GetComponent<AudioSource>().Pause();
                SoundManager.musicPlay = false;
            }
            else
            {
                Audio.GetComponent<AudioSource>().Play();
                SoundManager.musicPlay = true;
            }
        }
    }


}
