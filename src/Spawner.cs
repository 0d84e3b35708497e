using UnityEngine;

public class Spawner : MonoBehaviour
{
	public GameObject[] Obstacles;
	public GameObject Player;

	/// <summary>
	/// Called by Move every 40 units: places one obstacle, picked at random, 40 units ahead of the player.
	/// </summary>
	public void Spawning()
	{
		GameObject obstacle = Obstacles[Random.Range(0, Obstacles.Length)];
		Instantiate(obstacle, new Vector3(obstacle.transform.position.x, Player.transform.position.y + 40, 0), Quaternion.identity);
	}
}
