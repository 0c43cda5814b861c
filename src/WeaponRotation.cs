using UnityEngine;

public class WeaponRotation : MonoBehaviour {

    [SerializeField]
    private Transform pivot;

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        // Turns by 0.5 degrees per frame, so speed follows frame rate: 60 fps gives 30 degrees a
        // second, one full turn in 12 seconds.
        transform.RotateAround(pivot.position, Vector3.up, 0.5f);
    }
}
