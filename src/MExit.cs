/*
 * Confirmation dialog: Start sets the prompt, makes confirm set AdsManager's exitAds flag and then
 * show an interstitial, makes cancel hide the dialog, and half-dims the backdrop.
 */
using UnityEngine;

public class MExit : MonoBehaviour 
{
	public MButton	accessBtn;
	public MButton	cancelBtn;

	public MLabel	text;

	public GameObject	back;

	void Start () 
	{
		text.text = "Are you sure?";

		accessBtn.onClick = (MButton a) =>
		{
			AdsManager.Instance.exitAds = true;
			AdsManager.Instance.ShowInterstitial();
		};
		
		cancelBtn.onClick = (MButton a) =>
		{
			// Start runs only once per object, so the handlers stay wired when the dialog is shown
			// again.
			gameObject.SetActive(false);
		};
		
		back.GetComponent<MSprite>().alpha = 0.5f;
	}
	
	void Update () 
	{
	}
}
