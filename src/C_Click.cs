using UnityEngine;

/// <summary>
/// The challenge scene's buttons: Click's handlers, and the challenge's death menu.
/// </summary>
public class C_Click : Click
{
	public void ScrubMenu()
	{
		pause.SetActive(false);
		deathmenu.SetActive(true);
	}
}
