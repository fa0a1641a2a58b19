/*
 * Enumerates monitor kinds: Rings, OneUp, three shields, and Checkpoint.
 */
using UnityEngine;

public enum MonitorType
{
	Rings,
	OneUp,
	FireShield,
	BubbleShield,
	ThunderShield,
	Checkpoint
}
