using System;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the game as example/ does, from a clean engine and empty PlayerPrefs, and plays it
// through example/'s own commands.
public class GameTests
{
    readonly StringWriter output = new StringWriter();

    public GameTests()
    {
        Environment.SetEnvironmentVariable("PLAYERPREFS", null);
        Console.SetOut(output);
        Host.Begin();
    }

    void Do(params string[] commands)
    {
        foreach (var command in commands)
            Host.Do(command);
        Assert.DoesNotContain("can't read", output.ToString());
    }

    int Count(string text) => Regex.Matches(output.ToString(), Regex.Escape(text)).Count;
    static GameObject Find(string name) => GameObject.Find(name);
    static string Text(string name) => Find(name).GetComponent<Text>().text;
    static int Scene() => SceneManager.GetActiveScene().buildIndex;
    static Vector3 Player() => Find("Player").transform.position;

    // Finishes the tutorial, so that Play opens the game.
    void Game() => Do("click ChangeScene.Play", "wait 0.02", "click Tutorial.Bad", "click ChangeScene.Play", "wait 0.04");

    void Die() => Do("hold right 1", "wait 2");

    [Fact]
    public void Start_hands_over_to_the_main_menu()
    {
        Assert.Equal(1, Scene());
        Assert.NotNull(Find("InventoryMaster"));
    }

    [Fact]
    public void Play_opens_the_tutorial_until_it_is_finished_then_the_game()
    {
        Do("click ChangeScene.Play", "wait 0.02");
        Assert.Equal(2, Scene());
        Do("click Tutorial.Bad", "hold escape 0.02");
        Assert.Equal(1, Scene());
        Do("wait 0.02", "click ChangeScene.Play", "wait 0.02");
        Assert.Equal(3, Scene());
        Do("wait 0.02", "hold escape 0.02", "wait 0.02", "click ChangeScene.LoadLevel 4", "wait 0.02");
        Assert.Equal(4, Scene());
    }

    [Fact]
    public void Taps_play_the_tap_clip()
    {
        Do("click ChangeScene.Tap");
        Game();
        Do("click Click.Tap");
        Assert.Equal(2, Count("sound tap at volume 1"));
    }

    [Fact]
    public void Mute_silences_sound_and_is_remembered()
    {
        Do("toggle Mute", "click ChangeScene.Tap");
        Assert.Contains("sound tap at volume 0", output.ToString());
        Do("click ChangeScene.LoadLevel 2", "wait 0.02", "wait 0.02", "hold escape 0.02", "wait 0.02");
        Assert.True(Find("Mute").GetComponent<Toggle>().isOn);
        Assert.Equal(0, AudioListener.volume);
        Assert.Equal(1, PlayerPrefs.GetInt("Mute"));
        Do("toggle Mute");
        Assert.Equal(1, AudioListener.volume);
    }

    [Fact]
    public void Like_and_Rate_it_open_their_addresses()
    {
        Do("click ChangeScene.Like", "click ChangeScene.Rateit");
        Assert.Contains("open https://www.facebook.com/", output.ToString());
        Assert.Contains("open https://play.google.com/store/apps/details?id=", output.ToString());
    }

    [Fact]
    public void Daily_gift_pays_once_then_waits_six_hours()
    {
        Assert.Equal("00:00", Text("Time"));
        Do("click GiftMaster.Open");
        int coins = PlayerPrefs.GetInt("Coins");
        Assert.True(coins >= 5 && coins <= 45 && coins % 5 == 0);
        Assert.Equal(coins.ToString(), Text("Coins"));
        Assert.Equal("06:00", Text("Time"));
        Do("click GiftMaster.Open");
        Assert.Equal(coins, PlayerPrefs.GetInt("Coins"));
        Assert.Equal(1, Count("sound gift"));
    }

    [Fact]
    public void Gift_menu_video_confirm_and_rewarded_video()
    {
        Do("click GiftMaster.Open", "click DailyGiftReturn.GiftReturn");
        Assert.Null(Find("GiftMenu"));
        int coins = PlayerPrefs.GetInt("Coins");
        Do("click DailyGiftReturn.Poveznica");
        Assert.NotNull(Find("VideoConfirm"));
        Do("click VideoConfirm.VideoAdReturn");
        Assert.Null(Find("VideoConfirm"));
        Do("click DailyGiftReturn.Poveznica", "click DailyGiftReturn.ShowVideoPls", "click DailyGiftReturn.PoveznicaZaClose");
        Assert.Equal(coins + 10, PlayerPrefs.GetInt("Coins"));
        Assert.Null(Find("NoConnection"));
        Do("click DailyGiftReturn.ShowVideoPls");
        Assert.NotNull(Find("NoConnection"));
        Assert.Equal(coins + 10, PlayerPrefs.GetInt("Coins"));
        Do("click DailyGiftReturn.CloseInternetConnection");
        Assert.Null(Find("NoConnection"));
    }

    [Fact]
    public void Skins_and_trails_save_unlocked_picks_and_refuse_locked_ones()
    {
        Assert.True(Find("0").GetComponent<Toggle>().interactable);
        Assert.False(Find("A0").GetComponent<Toggle>().interactable);
        Do("toggle 0", "toggle A0", "toggle 1", "toggle T1");
        Assert.Equal(1, PlayerPrefs.GetInt("S0"));
        Assert.Equal(0, PlayerPrefs.GetInt("SA0"));
        Assert.Equal(1, PlayerPrefs.GetInt("S1"));
        Assert.Equal(0, PlayerPrefs.GetInt("ST1"));
        Assert.Contains("Locked", output.ToString());
        Assert.Contains("Trail Locked", output.ToString());
    }

    [Fact]
    public void Info_panel_opens_and_closes()
    {
        Do("click whatisthis.WhatsThis");
        Assert.NotNull(Find("InfoPanel"));
        Do("click whatisthis.WhatsThisClose");
        Assert.Null(Find("InfoPanel"));
    }

    [Fact]
    public void Tutorial_steps_show_the_next_panel()
    {
        Do("click ChangeScene.Play", "wait 0.02", "click Tutorial.Left");
        Assert.Null(Find("Livo"));
        Assert.NotNull(Find("Desno"));
        Assert.Equal(0.25f, Find("DashedL").GetComponent<Image>().color.a);
        Do("click Tutorial.Right");
        Assert.Null(Find("Desno"));
        Do("click Tutorial.Good");
        Assert.Null(Find("GoodPickUps"));
        Do("click Tutorial.Bad");
        Assert.Null(Find("BadPickUps"));
        Assert.NotNull(Find("OtherPickUps"));
    }

    [Fact]
    public void The_run_counts_down_climbs_steers_spawns_and_scores()
    {
        Game();
        Assert.Equal("3", Text("Countdown"));
        Do("wait 0.7");
        Assert.Equal("2", Text("Countdown"));
        Do("wait 1.4");
        Assert.Equal("GO!", Text("Countdown"));
        Do("wait 0.6");
        Assert.Null(Find("Countdown"));
        Assert.True(Player().y > 25);
        Assert.InRange(Find("Main Camera").transform.position.y - Player().y, 4.2f, 4.5f);
        Assert.NotNull(Find("Block(Clone)"));
        var y = Player().y;
        Do("hold left 0.1");
        Assert.True(Player().x < -0.9f);
        Assert.True(Player().y > y + 0.9f);
        Do("touch 900 500 0.2");
        Assert.True(Player().x > 0.9f);
        Do("wait 1.5");
        Assert.Equal("1", Text("Score"));
    }

    [Fact]
    public void Death_on_a_wall_shows_the_death_menu_and_saves_the_high_score()
    {
        Game();
        Do("wait 4.5", "hold right 0.5");
        Assert.Contains("sound death", output.ToString());
        Assert.False(Find("Player").GetComponent<SpriteRenderer>().enabled);
        var x = Player().x;
        Do("hold right 0.5");
        Assert.Equal(x, Player().x);
        Assert.Null(Find("DeathMenu"));
        Do("wait 1.4");
        Assert.Equal("1", Text("DeathScore"));
        Assert.Equal("1", Text("DeathHighscore"));
        Assert.Equal(1, PlayerPrefs.GetInt("High Score"));
        Assert.False(Find("Score").GetComponent<Text>().enabled);
    }

    [Fact]
    public void Play_Games_signs_in_and_reports_achievements_and_score()
    {
        Game();
        Assert.True(Social.localUser.authenticated);
        Find("Player").GetComponent<Move>().score = 50;
        Die();
        Assert.Contains("achievement score10: 100", output.ToString());
        Assert.Contains("achievement score50: 100", output.ToString());
        Assert.DoesNotContain("score100", output.ToString());
        Assert.Contains("leaderboard leaderboard: 50", output.ToString());
    }

    [Fact]
    public void Pause_freezes_the_run_and_Resume_goes_on()
    {
        PlayerPrefs.SetInt("High Score", 7);
        Game();
        Do("click Click.Pause", "wait 1");
        Assert.Equal("7", Text("Highscore"));
        Assert.True(Player().y < 0.5f);
        Assert.Equal("3", Text("Countdown"));
        Do("click Click.Resume", "wait 1");
        Assert.Null(Find("PauseMenu"));
        Assert.True(Player().y > 9);
    }

    [Fact]
    public void Respawn_and_Restart_start_the_run_again()
    {
        Game();
        Die();
        Do("click Click.Respawn", "wait 0.04");
        Assert.Null(Find("DeathMenu"));
        Assert.Equal("3", Text("Countdown"));
        Assert.True(Find("Player").GetComponent<SpriteRenderer>().enabled);
        Do("wait 1", "click Click.Pause", "click Click.Restart", "wait 0.04");
        Assert.Equal(1, Time.timeScale);
        Assert.True(Player().y < 0.5f);
    }

    [Fact]
    public void Challenge_speed_pickup_and_death()
    {
        Do("click ChangeScene.LoadLevel 4", "wait 0.02", "wait 1.2");
        var move = Find("Player").GetComponent<ChallengesMove>();
        Assert.Equal(20, move.VV.y);
        Assert.Equal(20, move.VHR.x);
        var y = Player().y;
        Do("hold left 0.1");
        Assert.True(Player().x < -1.9f);
        Assert.True(Player().y > y + 1.9f);
        Do("wait 3");
        Assert.Equal(10, move.VV.y);
        Do("wait 10");
        Assert.False(move.enabled);
        Assert.NotNull(Find("DeathMenu"));
        Assert.Null(Find("PauseButton"));
        Assert.Contains("sound death", output.ToString());
    }

    [Fact]
    public void Move_speeds_up_past_110_and_every_80_after_and_the_top_tenth_does_not_steer()
    {
        Game();
        Do("touch 900 1800 0.5");
        Assert.Equal(0, Player().x);
        Assert.True(Player().y > 4);
        Do("wait 10.7");
        var move = Find("Player").GetComponent<Move>();
        Assert.Equal(10.25f, move.VV.y, 3);
        Assert.Equal(10.25f, move.VHR.x, 3);
        Do("wait 7.9");
        Assert.True(Player().y > 190);
        Assert.Equal(10.25f * 1.025f, move.VV.y, 3);
    }

    [Fact]
    public void Interstitial_shows_on_the_fifth_death_only()
    {
        Game();
        for (int death = 1; death <= 5; death++)
        {
            Assert.Equal(0, Count("ad shown: InterstitialAd"));
            Die();
            Do("click Click.Respawn", "wait 0.04");
        }
        Assert.Equal(1, Count("ad shown: InterstitialAd"));
        Assert.Equal(1, PlayerPrefs.GetInt("Freq"));
    }
}
