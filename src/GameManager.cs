/*
 * Holds the game's current screen or phase as a MainStates value, and makes the GameManager that
 * last ran Awake reachable through Instance.
 */
using UnityEngine;
public class GameManager : MonoBehaviour
{
	private static GameManager instance;

	public static GameManager Instance
	{
		get
		{
			return instance;
		}
	}

	public enum MainStates
	{
		MENU,
		WEAPONS,
		STORE,
		RECORD,
		QUIT,
		HOWTOPLAY,
		OPTIONS,
		GUN1,
		GUN2,
		GUN3,
		GUN4,
		MISSION,
		GAME,
		PAUSE,
		GAMEOVERFILL,
		GAMEOVERKILL
	}

	public MainStates mainstate;

	void Awake()
	{
		instance = this;
	}
}
