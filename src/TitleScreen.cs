/*
 * Runs the title and character-select flow as a single coroutine started from Start. It fades in
 * from black, then waits for Jump and plays the titlecard animation. Next it lets horizontal input
 * cycle GameManager.instance.character through the select icons until Jump is pressed again.
 * Finally it loads firstLevel asynchronously, holding scene activation for two seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TitleScreen : MonoBehaviour {
	public GameObject titlecard;
	public GameObject charSelect;
	public GameObject arrows;
	public UnityEngine.UI.Image fade;
	public Animator titleCardAnim;
	public AudioClip confirmSound;
	public AudioClip charSelectTheme;
	Color color;
	int counter;
	int counter2;
	public List<GameObject> charSelectIcons;
	bool pressedHor;
	public string firstLevel;
	AsyncOperation scene;
	
	// Start is called before the first frame update
	void Start () {
		StartCoroutine("TitleScreenSequence");
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	public IEnumerator TitleScreenSequence () {
		fade.color = Color.black;
		titlecard.SetActive(true);
		arrows.SetActive(false);
		// Waits one frame before hiding the character select.
		yield return null;
		charSelect.SetActive(false);
		// The fade steps alpha through 3/3, 2/3, 1/3 and 0, holding each step for 20 fixed
		// updates, so there are four steps.
		counter = 3;
		while (counter >= 0) {
			color = fade.color;
			// Float division; for example, counter 2 gives an alpha of about 0.67.
			color.a = counter / 3f;
			fade.color = color;
			counter2 = 0;
			while (counter2 < 20) {
				yield return new WaitForFixedUpdate();
				counter2++;
			}
			counter--;
		}
		yield return new WaitUntil(() => Input.GetButtonDown("Jump"));
		if (AudioManager.instance) {
			AudioManager.instance.musicSource.Stop();
			AudioManager.instance.PlaySound(confirmSound);
		}
		titleCardAnim.SetTrigger("Start");
		yield return new WaitForSeconds(2f);
		titlecard.SetActive(false);
		charSelect.SetActive(true);
		arrows.SetActive(true);
		AudioManager.instance.musicSource.clip = charSelectTheme;
		AudioManager.instance.musicSource.loop = true;
		AudioManager.instance.musicSource.Play();
		if (GameManager.instance) {
			// Icons are indexed by character, so the list needs one entry per player prefab.
			charSelectIcons[GameManager.instance.character].SetActive(true);
		}
		while (!Input.GetButtonDown("Jump")) {
			if (GameManager.instance) {
				// pressedHor latches one move per stick tilt; the axis magnitude must drop below
				// 0.25 before the next step.
				if (pressedHor) {
					if (Mathf.Abs(Input.GetAxis("Horizontal")) < 0.25f) {
						pressedHor = false;
					}
				} else if (Input.GetAxis("Horizontal") >= 0.25f) {
					charSelectIcons[GameManager.instance.character].SetActive(false);
					GameManager.instance.character++;
					// Wraps forward, so stepping past the last prefab returns to index 0.
					if (GameManager.instance.character >= GameManager.instance.playerPrefabs.Count) {
						GameManager.instance.character = 0;
					}
					charSelectIcons[GameManager.instance.character].SetActive(true);
					AudioManager.instance.PlaySound(confirmSound);
					pressedHor = true;
				} else if (Input.GetAxis("Horizontal") <= -0.25f) {
					charSelectIcons[GameManager.instance.character].SetActive(false);
					GameManager.instance.character--;
					if (GameManager.instance.character < 0) {
						// Wraps backward, so stepping before 0 goes to the last prefab.
						GameManager.instance.character = GameManager.instance.playerPrefabs.Count - 1;
					}
					charSelectIcons[GameManager.instance.character].SetActive(true);
					AudioManager.instance.PlaySound(confirmSound);
					pressedHor = true;
				}
			}
			yield return null;
		}
		arrows.SetActive(false);
		AudioManager.instance.musicSource.Stop();
		AudioManager.instance.PlaySound(confirmSound);
		scene = UnityEngine.SceneManagement.SceneManager.LoadSceneAsync(firstLevel);
		// Loading continues while activation is held, so the switch happens only after the
		// two-second wait.
		scene.allowSceneActivation = false;
		yield return new WaitForSeconds(2f);
		scene.allowSceneActivation = true;
	}
}
