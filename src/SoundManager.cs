/*
 * Plays the click sound set on buttonClick; Instance gives the SoundManager that last ran Awake.
 */
using UnityEngine;
public class SoundManager : MonoBehaviour
{
	private static SoundManager instance;

	public static SoundManager Instance
	{
		get
		{
			return instance;
		}
	}

	public AudioSource buttonClick;

	void Awake()
	{
		instance = this;
	}

	public void onButtonClick()
	{
		buttonClick.Play();
	}
}
