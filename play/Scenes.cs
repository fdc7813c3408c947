// The game's scenes, built in code as their prefabs and inspector values would be, and registered under their names.
// Art and sound are blank placeholders.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    // The fish of ScoreKeeper.fishes 0-24, smallest first; 25-29 are coins. The player starts at 10.
    static readonly int[] sizes = { 4, 6, 8, 10, 20, 40, 70, 100, 130, 160, 190, 220, 250, 280, 310, 340, 380, 420, 460, 500, 540, 560, 590, 650, 690 };

    public static void Register()
    {
        // The three loading scenes differ only in their script class. Each builds one "Loading"
        // object and hands the script its own slider.
        Engine.scenes["Loading"] = () => Add<Loading>("Loading").loadingSlider = Add<Slider>("LoadingSlider");
        Engine.scenes["Loading Demo"] = () => Add<LoadingDemo>("Loading").loadingSlider = Add<Slider>("LoadingSlider");
        Engine.scenes["Loading Home"] = () => Add<LoadingHome>("Loading").loadingSlider = Add<Slider>("LoadingSlider");
        Engine.scenes["Level_01"] = () => Level(false);
        Engine.scenes["Demo_Level_02"] = () => Level(true);
        // The home menu is not in these files.
        Engine.scenes["Start Scene"] = () => { };
    }

    static void Level(bool demo)
    {
        var levelManager = Add<LevelManager>("LevelManager");
        // LevelManager.Start takes this AudioSource with GetComponent, and PlaySound plays it.
        levelManager.gameObject.AddComponent<AudioSource>();
        levelManager.adDemand = true;

        var ground1 = Add<MiddleGroundPrimary>("Ground1");
        var ground2 = Add<MiddleGroundPrimary>("Ground2");
        // The two ground pieces sit 2000 units apart on x, and each holds the other's object in
        // shards.
        ground2.transform.position = new Vector3(2000, 0, 0);
        ground1.shards = ground2.gameObject;
        ground2.shards = ground1.gameObject;
        ground1.offset = ground2.offset = new Vector3(2000, 0, 0);
        ground1.maxX = ground2.maxX = -2000;

        // One banner animator and text are shared by the player's attack and the ScoreKeeper. The
        // HighestScore object is shared by both in the same way.
        var buttonAnim = Add<Animator>("WaveBanner");
        var buttonText = buttonAnim.gameObject.AddComponent<Text>();
        var highestScore = new GameObject("HighestScore");

        var player = new GameObject("Player");
        player.transform.position = new Vector3(-400, 400, 107);
        player.transform.localScale = new Vector3(9, 18, 9);
        // The Rigidbody makes Show list the player's position.
        player.AddComponent<Rigidbody>();
        // With scale (9, 18, 9), the trigger box reaches 45 units each way on x and z and 90 on y
        // around (-400, 400, 107).
        player.AddComponent<BoxCollider>().size = new Vector3(10, 10, 10);
        player.AddComponent<Animator>();
        player.AddComponent<AudioSource>();
        player.AddComponent<MovePlayer>();
        var attack = player.AddComponent<MainPlayerAttack>();
        attack.size = 10;
        attack.coinsText = Add<Text>("CoinsText");
        attack.playerSize = Add<Slider>("PlayerSize");
        attack.buttonAnim = buttonAnim;
        attack.buttonText = buttonText;
        attack.healthImage = Add<Image>("HealthImage");
        attack.starParticles = Engine.Prefab("Stars");
        attack.starParticles.AddComponent<ParticleSystem>();
        attack.heartAnim = Add<Animator>("Heart");
        attack.heartAnim.gameObject.AddComponent<AudioSource>();
        attack.heartAnim.gameObject.AddComponent<PlayBeatingSound>();
        attack.mobileButtons = Add<ButtonHandler>("MobileButtons");
        // SetAxisNeutralState zeroes the axis that this name gives.
        attack.mobileButtons.Name = "Vertical";
        attack.highestScoreImage = highestScore;
        attack.wahAudioSource = Add<AudioSource>("Wah");
        // An icon for each fish bigger than the player at the start.
        attack.fishesImage = sizes.Skip(4).Select((size, i) =>
        {
            var icon = Add<FishIsEnabled>("FishIcon" + i);
            icon.size = size;
            icon.gameObject.AddComponent<RawImage>().texture = new Texture();
            return icon.gameObject;
        }).ToArray();
        var bubble = Add<SetBubbleToFalse>("FishBubble");
        bubble.audioSource = bubble.gameObject.AddComponent<AudioSource>();
        attack.fishBubble = bubble.gameObject;
        attack.fishImage = bubble.gameObject.AddComponent<RawImage>();

        var scoreKeeper = Add<ScoreKeeper>("ScoreKeeper");
        scoreKeeper.isDemoOn = demo;
        scoreKeeper.waveText = Add<Text>("WaveText");
        scoreKeeper.scoreText = Add<Text>("ScoreText");
        scoreKeeper.gameOverScore = Add<Text>("GameOverScore");
        scoreKeeper.gameOvercoins = Add<Text>("GameOverCoins");
        scoreKeeper.gameOverWaves = Add<Text>("GameOverWaves");
        scoreKeeper.gameOverPercentage = Add<Text>("GameOverPercentage");
        scoreKeeper.winScore = Add<Text>("WinScore");
        scoreKeeper.winDiamonds = Add<Text>("WinDiamonds");
        scoreKeeper.winWaves = Add<Text>("WinWaves");
        scoreKeeper.winPercentage = Add<Text>("WinPercentage");
        scoreKeeper.gameOverAnim = Add<Animator>("EndScreens");
        scoreKeeper.buttonAnim = buttonAnim;
        scoreKeeper.buttonText = buttonText;
        scoreKeeper.waveRiser = Add<Image>("WaveRiser");
        // The wave riser starts empty.
        scoreKeeper.waveRiser.fillAmount = 0;
        scoreKeeper.PauseUI = new GameObject("PauseUI");
        scoreKeeper.highestScoreImage = highestScore;
        scoreKeeper.fishIncrement = 25;
        // Fish(0) to Fish(24) are the eating fish, and Fish(25) to Fish(29) are five separate coin
        // prefabs.
        scoreKeeper.fishes = Enumerable.Range(0, 30).Select(Fish).ToArray();
        scoreKeeper.spawnSpecialFishes = Add<SpawnEnemyFish>("SpecialFishSpawner");
        scoreKeeper.spawnSpecialFishes.fish = new[] { Special<SpecialEnemyFire>("FireFish"), Special<SpecialEnemyIce>("IceFish"),
            Special<SpecialEnemyElectricity>("ElectricityFish"), Special<SpecialEnemyWaves>("WavesFish") };
        // While the spawner is inactive, Engine.Frame starts none of its behaviours, so it does
        // nothing until something switches it on.
        scoreKeeper.spawnSpecialFishes.gameObject.SetActive(false);

        // SharksPercentage is placed on an object that also has a Text.
        Add<Text>("SizePercentage").gameObject.AddComponent<SharksPercentage>();
        var points = Add<Text>("PointsFadeIn").gameObject.AddComponent<PointsFadeIn>();
        points.fadeDuration = 1;
        points.speed = 1;
        Add<AudioSource>("MainSong").gameObject.AddComponent<PlayMainSong>();

        var secondChance = Add<SecondChance>("SecondChance");
        secondChance.gameObject.AddComponent<AudioSource>();
        secondChance.winJingle = Add<AudioSource>("WinJingle");
        var backSpawner = secondChance.backSpawner = Add<RandomSpawner>("BackgroundFish");
        var backFish = Engine.Prefab("BackgroundFish");
        // The SpecialMover sits on the prefab, so every clone that Instantiate makes copies it
        // with its speed of -3.
        backFish.AddComponent<SpecialMover>().movingSpeed = -3;
        backSpawner.fih = new[] { backFish };
        backSpawner.spawnX = 1500;
        backSpawner.spawnZ = 300;
        backSpawner.spawnYMin = 50;
        backSpawner.spawnYMax = 800;
        backSpawner.waitForSeconds = 3;

        // The power-ups come after the player, which switches them off before their own Start.
        var coinSound = Add<AudioSource>("CoinSound");
        var fire = PowerUp<SimulateFire>("Fire", 1);
        fire.fireImage = Timer("FireTimer");
        fire.audioClip = new[] { new AudioClip(), new AudioClip() };
        fire.coinAudio = coinSound;
        var ice = PowerUp<SimulateIce>("Ice", 1);
        ice.iceImage = Timer("IceTimer");
        ice.coinAudio = coinSound;
        // The electricity area has radius 20, so its box is 40 units on each side. The other
        // power-ups have radius 1 and a box of 2.
        var electricity = PowerUp<SimulateElectricity>("Electricity", 20);
        electricity.fireImage = Timer("ElectricityTimer");
        electricity.coinAudio = coinSound;
        var waves = PowerUp<SimulateWaves>("Waves", 1);
        waves.fireImage = Timer("WavesTimer");
        waves.coinAudio = coinSound;
    }

    static GameObject Fish(int index)
    {
        // All five coins share the prefab name "Coin".
        var fish = Engine.Prefab(index < 25 ? "Fish" + index : "Coin");
        fish.transform.localScale = new Vector3(10, 10, 10);
        fish.AddComponent<EnemyMover>();
        var box = fish.AddComponent<BoxCollider>();
        if (index >= 25)
        {
            // Coins get a fixed 4 by 4 by 5 box and a Rotator but no EnemyAttack, so they have no
            // size or points.
            box.size = new Vector3(4, 4, 5);
            fish.AddComponent<Rotator>();
            return fish;
        }
        int size = sizes[index];
        // The box grows with the fish. Size 100 gives (6, 3, 5), which scale 10 turns into half
        // extents of 30, 15 and 25.
        box.size = new Vector3(4 + size / 50f, 2 + size / 100f, 5);
        fish.AddComponent<Animator>();
        fish.AddComponent<AudioSource>();
        fish.AddComponent<Renderer>();
        var enemy = fish.AddComponent<EnemyAttack>();
        enemy.size = size;
        // Integer division sets the points: size 4 gives 10 and size 690 gives 10 + 69 = 79.
        enemy.points = 10 + size / 10;
        enemy.equalizer = 0.5f;
        return fish;
    }

    /// <summary>
    /// Special fish share one box, a SeenEverySeconds of 10 and a speed of -8. Only the script T
    /// differs between them.
    /// </summary>
    static GameObject Special<T>(string name) where T : Component, new()
    {
        var fish = Engine.Prefab(name);
        fish.transform.localScale = new Vector3(10, 10, 10);
        fish.AddComponent<BoxCollider>().size = new Vector3(6, 4, 5);
        fish.AddComponent<T>();
        fish.AddComponent<SeenEverySeconds>().seenEverySeconds = 10;
        fish.AddComponent<SpecialMover>().movingSpeed = -8;
        return fish;
    }

    /// <summary>
    /// A height of twice the radius makes the collider's Size a cube with sides of 2 * radius.
    /// </summary>
    static T PowerUp<T>(string name, float radius) where T : Component, new()
    {
        var power = new GameObject(name);
        power.AddComponent<ParticleSystem>();
        power.AddComponent<AudioSource>();
        var area = power.AddComponent<CapsuleCollider>();
        area.radius = radius;
        area.height = 2 * radius;
        // The script is returned so the caller can fill in its fields.
        return power.AddComponent<T>();
    }

    static Image Timer(string name)
    {
        var timer = Add<Image>(name);
        // The timer image starts inactive.
        timer.gameObject.SetActive(false);
        return timer;
    }

    /// <summary>
    /// The GameObject constructor adds the object to the scene, so every object built here is live
    /// unless Engine.Prefab made it.
    /// </summary>
    static T Add<T>(string name) where T : Component, new() => new GameObject(name).AddComponent<T>();
}
