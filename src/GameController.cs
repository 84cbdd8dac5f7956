/*
 * Holds the index of the shown state and the object that shows it.
 */
using UnityEngine;

public class GameController : MonoBehaviour {

    public int gameState;

    public GameStateController gameStateCont;
}
