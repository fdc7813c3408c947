using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Ice power-up: sits at an offset from the player, drains its timer bar, and slows enemies, turns
/// them blue and collects coins while Jump is held.
/// </summary>
public class SimulateIce : MonoBehaviour 
{
	private ParticleSystem particles;
    private CapsuleCollider capCollider;
    private MainPlayerAttack mainPlayerAttack;

    // FireImage Object
    public Image iceImage;

    // fire timer
    private float iceTime = 0.055f;

    // Level Manager
    LevelManager levelManager;
    private AudioSource audioSource;
    private Vector3 offset;
    public AudioSource coinAudio;

    // Use this for initialization
    void Start()
    {

        // Set before anything else so Update never moves the ice with a zero offset.
        offset = new Vector3(0, -7, -7);
        // Particle System fire
        particles = GetComponent<ParticleSystem>();
        mainPlayerAttack = FindObjectOfType<MainPlayerAttack>();
        audioSource = GetComponent<AudioSource>();
        particles.Stop();
        // Box Collider
        capCollider = GetComponent<CapsuleCollider>();
        capCollider.enabled = false;

        // Level Manager
        levelManager = FindObjectOfType<LevelManager>();
        levelManager.TotalSpecialFishEaten();

        // Change scale of fire
        transform.localScale = new Vector3(60 + levelManager.playerIncreaseIce, 60 + levelManager.playerIncreaseIce, 90 + levelManager.playerIncreaseIce);
        levelManager.TimesYouIce();
    }

    // Update is called once per frame
    void Update()
    {

        transform.position = mainPlayerAttack.transform.position + offset;
        transform.rotation = mainPlayerAttack.transform.rotation;


        // Weaker for electricity more stronger for fire
        iceImage.fillAmount -= (iceTime + levelManager.playerIncreaseIceTime) * Time.deltaTime;

        // Set Fire count to zero then ...
        if (iceImage.fillAmount == 0)
        {
            // back fires count to full
            iceImage.fillAmount = 1;
            // turn off fires, set fire to inactive

            // Set Box back to Non
            mainPlayerAttack.BoxNon();

            // Lets ScoreKeeper spawn special fish again once ice ends.
            mainPlayerAttack.disableSpecialFish = false;

            iceImage.gameObject.SetActive(false);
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

                audioSource.Stop();
            }

        }
    }

    public void TurnOnFire()
    {
        iceImage.gameObject.SetActive(true);
        // Start has counted the first activation; each later one is counted here.
        if (levelManager)
        {
            levelManager.TotalSpecialFishEaten();
            levelManager.TimesYouIce();
        }
    }

    public void TurnOffIce()
    {
        mainPlayerAttack.BackToIdle();
        particles.Stop();
        capCollider.enabled = false;

        mainPlayerAttack.BoxNon();

        audioSource.Stop();
    }

    private void OnTriggerStay(Collider col)
    {
        EnemyAttack enemyAttack = col.gameObject.GetComponent<EnemyAttack>();
        Rotator coin = col.gameObject.GetComponent<Rotator>();


        if (enemyAttack)
        {
            // Runs every physics step that the enemy stays inside, not once per contact.
            enemyAttack.SlowDownFish();
            enemyAttack.Blue();

        }

        if (coin)
        {
            mainPlayerAttack.UpdateCoins();
            // Off, so the coin is counted once while it waits to be removed.
            col.enabled = false;
            coin.transform.localScale -= new Vector3(0.1f, 0.1f, 0.1f);
            Destroy(coin.gameObject, 0.1f);
            coinAudio.Play();
        }
    }
}
