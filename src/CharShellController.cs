/*
 * Shows or hides entries of activeThis by index, sets the "Use" flag on the water Animator, and
 * shows the towel and its arrow while marking it pickable.
 */
using UnityEngine;

public class CharShellController : MonoBehaviour {
	public bool towelCanPick;
	public GameObject towelArrow;
	public GameObject towel;

	public GameObject[] activeThis;
	private Animator waterAnim;
	void Awake () {
		// Entry 2 must carry an Animator, because DeactiveWater uses this cached one.
		waterAnim = activeThis [2].GetComponent<Animator> ();
	}

	public void ActiveThisObj (int i) {

			activeThis [i].SetActive (true);
	}
	
	public void DeactiveWater () {
			waterAnim.SetBool ("Use",true);
	}
	public void DeActiveThisObj (int i) {
			activeThis [i].SetActive (false);
	}

	public void ActiveTowel(){
		towelCanPick = true;
		towelArrow.SetActive (true);
		towel.SetActive (true);
	}
}
