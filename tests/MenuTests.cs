/*
 * Exercises four menu behaviours in an emptied scene: shop purchases that pay out only while
 * marked paid, the exit dialog's confirm and cancel buttons, the canvas order of a new window, and
 * a background fade that panels show and a synchronizer toggles. Each test builds its objects,
 * advances frames through the host, then checks component fields, PlayerPrefs and activation.
 */
using UnityEngine;
using Xunit;
using static Program;

/// <summary>Jobs 16 to 19: shop rewards, the exit dialog, windows and the background fade.</summary>
public class MenuTests : SceneTest
{
	[Fact]
	public void APaidGoldPackAddsGoldARemoveAdsWeekDisablesThatAdAndAnUnpaidPurchaseGivesNothing()
	{
		AdsManager ads = Make<AdsManager>();
		Make<ShopListener>();
		ShopItem gold = new ShopItem { id = "Gold3", buyCount = 500 };
		// This purchase happens before the paid flag is set, so the zero gold asserted next shows
		// that an unpaid purchase grants nothing.
		Shop.Buy(gold);
		Assert.Equal(0, PlayerPrefs.GetInt("Gold"));
		Shop.MarkPaidForTests(true);
		// The finally clears the paid flag even if a purchase throws, so later tests start unpaid.
		try
		{
			Shop.Buy(gold);
			Shop.Buy(new ShopItem { id = "RemoveInterstitialAdsWeek" });
		}
		finally
		{
			Shop.MarkPaidForTests(false);
		}
		// After the week purchase, a request for an interstitial is expected to leave the shown
		// count at zero.
		ads.ShowInterstitial();
		Assert.Equal(500, PlayerPrefs.GetInt("Gold"));
		Assert.Equal(0, ads.interstitialsShown);
	}

	[Fact]
	public void TheExitDialogAsksOnAHalfTransparentBackConfirmShowsTheAdAndQuitsCancelHidesIt()
	{
		AdsManager ads = Make<AdsManager>();
		GameObject go = Inactive("Exit", typeof(MExit));
		MExit exit = go.GetComponent<MExit>();
		exit.accessBtn = Child<MButton>(exit, "Yes");
		exit.cancelBtn = Child<MButton>(exit, "No");
		exit.text = Child<MLabel>(exit, "Question");
		exit.back = Child<MSprite>(exit, "Back").gameObject;
		// The buttons, label and background are assigned while the object is inactive and only
		// then activated, in the order a scene would load them.
		go.SetActive(true);
		Host.Frame(0.1f);
		Assert.Equal("Are you sure?", exit.text.text);
		Assert.Equal(0.5f, exit.back.GetComponent<MSprite>().alpha);
		int quits = 0;
		System.Action quit = () => quits++;
		// The handler counts raises of Application.quitting during the confirm click only, because
		// it is removed right after.
		Application.quitting += quit;
		exit.accessBtn.SendMessage("OnMouseUpAsButton");
		Application.quitting -= quit;
		Assert.Equal(new[] { 1, 1 }, new[] { ads.interstitialsShown, quits });
		exit.cancelBtn.SendMessage("OnMouseUpAsButton");
		Assert.False(go.activeSelf);
	}

	[Fact]
	public void ShowingAWindowPutsItsCanvasOneAboveTheHighest()
	{
		// With orders 5 and 3 in the scene the highest is 5, so the new window is expected at 6.
		Make<Canvas>("Hud").sortingOrder = 5;
		Make<Canvas>("Map").sortingOrder = 3;
		Assert.Equal(6, Make<BaseWindow>().GetComponent<Canvas>().sortingOrder);
	}

	[Fact]
	public void AFadeHidesFadeAttachShowsTheBackgroundAndStateSynchronizeFindsHiddenFadesByName()
	{
		GameObject fade = new GameObject("Fade_BackGround", typeof(Canvas), typeof(Fade));
		Host.Frame(0.1f);
		Assert.False(fade.activeSelf);
		GameObject panel = Inactive("Panel", typeof(FadeAttach));
		FadeAttach attach = panel.GetComponent<FadeAttach>();
		attach.isSortorder = true;
		attach.sortingOrder = 7;
		panel.SetActive(true);
		Host.Frame(0.1f);
		Assert.True(fade.activeSelf);
		Assert.Equal(7, fade.GetComponent<Canvas>().sortingOrder);
		panel.SetActive(false);
		Assert.False(fade.activeSelf);

		GameObject other = new GameObject("Other");
		// Enabling the synchronizer deactivates its targets and disabling it activates them. The
		// first entry references its object directly and the second only by name. The fade is
		// inactive here, so reaching it by name shows that hidden objects are found.
		GameObject sync = Inactive("Sync", typeof(StateSynchronize));
		sync.GetComponent<StateSynchronize>().reffrence = new[]
		{
			new StateSynchronize.Reffrence { go = other },
			new StateSynchronize.Reffrence { goName = "Fade_BackGround" }
		};
		sync.SetActive(true);
		Assert.False(other.activeSelf);
		sync.SetActive(false);
		Assert.True(other.activeSelf);
		Assert.True(fade.activeSelf);
	}
}
