/*
 * Counts down to the next gift. Every 30 seconds getTime measures the real time since its last
 * run, even across app restarts, subtracts it from the stored "Timer" and shows what is left as
 * hours and minutes. Open pays a random coin amount only once the timer has reached zero, then
 * restarts the wait.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class GiftMaster : MonoBehaviour
{

    private string ctime;
    private string timer;
    private int timeSeconds;
    private int s;
    private string sec;
    private int m;
    private string min;
    private int h;
    private string hour;
    private int t;
    private int current;
    private int past;
    private bool giftReady;
    public GameObject vrime;
    public GameObject money;
    public GameObject anima;
    public GameObject InternetError;
    private int coins;
    GameObject Audio;
    GameObject TapMaster;

	// Use this for initialization
	void Start ()
    {

        Audio = GameObject.FindGameObjectWithTag("Audio");
        TapMaster = GameObject.Find("TapMaster");
        InvokeRepeating("getTime", 0f, 30f);


    }

    void getTime()
    {
            // Seconds since the start of the year; for example, day 10 at 12:00:00 gives 10*86400
            // + 43200 = 907200.
            timeSeconds = System.DateTime.Now.DayOfYear * 24 * 60 * 60 + System.DateTime.Now.Hour * 60 * 60 + System.DateTime.Now.Minute * 60 + System.DateTime.Now.Second;
            // The old CTime becomes PTime. On the very first run there is no CTime, so PTime
            // equals now and no time passes.
            PlayerPrefs.SetInt("PTime", PlayerPrefs.GetInt("CTime", timeSeconds));
            PlayerPrefs.SetInt("CTime", timeSeconds);
            current = PlayerPrefs.GetInt("CTime");
            past = PlayerPrefs.GetInt("PTime");
            // A smaller value is taken as a year rollover, so the past year's days are added.
            if (current < past)
                current = current + 24 * 60 * 60 * (DateTime.IsLeapYear(DateTime.Now.Year - 1) ? 366 : 365);
            if (PlayerPrefs.GetInt("Timer", 0) > 0)
                PlayerPrefs.SetInt("Timer", PlayerPrefs.GetInt("Timer",0) - (current - past));
            if (PlayerPrefs.GetInt("Timer", 0) <= 0)
            {
                PlayerPrefs.SetInt("Timer", 0);
                giftReady = true;
            }
        Timer();
        
    }

    void Timer()
    {
        t = PlayerPrefs.GetInt("Timer");
       // Drops leftover seconds and converts to minutes. For example, 3725 s gives 62 minutes, so
       // m is 2; the next step gives 1 hour, shown as "01:02".
       t = (t - (t % 60))/60;
        m = t % 60;
        if (m < 10)
            min = "0" + m;
        else
            min = "" + m;
        t = (t -(t%60))/60;
        h = t % 60;
        if (h < 10)
            hour = "0" + h;
        else
            hour = "" + h;
        timer = hour + ":" + min;
        Debug.Log(timer);
        vrime.GetComponent<Text>().text = timer;
    }

    public void Open()
    {
        if (giftReady)
        {

            TapMaster.GetComponent<AudioSource>().clip = Audio.GetComponent<AudioMaster>().Music[9];
            TapMaster.GetComponent<AudioSource>().Play();
            Debug.Log("GiftMaster: Gift Received");
            // Random.Range with ints excludes the upper bound, so this is 1 to 9 times 5: between
            // 5 and 45 coins.
            coins = UnityEngine.Random.Range(1, 10)*5;
            money.GetComponent<Text>().text = "" + coins;
            PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins", 0) + coins);
            anima.SetActive(true);
            // Restarts the 6-hour (21600 s) wait. Clearing giftReady blocks another claim until
            // getTime sees the timer at zero.
            PlayerPrefs.SetInt("Timer", 6 * 60 * 60);
            Timer();
            giftReady = !giftReady;

        }
        
        
    }

}
