/*
 * Runs the player's eating, health and death logic. Start caches scene objects, hides the popups
 * and the four power-up effects, and sets up the size slider. Update drains the health bar each
 * frame while the timed game runs. When the bar reaches zero, Update stops the ground, turns off
 * any running effect, hands over to the score keeper's second chance and deactivates the player.
 * OnTriggerEnter handles each collision: an enemy no bigger than size is eaten, a bigger one ends
 * the run the same way, special fish start one effect, and coins add to the count.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.Purchasing;
using UnityEngine.Advertisements;

public class MainPlayerAttack : MonoBehaviour {

	/// <summary>
	/// Hashed once so each attack trigger skips the string lookup.
	/// </summary>
	private static readonly int anim_Attack = Animator.StringToHash ("Attack");

	public Text coinsText;

	public Slider playerSize;
	/// <summary>
	/// Compared with each enemy's Attack() value; it starts from the inspector value and is
	/// mirrored to the playerSize slider.
	/// </summary>
	public float size;

	public Animator buttonAnim;
	public Text buttonText;

	Animator anim;

	public bool isCurrentlyDead;

	/// <summary>
	/// Slider range only; the win check in OnTriggerEnter uses a literal 700, not maxSize.
	/// </summary>
	private float minSize = 1f;
	public float maxSize = 700f;

	public int gameCoins;
	
	public GameObject[] fishesImage;

	/// <summary>
	/// Picks the fishesImage entry that CheckIfEatable checks after each meal below 700.
	/// </summary>
	public int fishies;

	BoxCollider boxCollider;

	/// <summary>
	/// Multiplier on each growth step: a meal adds 4 * equalizerSize, so 4 when this is 1.
	/// </summary>
	public float equalizerSize = 1f;

	public Image healthImage;

	SimulateElectricity simulateElectricity;
    SimulateFire simulateFire;
	SimulateIce simulateIce;
	SimulateWaves simulateWaves;
	ScoreKeeper scoreKeeper;
	LevelManager levelManager;
	FishIsEnabled fishIsEnabled;
	public bool disableSpecialFish;

	public int currentEatenFish;

	AudioSource audioSource;
	PointsFadeIn pointsFadeIn;
	Text pointsFadeInText;

	/// <summary>
	/// Base drain rate, added to the level manager's playerHealth in Update.
	/// </summary>
	private float playerHealth = 0.12f;

	bool secondChance;

	public GameObject starParticles;

    /// <summary>
    /// The points popup sits offset from its target, and star particles are shifted left of the
    /// coin.
    /// </summary>
    Vector3 offset;
	Vector3 starOffset;

	public Animator heartAnim;

	PlayMainSong playMain;

	public ButtonHandler mobileButtons;

	public bool gameStarted;

	public bool youWin;

	SharksPercentage sharksPercentage;

	public GameObject highestScoreImage;

	public GameObject fishBubble;

	public RawImage fishImage;

	public AudioSource wahAudioSource;

	/// <summary>
	/// Both death paths stop ground[0] and ground[1], so the scene needs at least two of these.
	/// </summary>
	MiddleGroundPrimary[] ground;

	public bool healthDec;

	/// <summary>
	/// Set when a power-up effect starts; while it is true, later special fish still grow and heal
	/// the player but start no effect. Nothing in this class sets it back to false after Start.
	/// </summary>
	public bool isSpecialActive;


	private void Start()
    {
		gameStarted = false;
		healthDec = false;
		ground = FindObjectsOfType<MiddleGroundPrimary>();
		anim = GetComponent<Animator>();
		boxCollider = GetComponent<BoxCollider>();
		sharksPercentage = FindObjectOfType<SharksPercentage>();
        scoreKeeper = FindObjectOfType<ScoreKeeper>();
        levelManager = FindObjectOfType<LevelManager>();
        pointsFadeIn = FindObjectOfType<PointsFadeIn>();
		pointsFadeInText = pointsFadeIn.GetComponentInChildren<Text>();
		playMain = FindObjectOfType<PlayMainSong>();
		highestScoreImage.SetActive(false);
		offset = new Vector3(40, 80, 0);
		starOffset = new Vector3(-70, 0, 0);
		// Hidden only after the lookups above, since FindObjectOfType and GetComponentInChildren
		// skip inactive objects by default.
		pointsFadeIn.gameObject.SetActive(false);
		isSpecialActive = false;

		if (playerSize)
		{
			playerSize.minValue = minSize;
			playerSize.maxValue = maxSize;
		}

		youWin = false;

	// Found while still active, then hidden; the kept references let OnTriggerEnter show them
	// later.
	simulateFire = FindObjectOfType<SimulateFire>();
		simulateIce = FindObjectOfType<SimulateIce>();
		simulateElectricity = FindObjectOfType<SimulateElectricity>();
		simulateWaves = FindObjectOfType<SimulateWaves>();
		audioSource = GetComponent<AudioSource>();
		
		fishBubble.SetActive(false);

		if(simulateFire)
		{
			simulateFire.gameObject.SetActive(false);
		}

		if (simulateIce)
		{
			simulateIce.gameObject.SetActive(false);
		}

		if (simulateElectricity)
		{
			simulateElectricity.gameObject.SetActive(false);
		}

		if (simulateWaves)
		{
			simulateWaves.gameObject.SetActive(false);
		}
		
		gameCoins = 0;
		ShowCoinsText();
		// The slider clamps this to its 1..700 range.
		playerSize.value = size;
		disableSpecialFish = false;
		isCurrentlyDead = false;
	}

	private void Update()
	{
		// Demo mode skips all health handling. Draining also needs the timer running, the wave bar
		// below full, the game started and no win.
		if (!scoreKeeper.isDemoOn)
		{

			if (scoreKeeper != null)
			{
				if (scoreKeeper.time == true)
				{
					if (scoreKeeper.waveRiser.fillAmount < 1)
					{
						if(gameStarted == true)
						{
							if (youWin == false)
							{
								// The drain is per frame, not per second. With 0.12 and a level
								// bonus of 0, a frame removes about 0.002, so a full bar lasts
								// about 500 frames. It stops while the game is paused.
								healthImage.fillAmount -= (playerHealth + levelManager.playerHealth) * 0.0166f * Time.timeScale;

							}
						}
					}
				}
			}

			// One of the two triggers is set every frame; the warning one applies at 35% health or
			// less.
			if (healthImage.fillAmount <= 0.35f)
			{
				heartAnim.SetTrigger("Heart");
			}
			else
			{
				heartAnim.SetTrigger("HeartIdle");
			}

			// Image.fillAmount is clamped to 0..1, so a bar drained past zero lands exactly on 0.
			if (healthImage.fillAmount == 0)
				{
				ground[0].StopGround();
				ground[1].StopGround();


				if (simulateFire.isActiveAndEnabled)
				{
					simulateFire.TurnOffFire();
				}

				if (simulateIce.isActiveAndEnabled)
				{
					simulateIce.TurnOffIce();
				}

				if (simulateWaves.isActiveAndEnabled)
				{
					simulateWaves.TurnOffWaves();
				}

				if (simulateElectricity.isActiveAndEnabled)
				{
					simulateElectricity.TurnOffElectricity();
				}

				// Same shutdown as the bitten branch in OnTriggerEnter. Deactivating the player
				// also ends these Update calls.
				mobileButtons.SetAxisNeutralState();
				scoreKeeper.time = false;
				scoreKeeper.SecondChance();
				scoreKeeper.otherTime = true;
				levelManager.TimesDiedOfHealth();
				playMain.PauseMainMusic();
				wahAudioSource.Play();

				gameObject.SetActive(false);
			}
		}
		
	}

	private void OnTriggerEnter(Collider col)
	{		
		// Each check is independent, so one collider can match several branches below and each one
		// runs.
		EnemyAttack enemyAttack = col.gameObject.GetComponent<EnemyAttack>();
		Rotator coin = col.gameObject.GetComponent<Rotator>();
		SpecialEnemyFire specialFire = col.gameObject.GetComponent<SpecialEnemyFire>();
		SpecialEnemyIce specialIce = col.gameObject.GetComponent<SpecialEnemyIce>();
		SpecialEnemyWaves specialWaves = col.gameObject.GetComponent<SpecialEnemyWaves>();
		SpecialEnemyElectricity specialElectricity = col.gameObject.GetComponent<SpecialEnemyElectricity>();

		if (enemyAttack)
		{
			// Eaten when Attack() is at most size and the collider is on. Example: a size of 20
			// eats an Attack() of 20 but not one of 21.
			if(enemyAttack.Attack()<= size && boxCollider.enabled == true)
			{
				scoreKeeper.UpdateScore(enemyAttack.points);
				// Leaves the enemy at 30% of its scale for the 0.07 s before it is destroyed.
				enemyAttack.transform.localScale -= new Vector3(enemyAttack.transform.localScale.x * 0.7f, 
					enemyAttack.transform.localScale.y * 0.7f, enemyAttack.transform.localScale.z * 0.7f);
				
                anim.SetTrigger(anim_Attack);

				audioSource.Play();

				audioSource.pitch = Random.Range(0.6f, 1.1f);

				Destroy(enemyAttack.gameObject, 0.07f);

                pointsFadeIn.gameObject.SetActive(true);
                pointsFadeInText.text = enemyAttack.points.ToString();
                pointsFadeIn.transform.position = enemyAttack.transform.position + offset;

				// In demo mode the score and slider update, but size does not grow.
				if (!scoreKeeper.isDemoOn)
				{
					size += 4 * equalizerSize;
				}
				playerSize.value = size;

				if(healthImage)
				{
					// Each meal restores 0.3 of the bar, capped at 1 by the clamp.
					healthImage.fillAmount += 0.3f;
				}

				currentEatenFish++;

				sharksPercentage.ShowSizePercentage();
				levelManager.TotalFishEaten();
				levelManager.MostEatenFishInGame();

				// Enemy sizes 590 and 650 are counted as separate level-manager stats.
				if(enemyAttack.size == 590)
				{
					levelManager.TimeAteKillerWhale();
				}

				if(enemyAttack.size == 650)
				{
					levelManager.TimeAteWhaleShark();
				}

				// At size 700 the win stops the score keeper's coroutines, records the win, plays
				// the win animation, shows the highest-score image and refills health.
				if (size >= 700)
				{
					youWin = true;
					scoreKeeper.StopAllCoroutines();
					levelManager.TimesYouWon();
					buttonAnim.SetTrigger("YouWin!");
					levelManager.HighestScoreInGame(highestScoreImage);
		
					healthImage.fillAmount = 1;

				}

				// The next eatable-fish check runs only while the player is below 700.
				if(size < 700)
				{
					CheckIfEatable();
				}
				
			}
			else if(enemyAttack.Attack() > size && boxCollider.enabled == true && scoreKeeper.allowBite == true)
			{
				// Bitten: a bigger enemy hit while the collider is on and the score keeper allows
				// bites. The health-death shutdown follows, plus the enemy's bite and death calls.
				ground[0].StopGround();
				ground[1].StopGround();
				wahAudioSource.Play();
				scoreKeeper.otherTime = true;
				scoreKeeper.time = false;
				levelManager.TimesYouBeenEaten();
				playMain.PauseMainMusic();

				enemyAttack.Bite();

				scoreKeeper.SecondChance();

				enemyAttack.PlayDeath();

				if (simulateFire.isActiveAndEnabled)
				{
					simulateFire.TurnOffFire();
				}

				if (simulateIce.isActiveAndEnabled)
				{
					simulateIce.TurnOffIce();
				}

				if (simulateWaves.isActiveAndEnabled)
				{
					simulateWaves.TurnOffWaves();
				}

				if (simulateElectricity.isActiveAndEnabled)
				{
					simulateElectricity.TurnOffElectricity();
				}

				// SetActive(false) does not end this method, so the axis reset below still runs.
				gameObject.SetActive(false);

				mobileButtons.SetAxisNeutralState();
			}
		}

		// Each special fish adds one growth step and 0.5 health, and shows a fixed 100 popup at
		// the player.
		if(specialFire)
		{
			disableSpecialFish = true;
			healthImage.fillAmount += 0.5f;
			size += 4 * equalizerSize;
            anim.SetTrigger(anim_Attack);
			audioSource.Play();
			specialFire.Die();	

			pointsFadeIn.gameObject.SetActive(true);
			pointsFadeInText.text = "100";
			pointsFadeIn.transform.position = transform.position + offset;

			// Only the first special fish eaten starts its effect.
			if (isSpecialActive == false)
			{
				simulateFire.gameObject.SetActive(true);
				simulateFire.TurnOnFire();
				isSpecialActive = true;
			}
		}

		if (specialIce)
		{
			disableSpecialFish = true;
			size += 4 * equalizerSize;
			anim.SetTrigger(anim_Attack);
			healthImage.fillAmount += 0.5f;
			audioSource.Play();
			specialIce.Die();

			pointsFadeIn.gameObject.SetActive(true);
			pointsFadeInText.text = "100";
			pointsFadeIn.transform.position = transform.position + offset;

			if (isSpecialActive == false)
			{
				simulateIce.gameObject.SetActive(true);
				simulateIce.TurnOnFire();
				isSpecialActive = true;
			}
		}

		if (specialElectricity)
		{
			disableSpecialFish = true;
			size += 4 * equalizerSize;
			anim.SetTrigger(anim_Attack);
			healthImage.fillAmount += 0.5f;
			audioSource.Play();
			specialElectricity.Die();

			pointsFadeIn.gameObject.SetActive(true);
			pointsFadeInText.text = "100";
			pointsFadeIn.transform.position = transform.position + offset;

			if (isSpecialActive == false)
			{
				simulateElectricity.gameObject.SetActive(true);
				simulateElectricity.TurnOnFire();
				isSpecialActive = true;
			}
		}

		if (specialWaves)
		{
			disableSpecialFish = true;
			size += 4 * equalizerSize;
			anim.SetTrigger(anim_Attack);
			healthImage.fillAmount += 0.5f;
			audioSource.Play();
			specialWaves.Die();

			pointsFadeIn.gameObject.SetActive(true);
			pointsFadeInText.text = "100";
			pointsFadeIn.transform.position = transform.position + offset;

			if (isSpecialActive == false)
			{
				simulateWaves.gameObject.SetActive(true);
				simulateWaves.TurnOnFire();
				isSpecialActive = true;
			}
		}

		if (coin)
		{
			UpdateCoins();
			// Off, so a power-up cannot count the coin again while it waits to be removed.
			col.enabled = false;
			// Particles appear at the coin shifted by starOffset; the coin itself is destroyed 0.1
			// s later.
			GameObject particles = Instantiate(starParticles);
			particles.transform.position = coin.transform.position + starOffset;
			Destroy(coin.gameObject, 0.1f);
			levelManager.TotalDiamonds();
		}
	}

	/// <summary>
	/// Both enemy branches require this collider to be enabled, so Box stops eating and bites until
	/// BoxNon turns it back on.
	/// </summary>
	public void Box()
	{
		boxCollider.enabled = false;
	}

	public void BoxNon()
	{
		boxCollider.enabled = true;
	}

	/// <summary>
	/// Sets the Animator's SpecialAttack bool; BackToIdle clears it.
	/// </summary>
	public void SpecialAttack()
	{
		anim.SetBool("SpecialAttack", true);
	}

	public void BackToIdle()
	{
		anim.SetBool("SpecialAttack", false);
	}

	/// <summary>
	/// Called after each meal below 700 to run the selected fish entry's check.
	/// </summary>
	public void CheckIfEatable()
	{
		// fishesImage[fishies] must carry a FishIsEnabled component.
		fishIsEnabled = fishesImage [fishies].GetComponent<FishIsEnabled>();
		fishIsEnabled.CheckToEat();
	}

	/// <summary>
	/// Runs once per coin from OnTriggerEnter: plays the attack animation, counts the coin, and
	/// refreshes the label and the level manager.
	/// </summary>
	public void UpdateCoins()
	{
		anim.SetTrigger(anim_Attack);
		gameCoins++;
		coinsText.text = gameCoins.ToString();
		levelManager.UpdateCoins();
	}

	public void ShowCoinsText()
	{
		coinsText.text = gameCoins.ToString();
	}

	
	/// <summary>
	/// Shows the points popup with the given number, at the given enemy's position plus offset.
	/// </summary>
	public void ShowScore(int enemyAttack, GameObject enemy)
	{
		pointsFadeIn.gameObject.SetActive(true);
		pointsFadeInText.text = enemyAttack.ToString();
		pointsFadeIn.transform.position = enemy.transform.position + offset;
	}

	/// <summary>
	/// Update drains health only after this has set gameStarted.
	/// </summary>
	public void GameStarted()
	{
		gameStarted = true;
		scoreKeeper.StartTheGame();
	}
	
	/// <summary>
	/// Adds (0.9, 1.8, 0.9) to the scale on every call, so repeated calls keep growing the player.
	/// </summary>
	public void ShowFishBubble(RawImage rawImage)
	{
		transform.localScale += new Vector3(0.9f, 1.8f, 0.9f);
		fishBubble.SetActive(true);
		fishImage.texture = rawImage.texture;
	}

	public void PauseMainMusic()
	{
		playMain.PauseMainMusic();
	}

	public void UnPauseMainMusic()
	{
		playMain.PlayMainMusic();
	}
}
