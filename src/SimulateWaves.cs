/*
 * Runs the shockwave special attack. While active, the object follows the player each frame and
 * drains its bar. Holding Jump plays particles and sound and enables a trigger capsule that
 * shrinks enemies until they are destroyed for points, health and growth. When the bar empties it
 * refills it, clears the player's special state and deactivates itself, and TurnOnFire shows the
 * bar again for the next activation.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class SimulateWaves : MonoBehaviour 
{
	private ParticleSystem particles;
    private CapsuleCollider capCollider;
    private MainPlayerAttack mainPlayerAttack;
    private ScoreKeeper scoreKeeper;
    // FireImage Object
    public Image fireImage;
    // fire timer
    private float wavesTime = 0.056f;
    AudioSource audioSource;
    private Vector3 offset;
    LevelManager levelManager;

    public AudioSource coinAudio;

    // Use this for initialization
    void Start()
    {

        // A world-space offset, added without the player's rotation: 3 units along x and 3 below.
        offset = new Vector3(3, -3, 0);
        // Particle System fire
        particles = GetComponent<ParticleSystem>();
        mainPlayerAttack = FindObjectOfType<MainPlayerAttack>();
        particles.Stop();
        // Box Collider
        capCollider = GetComponent<CapsuleCollider>();
        capCollider.enabled = false;
        audioSource = GetComponent<AudioSource>();
        // Used to score enemies this attack destroys.
        scoreKeeper = FindObjectOfType<ScoreKeeper>();
       
        // level manmager
        levelManager = FindObjectOfType<LevelManager>();
        levelManager.TotalSpecialFishEaten();
       
        // Change scale of fire
        transform.localScale = new Vector3(150 + levelManager.playerIncreaseWaves, 250 + levelManager.playerIncreaseWaves, 160 + levelManager.playerIncreaseWaves);
        levelManager.TimesYouWaves();
    }

    // Update is called once per frame
    void Update()
    {
        transform.position = mainPlayerAttack.transform.position + offset;
        transform.rotation = mainPlayerAttack.transform.rotation;


        // Weaker for electricity more stronger for fire
        fireImage.fillAmount -= (wavesTime + levelManager.playerIncreaseWavesTime) * Time.deltaTime;

        // Set Fire count to zero then ...
        if (fireImage.fillAmount == 0)
        {
            // back fires count to full
            fireImage.fillAmount = 1;
            // turn off fires, set fire to inactive

            // Set Box back to Non
            mainPlayerAttack.BoxNon();


            // With this false, ScoreKeeper's spawn loop can switch the special-fish spawner back
            // on, from wave 3 while a wave runs.
            mainPlayerAttack.disableSpecialFish = false;

            // At a playerIncreaseWavesTime of 0 the bar drains 0.056 per second and empties about
            // 17.9 seconds after a refill; fillAmount is clamped at 0, so the equality test
            // catches it.
            fireImage.gameObject.SetActive(false);
            capCollider.enabled = false;
            mainPlayerAttack.isSpecialActive = false;
            mainPlayerAttack.BackToIdle();
            gameObject.SetActive(false);
        }

        if (CrossPlatformInputManager.GetButtonDown("Jump"))
        {
            mainPlayerAttack.SpecialAttack();
            particles.Play();
            capCollider.enabled = true;

            mainPlayerAttack.Box();

            // Play audio
            audioSource.Play();

        }

        if (CrossPlatformInputManager.GetButtonUp("Jump"))
        {
            if (mainPlayerAttack)
            {
                mainPlayerAttack.BackToIdle();
                particles.Stop();
                capCollider.enabled = false;

                mainPlayerAttack.BoxNon();
                mainPlayerAttack.BackToIdle();

                audioSource.Stop();
            }
        }
    }

    public void TurnOnFire()
    {
        fireImage.gameObject.SetActive(true);
        // Start has counted the first activation; each later one is counted here.
        if (levelManager)
        {
            levelManager.TotalSpecialFishEaten();
            levelManager.TimesYouWaves();
        }
    }

    public void TurnOffWaves()
    {
        mainPlayerAttack.BackToIdle();
        particles.Stop();
        capCollider.enabled = false;

        mainPlayerAttack.BoxNon();

        audioSource.Stop();
    }

    // Shockwave attack
    private void OnTriggerStay(Collider col)
    {
        // Enemies shrink only while Jump holds the capsule enabled; coins are collected with no
        // such check.
        EnemyAttack enemyAttack = col.gameObject.GetComponent<EnemyAttack>();
        Rotator coin = col.gameObject.GetComponent<Rotator>();

        // If enemy
        if (enemyAttack && capCollider.enabled)
        {
            // Each physics step inside shrinks every axis by playerIncreaseWaves × 0.04 + 2 ×
            // equalizer: with 10 and 0.05 that is 0.4 + 0.1 = 0.5.
            enemyAttack.transform.localScale -= new Vector3(levelManager.playerIncreaseWaves * 0.04f + 2*enemyAttack.equalizer, levelManager.playerIncreaseWaves *0.04f  + 2 * enemyAttack.equalizer, levelManager.playerIncreaseWaves *0.04f + 2 * enemyAttack.equalizer);

            // Any axis at 0.3 or below counts as a kill.
            if((enemyAttack.transform.localScale.z <= 0.3f) || (enemyAttack.transform.localScale.x <= 0.3f) || (enemyAttack.transform.localScale.y <= 0.3f))
            {
                // Destroy takes effect at the end of the frame, so points and gameObject below are
                // still readable.
                Destroy(enemyAttack.gameObject);
                //Call score keeper script
                scoreKeeper.UpdateScore(enemyAttack.points);
                levelManager.PlaySound();
                if(mainPlayerAttack)
                {
                    // Adds 0.3 of a full health bar per kill.
                    mainPlayerAttack.healthImage.fillAmount += 0.3f;
                    mainPlayerAttack.ShowScore(enemyAttack.points, enemyAttack.gameObject);
                    // Size feeds the percentage displays, which show size divided by 7.
                    mainPlayerAttack.size += 4 * mainPlayerAttack.equalizerSize;
                    mainPlayerAttack.CheckIfEatable();
                }
            }

        }

        if (coin)
        {
            mainPlayerAttack.UpdateCoins();
            Destroy(coin.gameObject);
            coinAudio.Play();
        }

    }
}
