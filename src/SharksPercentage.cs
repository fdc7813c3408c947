using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the player's size as a percentage, size divided by 7 and rounded.
/// </summary>
public class SharksPercentage : MonoBehaviour 
{
	Text sizeText;
    MainPlayerAttack mainPlayerAttack;

	// Use this for initialization
	void Start () 
	{
        mainPlayerAttack = FindObjectOfType<MainPlayerAttack>();
		sizeText = GetComponent<Text>();
        sizeText.text = "0%";
	}
		
	// Finally set the size time
	public void ShowSizePercentage()
	{
        // Rounded to the nearest percent: size 350 gives 50%.
        sizeText.text = (Mathf.RoundToInt(mainPlayerAttack.size/7)).ToString() + "%";
	}
}
