/*
 * Shows and hides the platform's handheld activity indicator: Awake applies the Android style set
 * in the Inspector, Show starts it through a coroutine, and Hide stops it.
 */
using UnityEngine;

public class ActivityIndicator : MonoBehaviour
{
	// Define style in Inspector
	[SerializeField]
	private AndroidActivityIndicatorStyle _androidStyle;

	#region MonoBehavior Callbacks

	private void Awake() => Handheld.SetActivityIndicatorStyle(_androidStyle);

	#endregion

	public void Show() => StartCoroutine(StartActivityIndicator());

	private System.Collections.IEnumerator StartActivityIndicator() 
	{
		Handheld.StartActivityIndicator();
		
		yield return new WaitForSeconds(0f);
	}

	public void Hide() => Handheld.StopActivityIndicator();
}
