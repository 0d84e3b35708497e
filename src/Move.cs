/*
 * Player controller. Each physics step it climbs by VV and steers sideways by VHR or VHL, from
 * touches or arrow keys. Height thresholds speed it up, add points and trigger the Spawner.
 * Hitting an object tagged "wall" starts GameMaster's death coroutine, reports achievements and
 * the leaderboard score, and saves a new high score.
 */
using GooglePlayGames;
using GooglePlayGames.BasicApi;

using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class Move : MonoBehaviour
{
    public Rigidbody2D rb = new Rigidbody2D();
    
    Vector2 pos = new Vector2();
    Touch touch = new Touch();

    public Vector2 VHR;
    public Vector2 VHL;
    public Vector2 VV;
    private float nextSpawn;
    public GameObject scr;

    public string[] AchevementIDScores;
    public int score;
    public int highscore;

    public GameObject SceneManager;
    public GameObject Spw;

    private float nextScore ;
    private float scoreStep ;
    private float nextSpeedUp ;
    private float speedUpStep;
    public int changer;
    public int Startchanger;
    public GameObject countdown;

    GameObject Audio;

    void Start() {

        Audio = GameObject.FindGameObjectWithTag("Audio");
        highscore = PlayerPrefs.GetInt("High Score");



        pos.Set(0, 0);
        gameObject.transform.position = pos;
        // The heights at which the next spawn, point and speed-up come.
        nextSpawn = 20; nextScore = 40; scoreStep = 10;
        score = 0;
        nextSpeedUp = 110;
        speedUpStep = 80;
        changer = 16;
        Startchanger = 0;
        countdown.SetActive(true);


    }

    void OnCollisionEnter2D(Collision2D col)
    {
        if (col.gameObject.tag == "wall")
        {
            gameObject.GetComponent<AudioSource>().clip = Audio.GetComponent<AudioMaster>().Music[5];
            gameObject.GetComponent<AudioSource>().Play();
           
            // The coroutine belongs to this component. Disabling Move inside it does not stop it,
            // but destroying the player does.
            StartCoroutine(GameObject.FindGameObjectWithTag("gm").GetComponent<GameMaster>().killPlayer());

            if (Social.localUser.authenticated)
            { 
                // Each threshold reports 100 percent progress, so a score of 50 unlocks the first
                // two achievement IDs.
                if (score >= 10)
                    GooglePlayGames.PlayGamesPlatform.Instance.ReportProgress(AchevementIDScores[0], 100, (bool success) =>
                     {
                         Debug.Log("Get A Life");
                     });
                if (score >= 50)
                    GooglePlayGames.PlayGamesPlatform.Instance.ReportProgress(AchevementIDScores[1], 100, (bool success) =>
                    {
                        Debug.Log("Get A Life");
                    });
                if (score >= 100)
                    GooglePlayGames.PlayGamesPlatform.Instance.ReportProgress(AchevementIDScores[2], 100, (bool success) =>
                    {
                        Debug.Log("Get A Life");
                    });
            }


            SceneManager.GetComponent<Authentication>().OnAddScoreToLeaderBoard();

            if(score > highscore)
            {
                highscore = score;
                PlayerPrefs.SetInt("High Score", highscore);
            }


            Debug.Log("ouch");
            nextSpawn = 20;
        }
    }
    void FixedUpdate()
    {
        //TO CHANGE SPEED

        if (gameObject.transform.position.y > nextSpeedUp && changer > 0)
        {
            changer--; Startchanger++;
            nextSpeedUp += speedUpStep;
            VHR *= 1.025f;
            VHL *= 1.025f;
            VV *= 1.025f;
        }

        // One point per crossing: the first at height 40, then every 10 units. At most one
        // threshold is passed per step.
        if (gameObject.transform.position.y > nextScore)
        {
            scr.GetComponent<Text>().text = Score();
            nextScore += scoreStep;
        }

        // Spawns at heights 20, 60, 100 and so on.
        if (gameObject.transform.position.y > nextSpawn)
        {
            Spw.GetComponent<Spawner>().Spawning();
            nextSpawn += 40;
        }


        // Only the last MovePosition of a physics step applies, so each one moves to pos, which
        // adds the climb and then any steering.
        rb.MovePosition(pos = rb.position + VV * Time.fixedDeltaTime);

        // Only the first touch counts: the right half of the screen uses VHR and the left half
        // VHL. Touches in the top tenth, with y measured from the bottom, are ignored, and a touch
        // exactly at the centre does nothing.
        if (Input.touchCount > 0)
        {
            touch = Input.GetTouch(0);
            if (touch.position.x > Screen.width / 2)
            {
                if (touch.position.y < Screen.height * 0.9)
                    rb.MovePosition(pos += VHR * Time.fixedDeltaTime);
            }
            if (touch.position.x < Screen.width / 2)
            {
                if (touch.position.y < Screen.height * 0.9)
                    rb.MovePosition(pos += VHL * Time.fixedDeltaTime);
            }
        }

        if (Input.GetKey("right"))
            rb.MovePosition(pos += VHR * Time.fixedDeltaTime);
        if (Input.GetKey("left"))
            rb.MovePosition(pos += VHL * Time.fixedDeltaTime);


    }
    /// <summary>
    /// Raises score by one as a side effect, so it must run only once per threshold.
    /// </summary>
    string Score()
    {
        score += 1;
        return score.ToString();
    }
}
