/*
 * Adds each fixed step's time to the clock while ticking is set.
 */
using UnityEngine;

public class GameHUD : MonoBehaviour {
	public bool ticking = true;
	public float time;

	void FixedUpdate () {
		if (ticking) {
			time += Time.fixedDeltaTime;
		}
	}
}
