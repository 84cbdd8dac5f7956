using UnityEngine;

public class GameStateController : MonoBehaviour {

    public GameObject[] states;

    private GameController controller;

    void Awake()
    {
        controller = FindObjectOfType<GameController>();
    }

    /// <summary>
    /// Hides every state first so only the controller's gameState stays visible.
    /// </summary>
    public void ChangeGameState()
    {
        foreach (GameObject sample in states)
            sample.SetActive(false);
        states[controller.gameState].SetActive(true);
    }
}
