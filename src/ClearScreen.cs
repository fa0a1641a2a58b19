/*
 * Coroutine marks the screen initiated and shows it, finishing at once.
 */
using System.Collections;
using UnityEngine;

public class ClearScreen : MonoBehaviour {
	public bool initiated;

	public IEnumerator ClearScreenSequence () {
		initiated = true;
		gameObject.SetActive(true);
		yield break;
	}
}
