using UnityEngine;

/// <summary>
/// Holds the game's clips: Music[5] death, Music[7] tap, Music[9] gift.
/// </summary>
public class AudioMaster : MonoBehaviour
{
	public AudioClip[] Music;
}
