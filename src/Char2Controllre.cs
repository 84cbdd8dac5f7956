/*
 * Shows and hides a character's book, toy and arrow objects by string key, and moves the shared
 * GameController to state 3. The controller is found once in Awake, so nextState needs a
 * GameController present when this object's Awake runs.
 */
using UnityEngine;

public class Char2Controllre : MonoBehaviour {

    public GameObject itemBook;
    public GameObject itemToy;

    public GameObject itemBookArrow;
    public GameObject itemToyArrow;
    public GameObject itemPaperArrow;

    private GameController controller;

    void Awake()
    {
        controller = FindObjectOfType<GameController>();
    }

    public void SetDeactive(string key)
    {
        // Keys are matched exactly and case-sensitively, and any other key, including null,
        // changes nothing. Paper has only an arrow key, with no plain item key.
        if (key == "book")
        {
            itemBook.SetActive(false);
        }
        else if (key == "toy")
        {
            itemToy.SetActive(false);
        }
        else if (key == "toyArrow")
        {
            itemToyArrow.SetActive(false);
        }
        else if (key == "bookArrow")
        {
            itemBookArrow.SetActive(false);
        }
        else if (key == "paperArrow")
        {
            itemPaperArrow.SetActive(false);
        }
    }


    public void SetActive(string key)
    {
        if (key == "book")
        {
            itemBook.SetActive(true);
        }
        else if (key == "paperArrow")
        {
            itemPaperArrow.SetActive(true);
        }
        else if (key == "toy")
        {
            itemToy.SetActive(true);
        }
        else if (key == "toyArrow")
        {
            itemToyArrow.SetActive(true);
        }
        else if (key == "bookArrow")
        {
            itemBookArrow.SetActive(true);
        }
    }

    public void nextState()
    {
        // gameState is set before ChangeGameState is called, so the change runs with the new value
        // already in place.
        controller.gameState = 3;
        controller.gameStateCont.ChangeGameState();
    }
}
