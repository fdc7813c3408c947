using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

/// <summary>
/// The mobile up/down buttons' handler for the virtual axis that it names.
/// </summary>
public class ButtonHandler : MonoBehaviour
{
	public string Name;

	public void SetAxisNeutralState()
	{
		CrossPlatformInputManager.SetAxisZero(Name);
	}
}
