/*
 * Keeps the guns and the one picked by the saved CurrentGun index at Awake, and counts rounds down
 * on each Shoot, refilling an emptied clip from a spare magazine.
 */
using UnityEngine;
public class GunHanddle : MonoBehaviour
{
	public static GunHanddle instance;

	public Gun[] Guns;

	public Gun CurrentGun;

	void Awake()
	{
		instance = this;
		CurrentGun = Guns[PlayerPrefs.GetInt("CurrentGun")];
	}

	public void Shoot()
	{
		if(CurrentGun.Clip > 0)
		{
			CurrentGun.Clip--;
		}
		// Example: Clip 1, Magazine 2 becomes Clip 0, then Magazine 1 and Clip refilled to
		// ClipSize. With no magazine left, Clip stays at 0.
		if(CurrentGun.Clip == 0 && CurrentGun.Magazine > 0)
		{
			CurrentGun.Magazine--;
			CurrentGun.Clip = CurrentGun.ClipSize;
		}
	}
}

[System.Serializable]
public class Gun
{
	public int Clip;

	public int Magazine;

	public int ClipSize;
}
