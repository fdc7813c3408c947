using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Fire power-up: sits at an offset from the player, drains its timer bar, and turns enemies red
/// and collects coins while Jump is held.
/// </summary>
public class SimulateFire : MonoBehaviour
{
    private ParticleSystem particles;
    private CapsuleCollider capCollider;
    private MainPlayerAttack mainPlayerAttack;
    // fire timer
    private float fireTime = 0.055f;

    // FireImage Object
    public Image fireImage;
    /// <summary>
    /// Places the flame below and behind the player's pivot.
    /// </summary>
    private Vector3 offset;
    LevelManager levelManager;
    private AudioSource audioSource;
    public AudioClip[] audioClip;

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
        // Player Offset
        offset = new Vector3(0, -7, -7);

        // Level manager
        levelManager = FindObjectOfType<LevelManager>();
        // Start runs once per object: it counts the first activation, TurnOnFire each later one.
        levelManager.TotalSpecialFishEaten();

        // Change scale of fire
        transform.localScale = new Vector3(60 + levelManager.playerIncreaseFire, 60 + levelManager.playerIncreaseFire, 80 + levelManager.playerIncreaseFire);
        levelManager.TimesYouFire();
    }

    // Update is called once per frame
    void Update()
    {
        // Update still drains the bar below without this check, and that part would fail once the
        // player is gone.
        if (mainPlayerAttack)
        {
            transform.position = mainPlayerAttack.transform.position + offset;
            transform.rotation = mainPlayerAttack.transform.rotation;
        }
        

           // Weaker for electricity more stronger for fire
           fireImage.fillAmount -= (fireTime + levelManager.playerIncreaseFireTime) * Time.deltaTime;

           // Set Fire count to zero then ...
           if (fireImage.fillAmount == 0) 
           {
               // back fires count to full
               fireImage.fillAmount = 1;
               // turn off fires, set fire to inactive

               // Set Box back to Non
               mainPlayerAttack.BoxNon();

               // Lets ScoreKeeper spawn special fish again once fire ends.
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
               audioSource.clip = audioClip[0];
               // Clip 0 is the burst sound; PlaySound switches to clip 1.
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

    // Turn on fire from main player attack
    public void TurnOnFire()
    {
        fireImage.gameObject.SetActive(true);
        // Start has counted the first activation; each later one is counted here.
        if (levelManager)
        {
            levelManager.TotalSpecialFishEaten();
            levelManager.TimesYouFire();
        }
    }

    // Turn off fire from offset
    public void TurnOffFire()
    {
        mainPlayerAttack.BackToIdle();
        particles.Stop();
        capCollider.enabled = false;

        mainPlayerAttack.BoxNon();

        audioSource.Stop();
    }

    // Fire Attack Enemies
    private void OnTriggerStay(Collider col)
    {
        EnemyAttack enemyAttack = col.gameObject.GetComponent<EnemyAttack>();
        Rotator coin = col.gameObject.GetComponent<Rotator>();


        if (enemyAttack)
        {
            enemyAttack.Red();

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

    public void PlaySound()
    {
        audioSource.clip = audioClip[1];
        audioSource.Play();
    }
}
