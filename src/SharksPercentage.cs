using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the player's size as a percentage, size divided by 7 as an integer.
/// </summary>
public class SharksPercentage : MonoBehaviour 
{
	Text sizeText;
    MainPlayerAttack mainPlayerSize;

	// Use this for initialization
	void Start () 
	{
        mainPlayerSize = FindObjectOfType<MainPlayerAttack>();
		sizeText = GetComponent<Text>();
        sizeText.text = "0%".ToString();
	}
		
	// Finally set the size time
	public void ShowSizePercentage()
	{
        // Integer division: size 350 gives 50%.
        sizeText.text = (Mathf.RoundToInt(mainPlayerSize.size/7)).ToString() + "%";
	}
}
