using UnityEngine;

/// <summary>
/// Base for floors that react when the player lands or stands on them.
/// </summary>
public abstract class TriggerFloor : MonoBehaviour {
	// Landed
	public abstract void Land (PlayerController player);

	// Standing on trigger floor
	public abstract void Contact (PlayerController player);
}
