using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Holds the level's tuning, set in the scene, and keeps the player's statistics across games in PlayerPrefs.
/// </summary>
public class LevelManager : MonoBehaviour
{
	// Upgrades read by the player, the power-ups and the special fish spawner
	public float playerHealth;
	public float playerSpeed;
	public float playerTilt;
	public float playerIncreaseFire;
	public float playerIncreaseFireTime;
	public float playerIncreaseIce;
	public float playerIncreaseIceTime;
	public float playerIncreaseElectricity;
	public float playerIncreaseElectricityTime;
	public float playerIncreaseWaves;
	public float playerIncreaseWavesTime;
	public float playerIncreaseSpecialFishTime;

	// Running total of all points; ScoreKeeper adds to it, then TotalScore keeps it
	public int totalScore;

	// Show an ad when the game is over
	public bool adDemand;

	AudioSource audioSource;
	ScoreKeeper scoreKeeper;
	MainPlayerAttack mainPlayerAttack;

	void Start()
	{
		audioSource = GetComponent<AudioSource>();
		scoreKeeper = FindObjectOfType<ScoreKeeper>();
		mainPlayerAttack = FindObjectOfType<MainPlayerAttack>();
		totalScore = PlayerPrefs.GetInt("TotalScore");
	}

	public void TotalScore()
	{
		PlayerPrefs.SetInt("TotalScore", totalScore);
	}

	public void TotalFishEaten() { AddOne("TotalFishEaten"); }
	public void TimeAteKillerWhale() { AddOne("TimeAteKillerWhale"); }
	public void TimeAteWhaleShark() { AddOne("TimeAteWhaleShark"); }
	public void TimesYouWon() { AddOne("TimesYouWon"); }
	public void TimesYouBeenEaten() { AddOne("TimesYouBeenEaten"); }
	public void TimesDiedOfHealth() { AddOne("TimesDiedOfHealth"); }
	public void TotalDiamonds() { AddOne("TotalDiamonds"); }
	public void UpdateCoins() { AddOne("Coins"); }
	public void TotalSpecialFishEaten() { AddOne("TotalSpecialFishEaten"); }
	public void TimesYouFire() { AddOne("TimesYouFire"); }
	public void TimesYouIce() { AddOne("TimesYouIce"); }
	public void TimesYouWaves() { AddOne("TimesYouWaves"); }
	public void TotalWaves() { AddOne("TotalWaves"); }

	public void MostEatenFishInGame()
	{
		KeepBest("MostEatenFishInGame", mainPlayerAttack.currentEatenFish);
	}

	public void BestPercentage(int percentage)
	{
		KeepBest("BestPercentage", percentage);
	}

	// Shows the badge when this game's score beats the highest kept
	public void HighestScoreInGame(GameObject badge)
	{
		if (KeepBest("HighestScore", scoreKeeper.score))
		{
			badge.SetActive(true);
		}
	}

	public void PlaySound()
	{
		audioSource.Play();
	}

	public void ShowDemandAd()
	{
		Advertisement.Show();
	}

	void AddOne(string key)
	{
		PlayerPrefs.SetInt(key, PlayerPrefs.GetInt(key) + 1);
	}

	bool KeepBest(string key, int value)
	{
		if (value <= PlayerPrefs.GetInt(key))
		{
			return false;
		}
		PlayerPrefs.SetInt(key, value);
		return true;
	}
}
