using UnityEngine;

/// <summary>
/// Base for areas that react to the player being nearby.
/// </summary>
public abstract class TriggerArea : MonoBehaviour {
	// Sonic is around here
	public abstract void Contact (PlayerController sonic);
}
