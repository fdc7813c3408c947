/*
 * Relays calls to ScoreKeeper, MainPlayerAttack and a background RandomSpawner, and keeps win and
 * game-over flags that start false. Both lookups happen in Start, so the relay methods rely on it
 * having run.
 */
using UnityEngine;
using UnityEngine.AI;
using UnityStandardAssets.CrossPlatformInput;
using UnityEngine.Advertisements;

public class SecondChance : MonoBehaviour 
{
	// Check if Gameover or Not
	public bool gameOver;

	// Allow the charater to shoot
	MainPlayerAttack mainPlayerAttack;
	ScoreKeeper scoreKeeper;

	// Check if player completed level
	public bool youWin;
	AudioSource winChant;
	public AudioSource winJingle;

	public RandomSpawner backSpawner;

	// Use this for initialization
	void Start()
	{
		gameOver = false;
		youWin = false;
		scoreKeeper = FindObjectOfType<ScoreKeeper>();
        mainPlayerAttack = FindObjectOfType<MainPlayerAttack>();
		// winChant is this object's own AudioSource; winJingle is set in the Inspector and played
		// separately by PlayWinJingle.
		winChant = GetComponent<AudioSource>();
	}

	// Start the game
	public void StartGame()
	{
		mainPlayerAttack.GameStarted();
        // Turns biting back on after StartDemoFishSpawn switched it off.
        scoreKeeper.allowBite = true;
    }

	// When Player Dies & Offer a second chance
	public void ActivateSecondChance()
	{
		gameOver = true;
	}

	public void NextWave()
	{
		scoreKeeper.NextWave();
    }

    public void StartDemoFish()
    {
        scoreKeeper.StartDemoFishSpawn();
    }
    
    public void StartEnemyDemoFish()
    {
        scoreKeeper.StartEnemyDemoFish();
    }

    public void StopDemoSpawnFish()
    {
        scoreKeeper.StopDemoSpawnFish();
    }

    public void StartDemoGame()
    {
        scoreKeeper.startGame();
    }

    public void demoison()
    {
        scoreKeeper.DemoIsOn();
    }

	public void YouWin()
	{
		youWin = true;
		winChant.Play();
		scoreKeeper.YouWin();
    }

	public void PlayWinJingle()
	{
		winJingle.Play();
	}

    public void HoldBackgroundFishAppropriately()
    {
        // A string-named stop only ends a coroutine that was started by that same name on
        // backSpawner, as the method below does.
        backSpawner.StopCoroutine("Spawnfish");
    }

    public void ReleaseBackgroundFishAppropriately()
    {
        backSpawner.StartCoroutine("Spawnfish");
    }
}
