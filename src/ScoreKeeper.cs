using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityStandardAssets.CrossPlatformInput;
using UnityEngine.Advertisements;

/// <summary>
/// Runs the wave loop, the demo intro spawner, pause and the end screens, and mirrors score and
/// wave counts into LevelManager.
/// </summary>
public class ScoreKeeper : MonoBehaviour
{
    // get the score of the scene
    public int score;
    // the score text
    public Text waveText;
    public Text gameOverScore;
    public Text gameOvercoins;
    public Text gameOverWaves;
    public Text scoreText;

    // Initialize Animator
    public Animator gameOverAnim;

    // speed of enemy
    public float enemySpeed;

    // Spawn gameobjects
    public GameObject[] fishes;
    private Vector3 spawnValues;

    // The spawn time
    float spawnWait = 0.5f;
    float demospawnWait = 1.5f;

    // increment of fish type
    public int fishIncrement;

    // If another play is low health offer this
    public Image secondChanceImage;

    // If the wave is still going on
    public bool time = true;

    // Number of waves total
    public int wave = 1;

    // Load level Manager
    LevelManager levelManager;

    // initialize data
    EnemyMover obj;

    public SpawnEnemyFish spawnSpecialFishes;

    MainPlayerAttack mainPlayerAttack;

    public bool gameOver;

    public bool otherTime;

    public Animator buttonAnim;
    public Text buttonText;
    /// <summary>
    /// Wave bar fill, times one frame's deltaTime, added once per pass of the spawn loop; a pass
    /// waits spawnWait, so a wave lasts about 72 seconds at 60 frames a second.
    /// </summary>
    float fillAmountEqualizer = 0.415f;

    public Image waveRiser;

    public GameObject PauseUI;
    public bool pause;

    public GameObject highestScoreImage;

    //Gameover Scores
    public Text gameOverPercentage;
    public Text winPercentage;
    public Text winScore;
    public Text winWaves;
    public Text winDiamonds;

    // On or off demo
    public bool isDemoOn;

    // Demo Increment Variable
    int demoFishIncrement = 29;

    public bool allowBite;

    MiddleGroundPrimary[] ground; 

    void Start()
    {
        allowBite = true;
        // NextWave, Pause and UnPause index ground[0] and ground[1], so the scene must hold at
        // least two MiddleGroundPrimary objects.
        ground = FindObjectsOfType<MiddleGroundPrimary>();
        mainPlayerAttack = FindObjectOfType<MainPlayerAttack>();
        levelManager = FindObjectOfType<LevelManager>();
        otherTime = false;
        waveText.text = wave.ToString();
        scoreText.text = "Pts " + score;
        buttonText.text = "Wave " + wave;
        gameOver = false;
        time = true;
        pause = false;
        PauseUI.SetActive(false);
        highestScoreImage.SetActive(false);
       
    }
  
    /// <summary>
    /// Adds to the scene score and to the running total kept by LevelManager, then refreshes the
    /// label.
    /// </summary>
    public void UpdateScore(int points)
    { 
        score += points;
        levelManager.totalScore += points;
        levelManager.TotalScore();
        scoreText.text = "Pts " + score;
    }

    /// <summary>
    /// Endless spawn loop started by StartTheGame; only StopAllCoroutines in GameOver ends it.
    /// </summary>
    IEnumerator SpawnFish()
    {
        while (true)
        {
            if(!gameOver && time)
            {
                // Scaled by deltaTime, so a pass that never yields would spin within one frame;
                // the spawn branches below supply the waits.
                waveRiser.fillAmount += fillAmountEqualizer * Time.deltaTime;
            }
            // When wave complete, change color to white
            if (waveRiser.fillAmount == 1)
            {
                waveRiser.color = Color.white;
                time = false;
                otherTime = false;
                if(mainPlayerAttack)
                {
                    mainPlayerAttack.healthImage.fillAmount = 1;
                    buttonAnim.SetTrigger("Swipe");
                    buttonText.text = "Wave " + wave + "\nComplete!";
                }
            }

            // Special fish only appear from wave 3 on, while a wave is running and while no
            // power-up has disabled them.
            if(wave < 3 || !time || mainPlayerAttack.disableSpecialFish)
            {
                spawnSpecialFishes.gameObject.SetActive(false);
            }
            else
            {
                spawnSpecialFishes.gameObject.SetActive(true);
            }
            
            if (time && mainPlayerAttack.gameStarted == true)
            {
                // random fish to spawn
                GameObject fish = fishes[Random.Range(0, (fishes.Length - fishIncrement))];
                Vector3 spawnPosition = new Vector3(1410, Random.Range(56, 810), 107);
              
                GameObject newFish = Instantiate(fish);
                newFish.transform.position = spawnPosition;

                // Wait for the spawn time to spawn again then execute the whole loop
                yield return new WaitForSeconds(spawnWait);
            }

            if(otherTime)
            {
                // random fish to spawn
                GameObject fish = fishes[Random.Range(0, 1)];
                Vector3 spawnPosition = new Vector3(1410, Random.Range(66, 870), 107);
               
                GameObject newFish = Instantiate(fish);
                newFish.transform.position = spawnPosition;

                // Wait for the spawn time to spawn again then execute the whole loop
                yield return new WaitForSeconds(spawnWait);
            }

            // If the wave is over stop spawning for 9 seconds
            if (!time && !otherTime)
            {
                
                mainPlayerAttack.healthImage.fillAmount = 1;
                // Wait for 9 seconds until new wave
                yield return new WaitForSeconds(9);

                for(int j =0; j < 5; j++)
                {
                     // random fish to spawn
                    GameObject fish = fishes[Random.Range(25, 30)];
                    Vector3 spawnPosition = new Vector3(1010, Random.Range(100, 400), 107);
                    //initialize fish
                    GameObject newFish = Instantiate(fish);
                    newFish.transform.position = spawnPosition;

                    // Wait for 4 seconds to spawn again then execute the whole loop
                    yield return new WaitForSeconds(4);
                }
                // The next wave starts only while size is at most 1000; past that the loop repeats
                // this break without advancing.
                if(mainPlayerAttack.size <= 1000)
                {
                    //Start again
                    wave++;
                     // Play next wave anim
                    buttonAnim.SetTrigger("NextWave");
                    buttonText.text = "Wave " + wave + "\nGood Luck!";
                    // After wave anim and changing color, start the new wave
                    yield return new WaitForSeconds(5.5f);
                    NextWave();
                }

            }
        }
    }

    // If out of lives, give a chance to get another one
    public void SecondChance()
    {
        gameOver = true;
        gameOverAnim.SetTrigger("Second");
    }

    public void YouWin()
    {
        winScore.text = score.ToString();
        winDiamonds.text = mainPlayerAttack.gameCoins.ToString();
        winWaves.text = wave.ToString();
        // Rounded to the nearest percent: a size of 700 shows 100%, and 696 shows 99%.
        winPercentage.text = (Mathf.RoundToInt(mainPlayerAttack.size / 7)).ToString() + "%";

        levelManager.HighestScoreInGame(highestScoreImage);

        // If percentage is greater than highest percentage
        levelManager.BestPercentage(Mathf.RoundToInt(mainPlayerAttack.size / 7));
    }

    /// <summary>
    /// Can run ahead of the spawn loop reaching its end, so the coroutine is stopped last after the
    /// screen is filled.
    /// </summary>
    public void GameOver()
    {
        // Play an ad when player dies
        if(levelManager.adDemand)
        {
            levelManager.ShowDemandAd();
        }
       
        // Setting time true keeps the inter-wave branch from running while the game-over screen is
        // up.
        time = true;
        // Game Over
        gameOver = true;
        // Game Over Animation
        gameOverAnim.SetTrigger("Gameover");

        // Put scores on screen
        gameOverScore.text = score.ToString();
        gameOvercoins.text = mainPlayerAttack.gameCoins.ToString();
        gameOverWaves.text = wave.ToString();
        gameOverPercentage.text = (Mathf.RoundToInt(mainPlayerAttack.size / 7)).ToString() + "%";

        // Display if you have hit highest percentage
        levelManager.HighestScoreInGame(highestScoreImage);

        // If percentage is greater than highest percentage
        levelManager.BestPercentage(Mathf.RoundToInt(mainPlayerAttack.size / 7));

        // Stop All Coroutines
        StopAllCoroutines();

    }

    // Change to next wave
    public void NextWave()
    {
        // Widens the spawn pool by one each wave until six prefabs remain excluded.
        if(fishIncrement > 6)
        {
            fishIncrement--;
        }

        ground[0].IncreaseSpeed();
        ground[1].IncreaseSpeed();
        waveText.text = wave.ToString();
        levelManager.TotalWaves();
       
        // Reset gradient color
        waveRiser.color = Color.grey;
        waveRiser.fillAmount = 0;
        // spawnWait falls by 0.025 per wave from 0.5 but stops once it is at or below 0.45.
        if (spawnWait > 0.45)
        {
            spawnWait -= 0.025f;
        }

        // reset bubble time
        time = true;
    }

    public void Pause()
    {
        mainPlayerAttack.PauseMainMusic();
        // Set UI to active
        PauseUI.SetActive(true);
        // Set bool
        buttonAnim.SetBool("Pause", true);
        // Pause
        pause = true;
        // Stops Time-scaled waits and deltaTime; the ground objects are also stopped explicitly.
        Time.timeScale = 0.0f;
        ground[0].StopGround();
        ground[1].StopGround();

    }

    public void UnPause()
    {
        // Resume Time
        Time.timeScale = 1f;
        mainPlayerAttack.UnPauseMainMusic();
        buttonAnim.SetBool("Pause", false);
        pause = false;
        PauseUI.SetActive(false);
        ground[0].StartGround();
        ground[1].StartGround();
  
    }

    public void StartTheGame()
    {
        // Started by name, so it could also be stopped by name.
        StartCoroutine("SpawnFish");
    }

    public void StartDemoFishSpawn()
    {
        isDemoOn = true;
        allowBite = false;
        StartCoroutine(SpawnDemoFish());
    }

    public void StartEnemyDemoFish()
    {
        // Each call widens the demo spawn pool by one prefab, starting from 29 excluded.
        demoFishIncrement--;
    }

    public void StopDemoSpawnFish()
    {
        isDemoOn = false;
        print("here");
    }
    public void AllowToBite()
    {
        allowBite = true;
    }
    public void startGame()
    {
        buttonAnim.SetTrigger("DemoDone");
    }

    /// <summary>
    /// Spawns demo fish every 1.5 seconds until StopDemoSpawnFish clears isDemoOn.
    /// </summary>
    public IEnumerator SpawnDemoFish()
    {
        while (isDemoOn)
        {
            GameObject fish = fishes[Random.Range(0, (fishes.Length - demoFishIncrement))];
            Vector3 spawnPosition = new Vector3(1410, Random.Range(100, 570), 107);
          
            GameObject newFish = Instantiate(fish);
            newFish.transform.position = spawnPosition;

            yield return new WaitForSeconds(demospawnWait);
        }

        // wait before stop demo
        yield return new WaitForSeconds(1);
        StopCoroutine(SpawnDemoFish());
  
    }

    public void DemoIsOn()
    {
        isDemoOn = true;
    }
}
