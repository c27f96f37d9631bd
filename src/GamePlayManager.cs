/*
 * Holds the paused flag that LevelManager sets when a level fails.
 */
using UnityEngine;

public class GamePlayManager : MonoBehaviour {

	public bool gameIsPaued;
}
