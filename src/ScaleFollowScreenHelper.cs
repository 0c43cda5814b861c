using UnityEngine;

public class ScaleFollowScreenHelper : MonoBehaviour {

	[SerializeField]
	private float baseWidth;
	[SerializeField]
	private float baseHeight;
	[SerializeField]
	private float baseScale;
	[SerializeField]
	private float baseZ;

	void OnEnable () {
		Debug.Log (transform.position.y);
		float widthScreen = (float)Screen.width;
		float heightScreen = (float)Screen.height;

		// Only z is set, to baseZ scaled: height 1440 over baseHeight 720 doubles it, and each
		// OnEnable gives the same z.
		float scale = heightScreen / baseHeight;

		transform.position = new Vector3 (transform.position.x, transform.position.y, baseZ*scale);;

		Debug.Log ("aaaaa");

	}
}
