/*
 * Starts the act titlecard, then each fixed step starts the clear screen and stops HUD ticking
 * once the signpost's player has won and landed.
 */
using UnityEngine;

public class UIManager : MonoBehaviour {
	public GameHUD hud;
	public ActTitlecard titlecard;
	public Signpost sign;
	public ClearScreen clear;

	// Start is called before the first frame update
	void Start () {
		if (titlecard) {
			titlecard.StartCoroutine("TitlecardSequence");
		}
	}
	
	void FixedUpdate () {
		if (sign && sign.player) {
			// The initiated check keeps the sequence from restarting every step.
			if (sign.player.won && sign.player.grounded && clear && !clear.initiated) {
				clear.StartCoroutine("ClearScreenSequence");
				hud.ticking = false;
			}
		}
	}
}
