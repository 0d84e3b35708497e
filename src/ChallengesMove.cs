using UnityEngine;

/// <summary>
/// The challenge player's movement: climbs by VV and steers by VHR and VHL as Move does, with no
/// score or spawning.
/// </summary>
public class ChallengesMove : MonoBehaviour
{
	public Rigidbody2D rb;
	public Vector2 VHR;
	public Vector2 VHL;
	public Vector2 VV;
	Vector2 pos;
	GameObject Audio;

	void Start()
	{
		Audio = GameObject.FindGameObjectWithTag("Audio");
	}

	void OnCollisionEnter2D(Collision2D col)
	{
		if (col.gameObject.tag == "wall")
		{
			gameObject.GetComponent<AudioSource>().clip = Audio.GetComponent<AudioMaster>().Music[5];
			gameObject.GetComponent<AudioSource>().Play();
			StartCoroutine(GameObject.FindGameObjectWithTag("gm").GetComponent<GameMaster>().C_killPlayer());
		}
	}

	void FixedUpdate()
	{
		rb.MovePosition(pos = rb.position + VV * Time.fixedDeltaTime);
		if (Input.touchCount > 0 && Input.GetTouch(0).position.y < Screen.height * 0.9)
		{
			if (Input.GetTouch(0).position.x > Screen.width / 2)
				rb.MovePosition(pos += VHR * Time.fixedDeltaTime);
			if (Input.GetTouch(0).position.x < Screen.width / 2)
				rb.MovePosition(pos += VHL * Time.fixedDeltaTime);
		}
		if (Input.GetKey("right"))
			rb.MovePosition(pos += VHR * Time.fixedDeltaTime);
		if (Input.GetKey("left"))
			rb.MovePosition(pos += VHL * Time.fixedDeltaTime);
	}
}
