using UnityEngine;

// Ends the act: the first player to pass it wins.
public class Signpost : TriggerArea {
	public PlayerController player;

	public override void Contact (PlayerController passer) {
		if (!player) {
			player = passer;
			player.won = true;
		}
	}
}
