/*
 * Turns on every object listed in refButtons, in array order.
 */
using UnityEngine;

public class RefDirect : MonoBehaviour {

	public GameObject[] refButtons;

	public void TryShowRefButtons () {
		foreach (GameObject sample in refButtons)
			sample.SetActive (true);
	}
}
