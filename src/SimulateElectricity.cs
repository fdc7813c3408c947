using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Electric power-up: follows the player, drains its timer bar, and turns enemies green and
/// collects coins while Jump is held.
/// </summary>
public class SimulateElectricity : MonoBehaviour 
{
	private ParticleSystem particles;
    private CapsuleCollider capCollider;
    private MainPlayerAttack mainPlayerAttack;
    private AudioSource audioSource;


    // fire timer
    private float electricityTime = 0.055f;

    // FireImage Object
    public Image fireImage;
    LevelManager levelManager;

    public AudioSource coinAudio;

    // Use this for initialization
    void Start()
    {
        // Particle System fire
        particles = GetComponent<ParticleSystem>();
        mainPlayerAttack = FindObjectOfType<MainPlayerAttack>();
        audioSource = GetComponent<AudioSource>();
        particles.Stop();
        // Box Collider
        capCollider = GetComponent<CapsuleCollider>();
        capCollider.enabled = false;

        levelManager = FindObjectOfType<LevelManager>();
        // Start runs once per object: it counts the first activation, TurnOnFire each later one.
        levelManager.TotalSpecialFishEaten();

        // Change scale of fire
        transform.localScale = new Vector3(4 + levelManager.playerIncreaseElectricity, 3 + levelManager.playerIncreaseElectricity, 7 + levelManager.playerIncreaseElectricity);

    }

    // Update is called once per frame
    void Update()
    {

        transform.position = mainPlayerAttack.transform.position;
        transform.rotation = mainPlayerAttack.transform.rotation;

        


        // Weaker for electricity more stronger for fire
        fireImage.fillAmount -= (electricityTime + levelManager.playerIncreaseElectricityTime) * Time.deltaTime;

        // Set Fire count to zero then ...
        if (fireImage.fillAmount == 0)
        {
            // back fires count to full
            fireImage.fillAmount = 1;
            // turn off fires, set fire to inactive

            // Set Box back to Non
            mainPlayerAttack.BoxNon();

            // Lets ScoreKeeper spawn special fish again once the power-up ends.
            mainPlayerAttack.disableSpecialFish = false;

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
            // Guards against the player object having been destroyed before Jump is released.
            if(mainPlayerAttack)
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
        fireImage.gameObject.SetActive(true);
        // Start has counted the first activation; each later one is counted here.
        if (levelManager)
        {
            levelManager.TotalSpecialFishEaten();
        }
    }

    public void TurnOffElectricity()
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
            enemyAttack.Green();

        }

        if (coin)
        {
            mainPlayerAttack.UpdateCoins();
            // Off, so the coin is counted once while it waits to be removed.
            col.enabled = false;
            coin.transform.localScale -= new Vector3(0.1f, 0.1f, 0.1f);
            // The short delay lets the shrink show before the coin is removed.
            Destroy(coin.gameObject, 0.1f);
            coinAudio.Play();
        }
    }
}
