using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A fish icon: once the player reaches this fish's size, the bubble shows it can be eaten.
/// </summary>
public class FishIsEnabled : MonoBehaviour
{
	public float size;
	public bool isEnabled;

	MainPlayerAttack mainPlayerAttack;

	void Start()
	{
		mainPlayerAttack = FindObjectOfType<MainPlayerAttack>();
	}

	public void CheckToEat()
	{
		// ShowFishBubble grows the player on every call, so an icon is shown only once
		if (isEnabled || mainPlayerAttack.size < size)
		{
			return;
		}
		isEnabled = true;
		mainPlayerAttack.ShowFishBubble(GetComponent<RawImage>());

		// fishies stays a valid index into fishesImage
		if (mainPlayerAttack.fishies < mainPlayerAttack.fishesImage.Length - 1)
		{
			mainPlayerAttack.fishies++;
		}
	}
}
