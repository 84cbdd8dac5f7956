/*
 * Drives a dress-up screen from button callbacks: one board shown at a time, one item per slot
 * group across six groups, a reset that hides every item, and a final step that swaps two sets of
 * objects. Start looks up an object named "Ref" once, and FinalScene uses its RefDirect only if it
 * was found.
 */
using UnityEngine;

public class DressUpButtons : MonoBehaviour {

	public GameObject[] boardIndex;

	public GameObject[] item0;
	public GameObject[] item1; 
	public GameObject[] item2; 
	public GameObject[] item3; 
	public GameObject[] item4; 
	public GameObject[] item5; 

	public GameObject[] ObjectToActive;
	public GameObject[] ObjectToDeActive;

	RefDirect refDir;

	void Start () {
		GameObject getRef = GameObject.Find ("Ref");
		if (getRef)
			refDir = getRef.GetComponent<RefDirect> ();
	}

	public void BoardChoice (int index) {
		foreach (GameObject sample in boardIndex)
			sample.SetActive (false);
		// Hiding every board first leaves just this one active; an out-of-range index throws after
		// all are already hidden.
		boardIndex [index].SetActive (true);
					
	}

	public void ResetBtn () {
		foreach (GameObject sample in item0)
			sample.SetActive (false);
		foreach (GameObject sample in item1)
			sample.SetActive (false);
		foreach (GameObject sample in item2)
			sample.SetActive (false);
		foreach (GameObject sample in item3)
			sample.SetActive (false);
		foreach (GameObject sample in item4)
			sample.SetActive (false);
		foreach (GameObject sample in item5)
			sample.SetActive (false);
	}

	public void FinalScene () {
		foreach (GameObject sample in ObjectToActive) {
			sample.SetActive (true);
		}
		// Deactivation runs second, so an object listed in both arrays ends up hidden.
		foreach (GameObject sample in ObjectToDeActive) {
			sample.SetActive (false);
		}
		if (refDir)
			refDir.TryShowRefButtons ();
	}

	/// <summary>
	/// strPars is "group;item", e.g. "2;3" hides all of item2 and then shows item2[3]; a group
	/// outside 0 to 5 changes nothing, and a missing part or non-number throws.
	/// </summary>
	public void ItemChoice (string strPars) {
		string[] parts = strPars.Split (';');
		int i = int.Parse (parts [0]);
		int j = int.Parse (parts [1]);

		if (i == 0) {
			foreach (GameObject sample in item0) {
				sample.SetActive (false);
			}
			item0 [j].SetActive (true);
		} else if (i == 1) {
			foreach (GameObject sample in item1) {
				sample.SetActive (false);
			}
			item1 [j].SetActive (true);
		} else if (i == 2) {
			foreach (GameObject sample in item2) {
				sample.SetActive (false);
			}
			item2 [j].SetActive (true);
		} else if (i == 3) {
			foreach (GameObject sample in item3) {
				sample.SetActive (false);
			}
			item3 [j].SetActive (true);
		} else if (i == 4) {
			foreach (GameObject sample in item4) {
				sample.SetActive (false);
			}
			item4 [j].SetActive (true);
		} else if (i == 5) {
			foreach (GameObject sample in item5) {
				sample.SetActive (false);
			}
			item5 [j].SetActive (true);
		}
	}

}
