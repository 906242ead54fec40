/*
 * On each enable, shows the connect button only when FBController is enabled and nobody is logged
 * in.
 */
using UnityEngine;

public class OptionsController : MonoBehaviour
{
	[SerializeField] private GameObject connectFBButton;

	void OnEnable()
	{
		connectFBButton.SetActive (FBController.enabled && !Facebook.Unity.FB.IsLoggedIn);
	}
}
