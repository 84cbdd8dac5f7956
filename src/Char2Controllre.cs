using UnityEngine;

public class Char2Controllre : MonoBehaviour {

    public GameObject itemBook;
    public GameObject itemToy;

    public GameObject itemBookArrow;
    public GameObject itemToyArrow;
    public GameObject itemPaperArrow;

    private GameController controller;

    /// <summary>
    /// nextState needs a GameController in the scene.
    /// </summary>
    void Awake()
    {
        controller = FindObjectOfType<GameController>();
    }

    /// <summary>
    /// Accepted keys are "book", "toy", "toyArrow", "bookArrow" and "paperArrow". Any other string
    /// is ignored. Paper has only an arrow, not an item.
    /// </summary>
    public void SetDeactive(string a)
    {
        if (a == "book")
        {
            itemBook.SetActive(false);
        }
        else if (a == "toy")
        {
            itemToy.SetActive(false);
        }
        else if (a == "toyArrow")
        {
            itemToyArrow.SetActive(false);
        }
        else if (a == "bookArrow")
        {
            itemBookArrow.SetActive(false);
        }
        else if (a == "paperArrow")
        {
            itemPaperArrow.SetActive(false);
        }
    }


    public void SetActive(string a)
    {
        if (a == "book")
        {
            itemBook.SetActive(true);
        }
        else if (a == "paperArrow")
        {
            itemPaperArrow.SetActive(true);
        }
        else if (a == "toy")
        {
            itemToy.SetActive(true);
        }
        else if (a == "toyArrow")
        {
            itemToyArrow.SetActive(true);
        }
        else if (a == "bookArrow")
        {
            itemBookArrow.SetActive(true);
        }
    }

    /// <summary>
    /// gameState already holds 3 when ChangeGameState is called.
    /// </summary>
    public void nextState()
    {
        controller.gameState = 3;
        controller.gameStateCont.ChangeGameState();
    }
}
