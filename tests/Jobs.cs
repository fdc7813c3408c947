// One test for each job of shared/JOBS.md, through the start program's scenes and the game's own code, then the
// rules that the jobs rest on. PlayerPrefs live for the whole run, so the statistics are compared with their values before.
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class Jobs
{
    /// <summary>
    /// Set by every Load from the freshly loaded scene. Tests that read it before calling Load
    /// would see the previous test's objects.
    /// </summary>
    MainPlayerAttack player;
    ScoreKeeper scoreKeeper;

    /// <summary>
    /// Runs once before the first test, so every Load below can count on the registration already
    /// being done.
    /// </summary>
    static Jobs() => Scenes.Register();

    // Loads the scene and runs its first frame, then starts the game as the start button does.
    void Load(string scene = "Level_01", bool start = true)
    {
        // A pause test leaves timeScale at 0, so Load resets it before each scene load.
        Time.timeScale = 1;
        // A fixed seed makes each run spawn the same fish in the same order, so counts and sizes
        // can be asserted.
        Random.InitState(7);
        // The input manager is static and keeps the last axis value, which tests set to 1 or -0.5,
        // so it is cleared before the next scene.
        CrossPlatformInputManager.SetAxisZero("Vertical");
        // Cleared here so that the check inside Run only counts errors raised by this test.
        Engine.errors = 0;
        SceneManager.LoadScene(scene);
        Run(1 / 60f);
        player = Object.FindObjectOfType<MainPlayerAttack>();
        scoreKeeper = Object.FindObjectOfType<ScoreKeeper>();
        // Loading screens and the demo pass false, because they either switch scene by themselves
        // or start through their own messages.
        if (start) Send("SecondChance", "StartGame");
    }

    static void Run(float seconds)
    {
        Engine.Run(seconds);
        Assert.Equal(0, Engine.errors);
    }

    /// <summary>
    /// Fails the test at once when Engine.Send returns false, so a renamed object or method shows
    /// up here rather than as a later state mismatch.
    /// </summary>
    static void Send(string name, string method) => Assert.True(Engine.Send(GameObject.Find(name), method));

    static T Get<T>(string name) => GameObject.Find(name).GetComponent<T>();

    /// <summary>
    /// PlayerPrefs.GetInt gives 0 for a key never written, so the first run's "before" values start
    /// at zero.
    /// </summary>
    static int Pref(string key) => PlayerPrefs.GetInt(key);

    // A copy of the prefab put where the player is, for one frame.
    GameObject Touch(GameObject prefab)
    {
        // The copy sits on the player for a single frame, which is enough for the contact to be
        // handled. The copy is returned so callers can check whether it was destroyed.
        var copy = Object.Instantiate(prefab);
        copy.transform.position = player.transform.position;
        Run(1 / 60f);
        return copy;
    }

    // Eats the special fish of that power and holds Jump.
    GameObject Power(int special, string power)
    {
        Load();
        Touch(scoreKeeper.spawnSpecialFishes.fish[special]);
        // The 0.2 seconds let the eaten special fish switch its power on before Jump is pressed.
        Run(0.2f);
        CrossPlatformInputManager.SetButtonDown("Jump");
        Run(1 / 60f);
        // The player's own box collider off, with the power's capsule collider on, is what keeps
        // the player from eating or being eaten while the power lasts.
        Assert.False(player.GetComponent<BoxCollider>().enabled);
        Assert.True(Get<CapsuleCollider>(power).enabled);
        return GameObject.Find(power);
    }

    // Empties the power's bar: the power ends.
    void EmptyBar(GameObject power, Image bar)
    {
        // Setting almost nothing left in the bar means a tenth of a second of draining is enough
        // to end the power.
        bar.fillAmount = 0.001f;
        Run(0.1f);
        Assert.False(power.activeSelf);
        Assert.False(bar.gameObject.activeSelf);
        Assert.False(player.isSpecialActive);
    }

    [Fact]
    public void LoadingScreensFillTheirSliderAndSwitchScene()
    {
        foreach (var (loading, next) in new[] { ("Loading", "Level_01"), ("Loading Demo", "Demo_Level_02"), ("Loading Home", "Start Scene") })
        {
            Load(loading, false);
            var slider = Get<Slider>("LoadingSlider");
            // At most 30 frames, half a second, are allowed. The loop also stops as soon as
            // Engine.scene changes, so the slider is read after the switch.
            for (int i = 0; i < 30 && Engine.scene == loading; i++) Run(1 / 60f);
            Assert.Equal(1, slider.value);
            Assert.Equal(next, Engine.scene);
        }
    }

    [Fact]
    public void VerticalInputMovesAndTiltsThePlayerWithinItsLimits()
    {
        Load();
        var body = player.GetComponent<Rigidbody>();
        CrossPlatformInputManager.SetAxis("Vertical", 1);
        Run(0.1f);
        // Full upward input is expected to give 700 units per second and a tilt of -20 degrees.
        // Half downward input later gives half the speed and a tilt of 10.
        Assert.Equal(700, body.velocity.y);
        Assert.Equal(-20, body.rotation.eulerAngles.x);
        Run(1);
        // After 1.1 seconds of full upward input the player stands at 820, which the test treats
        // as the upper limit.
        Assert.Equal(820, body.position.y);
        CrossPlatformInputManager.SetAxis("Vertical", -0.5f);
        Run(0.5f);
        // From 820 the player is expected to drop 350 units per second, half of 700, for 29 frames
        // of 1/60 second. That is about 820 - 169.2 = 650.8.
        Assert.Equal(820 - 350 / 60f * 29, body.position.y, 1);
        Assert.Equal(10, body.rotation.eulerAngles.x);
    }

    [Fact]
    public void EatingASmallerFishScoresGrowsHealsAndShowsTheNextFish()
    {
        Load();
        int eaten = Pref("TotalFishEaten");
        // A start size of 16 makes the growth check exact: eating adds 4, giving 20. Size 20 shows
        // as 3%, which matches 20 out of 700 rounded (2.86).
        player.size = 16;
        // Half health so the heal is visible: 0.5 plus 0.3 gives the 0.8 checked below.
        player.healthImage.fillAmount = 0.5f;
        var fish = Touch(scoreKeeper.fishes[0]);
        Assert.Equal("Pts 10", Get<Text>("ScoreText").text);
        Assert.Equal(20, player.size);
        Assert.Equal(20, player.playerSize.value);
        Assert.Equal("3%", Get<Text>("SizePercentage").text);
        Assert.Equal(0.8f, player.healthImage.fillAmount, 2);
        Assert.Equal("10", Get<Text>("PointsFadeIn").text);
        Assert.Contains("Attack", player.GetComponent<Animator>().got);
        Assert.Equal(1, player.currentEatenFish);
        Assert.Equal(eaten + 1, Pref("TotalFishEaten"));
        Assert.True(player.fishBubble.activeSelf);
        Assert.Same(player.fishesImage[0].GetComponent<RawImage>().texture, player.fishImage.texture);
        Assert.Equal(1, player.fishies);
        // After 1.1 seconds the eaten copy is destroyed, so Unity's object test makes it compare
        // false. The floating points text is gone too, so Find returns null.
        Run(1.1f);
        Assert.False(fish);
        Assert.Null(GameObject.Find("PointsFadeIn"));
    }

    [Fact]
    public void ABiggerFishEatsThePlayerAndOnlySmallFishFollow()
    {
        Load();
        int eaten = Pref("TimesYouBeenEaten");
        var ground = GameObject.Find("Ground1").transform;
        // Upward input is held on purpose, so the test can check below that being eaten resets the
        // Vertical axis to 0.
        CrossPlatformInputManager.SetAxis("Vertical", 1);
        var fish = Touch(scoreKeeper.fishes[24]);
        Assert.False(player.gameObject.activeSelf);
        Assert.Contains("Bite", fish.GetComponent<Animator>().got);
        Assert.True(fish.GetComponent<AudioSource>().isPlaying);
        Assert.Contains("Second", Get<Animator>("EndScreens").got);
        Assert.True(Get<AudioSource>("MainSong").paused);
        Assert.Equal(0, CrossPlatformInputManager.GetAxis("Vertical"));
        Assert.Equal(eaten + 1, Pref("TimesYouBeenEaten"));
        var before = Object.FindObjectsOfType<EnemyAttack>();
        float x = ground.position.x;
        // For two seconds after the death the sea floor must not move, and every newly spawned
        // EnemyAttack must have size 4.
        Run(2);
        Assert.Equal(x, ground.position.x);
        var after = Object.FindObjectsOfType<EnemyAttack>().Except(before).ToList();
        Assert.NotEmpty(after);
        Assert.All(after, f => Assert.Equal(4, f.size));
    }

    [Fact]
    public void HungerWarnsBelow35PercentThenKills()
    {
        Load();
        int starved = Pref("TimesDiedOfHealth");
        // Just above 0.35. Twelve frames of 0.0166 seconds at a drain of 0.12 per second take off
        // about 0.0239, leaving 0.3361, below the warning line.
        player.healthImage.fillAmount = 0.36f;
        Run(0.2f);
        Assert.Equal(0.36f - 12 * 0.12f * 0.0166f, player.healthImage.fillAmount, 4);
        Assert.Contains("Heart", player.heartAnim.got);
        // The heart sound is started by sending the message directly, as if from the heart
        // animation.
        Send("Heart", "PlayHeartSound");
        Assert.True(Get<AudioSource>("Heart").isPlaying);
        // Almost empty, so one tenth of a second of hunger finishes the player off.
        player.healthImage.fillAmount = 0.003f;
        Run(0.1f);
        Assert.False(player.gameObject.activeSelf);
        Assert.Contains("Second", Get<Animator>("EndScreens").got);
        Assert.Equal(starved + 1, Pref("TimesDiedOfHealth"));
    }

    [Fact]
    public void TouchingACoinCountsItWithStars()
    {
        Load();
        int coins = Pref("Coins"), diamonds = Pref("TotalDiamonds");
        // fishes[27] is used as a coin here. fishes[25] stands for a coin in the power tests.
        var coin = Touch(scoreKeeper.fishes[27]);
        Assert.Equal("1", player.coinsText.text);
        Assert.Contains(Object.FindObjectsOfType<ParticleSystem>(), p => p.name == "Stars(Clone)");
        Assert.Equal(coins + 1, Pref("Coins"));
        Assert.Equal(diamonds + 1, Pref("TotalDiamonds"));
        Run(0.2f);
        // The coin is gone 0.2 seconds after being touched.
        Assert.False(coin);
    }

    [Fact]
    public void ACoinThePlayerTookIsNotCountedAgainByTheFire()
    {
        Load();
        // Eats the fire fish, then takes a coin by touch before Jump starts the fire. The coin
        // must stay counted once even though the fire also collects coins.
        Touch(scoreKeeper.spawnSpecialFishes.fish[0]);
        Run(0.2f);
        Touch(scoreKeeper.fishes[25]);
        CrossPlatformInputManager.SetButtonDown("Jump");
        Run(0.1f);
        Assert.Equal(1, player.gameCoins);
    }

    [Fact]
    public void AFullWaveBarEndsTheWaveAndABreakWithCoinsLeadsToAFasterWave()
    {
        Load();
        int waves = Pref("TotalWaves");
        // Bites are turned off so that no fish ends the game during the 36 seconds of waves and
        // break below.
        scoreKeeper.allowBite = false;
        // The wave bar is one step from full, so the first second completes wave 1. Health is set
        // to half to show that completing a wave refills it to 1.
        scoreKeeper.waveRiser.fillAmount = 0.999f;
        player.healthImage.fillAmount = 0.5f;
        Run(1);
        Assert.Equal("Wave 1\nComplete!", scoreKeeper.buttonText.text);
        Assert.Equal(1, player.healthImage.fillAmount);
        Run(9);
        // Rotator objects appear during the break; the test name calls them coins.
        Assert.NotEmpty(Object.FindObjectsOfType<Rotator>());
        Run(20);
        Assert.Equal("Wave 2\nGood Luck!", scoreKeeper.buttonText.text);
        Run(5.5f);
        Assert.Equal("2", scoreKeeper.waveText.text);
        Assert.True(scoreKeeper.waveRiser.fillAmount < 0.05f);
        // After the break the sea floor speed is -12.5 and fishIncrement is 24 for wave 2.
        Assert.Equal(-12.5f, Get<MiddleGroundPrimary>("Ground1").enSpeed);
        Assert.Equal(24, scoreKeeper.fishIncrement);
        Assert.Equal(waves + 1, Pref("TotalWaves"));
    }

    [Fact]
    public void SpecialFishComeFromWave3AndEatingOneSwitchesItsPowerOn()
    {
        Load();
        // Shortens the interval of every special fish to 0.1 seconds, so half a second is enough
        // for one to spawn once the wave allows it.
        foreach (var special in scoreKeeper.spawnSpecialFishes.fish) special.GetComponent<SeenEverySeconds>().seenEverySeconds = 0.1f;
        Run(0.5f);
        Assert.False(scoreKeeper.spawnSpecialFishes.gameObject.activeSelf);
        // Specials only come from wave 3. The spawner stayed inactive at wave 1 and turns active
        // once the wave is set to 3.
        scoreKeeper.wave = 3;
        Run(0.5f);
        Assert.True(scoreKeeper.spawnSpecialFishes.gameObject.activeSelf);
        Assert.NotEmpty(Object.FindObjectsOfType<SpecialMover>().Where(m => m.name.EndsWith("Fish(Clone)")));
        player.healthImage.fillAmount = 0.3f;
        Touch(scoreKeeper.spawnSpecialFishes.fish[1]);
        Assert.Equal("Pts 100", scoreKeeper.scoreText.text);
        // Health 0.3 rises to about 0.8, so a special fish heals by roughly 0.5. It also scores
        // 100.
        Assert.Equal(0.8f, player.healthImage.fillAmount, 1);
        Assert.True(GameObject.Find("Ice").activeSelf);
        Assert.True(GameObject.Find("IceTimer").activeSelf);
        Run(0.5f);
        // Once a power is on, the special spawner is switched off again.
        Assert.False(scoreKeeper.spawnSpecialFishes.gameObject.activeSelf);
    }

    [Fact]
    public void FireBurnsFishRedAndCollectsCoinsWhilePlayerCanNeitherEatNorBeEaten()
    {
        int fires = Pref("TimesYouFire");
        var fire = Power(0, "Fire");
        Assert.Equal(fires + 1, Pref("TimesYouFire"));
        // fishes[24] is the big fish that eats the player in the plain game. Here the player
        // survives, and the fire turns that fish red.
        var fish = Touch(scoreKeeper.fishes[24]);
        Assert.True(player.gameObject.activeSelf);
        Assert.Equal(Color.red, fish.GetComponent<Renderer>().material.color);
        var sound = fire.GetComponent<AudioSource>();
        // On contact with a fish, the fire's audio source switches to clip 1 of SimulateFire.
        Assert.Same(fire.GetComponent<SimulateFire>().audioClip[1], sound.clip);
        Touch(scoreKeeper.fishes[25]);
        Run(0.1f);
        Assert.Equal(1, player.gameCoins);
        EmptyBar(fire, GameObject.Find("FireTimer").GetComponent<Image>());
    }

    [Fact]
    public void IceSlowsFishToHalfSpeedAndTurnsThemBlue()
    {
        var ice = Power(1, "Ice");
        var fish = Touch(scoreKeeper.fishes[24]);
        float x = fish.transform.position.x;
        Run(3 / 60f);
        // Three frames at 1/60 second move the iced fish 6 units left per frame, 18 in all.
        Assert.Equal(x + 3 * -6, fish.transform.position.x);
        Assert.Equal(Color.blue, fish.GetComponent<Renderer>().material.color);
        Assert.True(player.gameObject.activeSelf);
        Touch(scoreKeeper.fishes[25]);
        Run(0.1f);
        Assert.Equal(1, player.gameCoins);
        EmptyBar(ice, GameObject.Find("IceTimer").GetComponent<Image>());
    }

    [Fact]
    public void ElectricityTurnsFishGreen()
    {
        var electricity = Power(2, "Electricity");
        var fish = Touch(scoreKeeper.fishes[24]);
        Assert.Equal(Color.green, fish.GetComponent<Renderer>().material.color);
        Assert.True(player.gameObject.activeSelf);
        Touch(scoreKeeper.fishes[25]);
        Run(0.1f);
        Assert.Equal(1, player.gameCoins);
        EmptyBar(electricity, GameObject.Find("ElectricityTimer").GetComponent<Image>());
    }

    [Fact]
    public void WavesShrinkFishUntilTheyAreEaten()
    {
        var waves = Power(3, "Waves");
        float size = player.size;
        player.healthImage.fillAmount = 0.2f;
        // The player keeps low health, so the gain after the shrunk fish is eaten (more than 0.25)
        // can be told apart.
        var fish = Touch(scoreKeeper.fishes[24]);
        Run(0.2f);
        Assert.False(fish);
        // The score is the 100 from the special fish plus the big fish's own points. Eating it
        // also adds 4 to size.
        Assert.Equal("Pts " + (100 + fish.GetComponent<EnemyAttack>().points), scoreKeeper.scoreText.text);
        Assert.Equal(size + 4, player.size);
        Assert.True(player.healthImage.fillAmount > 0.45f);
        Assert.True(Get<AudioSource>("LevelManager").isPlaying);
        EmptyBar(waves, GameObject.Find("WavesTimer").GetComponent<Image>());
    }

    [Fact]
    public void PauseStopsTimeSpawningSeaFloorAndMusicUntilResumed()
    {
        Load();
        Run(1);
        // Pausing sets timeScale to 0. The next ten seconds must spawn no fish, move no ground and
        // drain no health.
        Send("ScoreKeeper", "Pause");
        Assert.Equal(0, Time.timeScale);
        Assert.True(scoreKeeper.PauseUI.activeSelf);
        Assert.True(Get<AudioSource>("MainSong").paused);
        int fish = Object.FindObjectsOfType<EnemyAttack>().Length;
        var ground = GameObject.Find("Ground1").transform;
        float x = ground.position.x, health = player.healthImage.fillAmount;
        Run(10);
        Assert.Equal(fish, Object.FindObjectsOfType<EnemyAttack>().Length);
        Assert.Equal(x, ground.position.x);
        Assert.Equal(health, player.healthImage.fillAmount);
        Send("ScoreKeeper", "UnPause");
        Assert.Equal(1, Time.timeScale);
        Assert.False(scoreKeeper.PauseUI.activeSelf);
        Run(1);
        // One second after UnPause, more fish exist and the ground has moved again.
        Assert.True(Object.FindObjectsOfType<EnemyAttack>().Length > fish);
        Assert.NotEqual(x, ground.position.x);
    }

    [Fact]
    public void GameOverShowsTheResultsKeepsTheBestAndShowsAnAd()
    {
        Load();
        // Advertisement.asked counts ad requests, so the game over must add exactly one.
        int ads = Advertisement.asked;
        Touch(scoreKeeper.fishes[0]);
        Touch(scoreKeeper.fishes[24]);
        // Forces a new best score, so HighestScore must be overwritten and the badge shown.
        scoreKeeper.score = Pref("HighestScore") + 1;
        Send("ScoreKeeper", "GameOver");
        Assert.Contains("Gameover", scoreKeeper.gameOverAnim.got);
        Assert.Equal(scoreKeeper.score.ToString(), scoreKeeper.gameOverScore.text);
        // Size 10 plus the 4 from fishes[0] gives 14. 14 out of 700 shows as 2%.
        Assert.Equal("0", scoreKeeper.gameOvercoins.text);
        Assert.Equal("1", scoreKeeper.gameOverWaves.text);
        Assert.Equal("2%", scoreKeeper.gameOverPercentage.text);
        Assert.Equal(scoreKeeper.score, Pref("HighestScore"));
        Assert.True(scoreKeeper.highestScoreImage.activeSelf);
        Assert.True(Pref("BestPercentage") >= 2);
        Assert.Equal(ads + 1, Advertisement.asked);
    }

    [Fact]
    public void ReachingSize700WinsAndTheFishSwimsOff()
    {
        Load();
        int wins = Pref("TimesYouWon");
        // 696 plus the 4 gained from fishes[0] reaches 700, the winning size.
        player.size = 696;
        Touch(scoreKeeper.fishes[0]);
        Assert.True(player.youWin);
        Assert.Contains("YouWin!", scoreKeeper.buttonAnim.got);
        Assert.Equal(wins + 1, Pref("TimesYouWon"));
        // These two messages are sent by hand as if from the win animation. They fill the win
        // screen and start the win jingle.
        Send("SecondChance", "YouWin");
        Send("SecondChance", "PlayWinJingle");
        Assert.Equal("100%", scoreKeeper.winPercentage.text);
        Assert.Equal("10", scoreKeeper.winScore.text);
        Assert.Equal("1", scoreKeeper.winWaves.text);
        Assert.Equal("0", scoreKeeper.winDiamonds.text);
        Assert.True(Get<AudioSource>("SecondChance").isPlaying);
        Assert.True(Get<AudioSource>("WinJingle").isPlaying);
        var body = player.GetComponent<Rigidbody>();
        var start = body.position;
        CrossPlatformInputManager.SetAxis("Vertical", 1);
        Run(0.5f);
        // After the win, upward input no longer moves the player up. Thirty frames at 4 units each
        // carry it 120 units to the right.
        Assert.Equal(start.x + 30 * 4, body.position.x);
        Assert.Equal(start.y, body.position.y);
    }

    [Fact]
    public void TheDemoSpawnsAWideningPoolWithoutGrowthBitesOrHungerThenTheGameStarts()
    {
        Load("Demo_Level_02", false);
        Send("SecondChance", "StartDemoFish");
        Run(5);
        // The first demo phase spawns only size-4 fish. The three StartEnemyDemoFish calls widen
        // the pool to bigger ones.
        Assert.All(Object.FindObjectsOfType<EnemyAttack>(), f => Assert.Equal(4, f.size));
        for (int i = 0; i < 3; i++) Send("SecondChance", "StartEnemyDemoFish");
        Run(10);
        Assert.Contains(Object.FindObjectsOfType<EnemyAttack>(), f => f.size > 4);
        // In the demo a big fish doesn't eat the player and a small one doesn't grow it. Size
        // stays 10 and health stays full.
        Touch(scoreKeeper.fishes[24]);
        Touch(scoreKeeper.fishes[0]);
        Assert.True(player.gameObject.activeSelf);
        Assert.Equal(10, player.size);
        Assert.Equal(1, player.healthImage.fillAmount);
        Send("SecondChance", "StopDemoSpawnFish");
        Send("SecondChance", "StartDemoGame");
        Assert.Contains("DemoDone", scoreKeeper.buttonAnim.got);
        Send("SecondChance", "StartGame");
        // StartGame turns bites back on. A second later the wave bar rises and hunger drains
        // health.
        Assert.True(scoreKeeper.allowBite);
        Run(1);
        Assert.True(scoreKeeper.waveRiser.fillAmount > 0);
        Assert.True(player.healthImage.fillAmount < 1);
    }

    [Fact]
    public void TheSeaFloorScrollsLeapfrogsStopsAndSpeedsUp()
    {
        Load();
        Transform ground1 = GameObject.Find("Ground1").transform, ground2 = GameObject.Find("Ground2").transform;
        float x = ground1.position.x;
        Run(1 / 60f);
        // The ground moves 28 units per frame at first. After NextWave it moves 30 units per
        // frame.
        Assert.Equal(x - 28, ground1.position.x);
        Run(1.25f);
        // After 1.25 seconds Ground1 has passed Ground2, which shows the two pieces change places
        // as they scroll.
        Assert.True(ground1.position.x > ground2.position.x);
        Send("ScoreKeeper", "Pause");
        x = ground1.position.x;
        Run(1 / 60f);
        Assert.Equal(x, ground1.position.x);
        Send("ScoreKeeper", "UnPause");
        Send("SecondChance", "NextWave");
        Run(1 / 60f);
        Assert.Equal(x - 30, ground1.position.x);
    }

    [Fact]
    public void BackgroundFishAreHeldAndReleasedAroundTheSecondChance()
    {
        Load();
        // Counts only the background fish clones, not the special fish that also use SpecialMover.
        int Count() => Object.FindObjectsOfType<SpecialMover>().Count(m => m.name == "BackgroundFish(Clone)");
        Run(3.1f);
        Assert.Equal(2, Count());
        Send("SecondChance", "HoldBackgroundFishAppropriately");
        // While held, no new background fish appear over seven seconds. After the release, two
        // more come within 3.1 seconds.
        Run(7);
        Assert.Equal(2, Count());
        Send("SecondChance", "ReleaseBackgroundFishAppropriately");
        Run(3.1f);
        Assert.Equal(4, Count());
    }

    [Fact]
    public void TheMainSongPlaysPausesAndLoopsWhenResumed()
    {
        Load();
        var song = Get<AudioSource>("MainSong");
        Assert.True(song.isPlaying);
        // The song starts without looping. Resuming after a pause turns looping on.
        Assert.False(song.loop);
        Send("ScoreKeeper", "Pause");
        Assert.True(song.paused);
        Send("ScoreKeeper", "UnPause");
        Assert.True(song.isPlaying);
        Assert.True(song.loop);
    }

    [Fact]
    public void StatisticsAreKeptAcrossGames()
    {
        Load();
        int whales = Pref("TimeAteKillerWhale"), sharks = Pref("TimeAteWhaleShark"), total = Pref("TotalScore");
        player.size = 650;
        // At size 650 both the killer whale and the whale shark can be eaten. Each count rises by
        // one.
        Touch(scoreKeeper.fishes[22]);
        Touch(scoreKeeper.fishes[23]);
        Assert.Equal(whales + 1, Pref("TimeAteKillerWhale"));
        Assert.Equal(sharks + 1, Pref("TimeAteWhaleShark"));
        Assert.True(Pref("MostEatenFishInGame") >= 2);
        Assert.Equal(total + scoreKeeper.score, Pref("TotalScore"));
        Load();
        // The new Load reads back the stored total. The earlier check tied it to this game's
        // score, which the test expects to be 69 + 75.
        Assert.Equal(total + 69 + 75, Object.FindObjectOfType<LevelManager>().totalScore);
    }

    [Fact]
    public void AnIconIsShownOnceAndTheIndexStopsAtTheLastIcon()
    {
        Load();
        player.size = 690;
        // The icon index starts at the last icon. The two CheckIfEatable calls must not move it
        // past the end, and together they add 1.8 to the y scale.
        player.fishies = player.fishesImage.Length - 1;
        var scale = player.transform.localScale;
        player.CheckIfEatable();
        player.CheckIfEatable();
        Assert.Equal(player.fishesImage.Length - 1, player.fishies);
        Assert.Equal(scale.y + 1.8f, player.transform.localScale.y);
    }

    [Fact]
    public void ASecondSpecialFishScoresButStartsNoSecondPower()
    {
        Load();
        Touch(scoreKeeper.spawnSpecialFishes.fish[0]);
        Touch(scoreKeeper.spawnSpecialFishes.fish[1]);
        Assert.Equal("Pts 200", scoreKeeper.scoreText.text);
        Assert.True(GameObject.Find("Fire").activeSelf);
        // GameObject.Find returns null for an inactive object, so this shows the ice power was
        // never switched on.
        Assert.Null(GameObject.Find("Ice"));
    }

    [Fact]
    public void TheBadgeStaysHiddenWhenTheHighestScoreIsNotBeaten()
    {
        Load();
        // Stored best is raised above what this game can reach, so GameOver must leave the badge
        // hidden.
        PlayerPrefs.SetInt("HighestScore", Pref("HighestScore") + 1);
        Touch(scoreKeeper.fishes[24]);
        Send("ScoreKeeper", "GameOver");
        Assert.False(scoreKeeper.highestScoreImage.activeSelf);
    }

    [Fact]
    public void TheWavePoolWidensToNoMoreThan24Fish()
    {
        Load();
        // After 25 calls to NextWave, fishIncrement is expected to be 6.
        for (int i = 0; i < 25; i++) scoreKeeper.NextWave();
        Assert.Equal(6, scoreKeeper.fishIncrement);
    }
}
