/*
 * Keeps the chosen character and player prefabs; Awake publishes itself as instance.
 */
using System.Collections.Generic;
using UnityEngine;

public class GameManager : MonoBehaviour {
	public static GameManager instance;
	public int character;
	public List<GameObject> playerPrefabs;

	void Awake () {
		instance = this;
	}
}
