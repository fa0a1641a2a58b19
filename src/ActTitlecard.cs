/*
 * Coroutine shows the card's object, waits two seconds, then hides it.
 */
using System.Collections;
using UnityEngine;

public class ActTitlecard : MonoBehaviour {
	public IEnumerator TitlecardSequence () {
		gameObject.SetActive(true);
		yield return new WaitForSeconds(2f);
		gameObject.SetActive(false);
	}
}
