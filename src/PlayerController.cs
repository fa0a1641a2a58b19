/*
 * Holds the player's won and grounded flags and has no behaviour.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour {
	public bool won;
	public bool grounded;
}
