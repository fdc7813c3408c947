using UnityEngine;

/// <summary>
/// A fish that the player can eat or be eaten by; the power-ups tint, slow and shrink it.
/// </summary>
public class EnemyAttack : MonoBehaviour
{
	// 590 is the killer whale and 650 the whale shark
	public int size;
	public int points;

	// How fast the waves power shrinks it
	public float equalizer;

	Animator anim;
	AudioSource audioSource;
	Renderer fishRenderer;
	EnemyMover enemyMover;
	bool onFire;

	void Start()
	{
		anim = GetComponent<Animator>();
		audioSource = GetComponent<AudioSource>();
		fishRenderer = GetComponent<Renderer>();
		enemyMover = GetComponent<EnemyMover>();
	}

	public int Attack()
	{
		return size;
	}

	public void Bite()
	{
		anim.SetTrigger("Bite");
	}

	public void PlayDeath()
	{
		audioSource.Play();
	}

	public void Red()
	{
		// The fire's second sound plays when the fish first catches fire
		if (!onFire)
		{
			onFire = true;
			FindObjectOfType<SimulateFire>().PlaySound();
		}
		fishRenderer.material.color = Color.red;
	}

	public void Blue()
	{
		fishRenderer.material.color = Color.blue;
	}

	public void Green()
	{
		fishRenderer.material.color = Color.green;
	}

	// Called every frame the fish stays in the ice, so it sets the speed rather than lowering it
	public void SlowDownFish()
	{
		enemyMover.speedFactor = 0.5f;
	}
}
