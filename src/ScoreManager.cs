/*
 * Holds the coin total, read from the saved Totalcoins at Awake, and the current kill count, and
 * saves the kills as bestkills only when they beat the stored best.
 */
using UnityEngine;
public class ScoreManager : MonoBehaviour
{
	private static ScoreManager instance;

	public static ScoreManager Instance
	{
		get
		{
			return instance;
		}
	}

	public int totalCoins;

	public int currentKills;

	void Awake()
	{
		instance = this;
		totalCoins = PlayerPrefs.GetInt("Totalcoins");
	}

	public void UpdateKills()
	{
		if(currentKills > PlayerPrefs.GetInt("bestkills"))
		{
			PlayerPrefs.SetInt("bestkills",currentKills);
		}
	}
}
