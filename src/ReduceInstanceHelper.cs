/*
 * reduceOnPlay clears DataHelper.ins; reduceOnMenu clears ins on TopController, UIController and
 * MapController.
 */
using UnityEngine;

public class ReduceInstanceHelper : MonoBehaviour {

	public void reduceOnPlay(){
		if (DataHelper.ins != null) {
			DataHelper.ins = null;
		}
	}

	public void reduceOnMenu ()
	{
		if (TopController.ins != null) {
			TopController.ins = null;
		}
		if (UIController.ins != null) {
			UIController.ins = null;
		}
		if (MapController.ins != null) {
			MapController.ins = null;
		}
	}
}
