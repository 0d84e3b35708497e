/*
 * Each physics step places this object at x 0 and z -10, 4.5 units above the player.
 */
using UnityEngine;



public class GetOuttaTheWay : MonoBehaviour
{	

	public GameObject Player;
	Vector3 pos = new Vector3(0, 0, -10);

	void FixedUpdate ()
	{
		pos.y = Player.transform.position.y + 4.5f;
		gameObject.transform.position = pos;
	}

}    
