using GooglePlayGames;
using UnityEngine;

public class Authentication : MonoBehaviour
{
	public GameObject Player;
	public string LeaderboardID;

	void Start()
	{
		PlayGamesPlatform.Activate();
		Social.localUser.Authenticate((bool success) =>
		{
			Debug.Log("Signed in: " + success);
		});
	}

	/// <summary>
	/// Reports the score of the run that just ended, when signed in.
	/// </summary>
	public void OnAddScoreToLeaderBoard()
	{
		if (Social.localUser.authenticated)
			Social.ReportScore(Player.GetComponent<Move>().score, LeaderboardID, (bool success) =>
			{
				Debug.Log("Score reported: " + success);
			});
	}
}
