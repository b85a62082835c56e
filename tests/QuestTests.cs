/*
 * Checks the quest system from offer to result. The tests cover which story or random quest is
 * offered once the interval passes, the dialog opened from the quest and info buttons, and
 * accepting a live copy of the prefab. They also cover the progress, rewards, notifications and
 * ending text on success or timeout. Every quest comes from the shared helper with 50 gold and 300
 * XP, and the expected strings and PlayerPrefs values follow from those. Time advances only
 * through the host's Run and Frame calls.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Program;

/// <summary>Jobs 1 to 3: the quest offer, accepting it through the dialog, and its result.</summary>
public class QuestTests : SceneTest
{
	[Fact]
	public void TheStoryQuestAtTheSavedProgressIsOfferedAfterTheInterval()
	{
		BaseQuest second = QuestPrefab("Second", 100);
		// Saved progress 1 picks index 1 of the story list, so the second quest is offered rather
		// than the first.
		PlayerPrefs.SetInt("CurQuest", 1);
		GTAQuestSystem system = QuestSystem(QuestPrefab("First", 100), second);
		QuestUI ui = QuestUi();
		// Half a second before the interval the button must still be hidden; the following second
		// carries the run past it.
		Host.Run(system.questInterval - 0.5f);
		Assert.False(ui.questButton.gameObject.activeSelf);
		Host.Run(1f);
		Assert.True(ui.questButton.gameObject.activeSelf);
		Assert.Same(second.icon, ui.questButton.GetComponent<Image>().sprite);
		Assert.Equal("Second", GTAQuestSystem.curQuestName);
	}

	[Fact]
	public void AnEmptyListOffersNothingUntilTriedAgainAndPastTheStoryARandomQuestIsOffered()
	{
		GTAQuestSystem system = QuestSystem();
		Host.Run(system.questInterval + 0.5f);
		// With no story and no random quests, nothing is offered even after the interval.
		Assert.True(system.GetCurrentQuest() == null);
		system.randomQuests = new[] { QuestPrefab("Random", 0) };
		// A quest added later is only offered at the next attempt, one interval after the first.
		// This run ends half a second short of it, and the next second goes half a second past it.
		Host.Run(system.questInterval - 1f);
		Assert.True(system.GetCurrentQuest() == null);
		Host.Run(1f);
		Assert.Equal("Random", system.GetCurrentQuest().name);
	}

	[Fact]
	public void AcceptStartsALiveCopyClosesTheDialogAndShowsTheCounters()
	{
		Menus();
		BaseQuest prefab = QuestPrefab("Steal", 100);
		prefab.descr = "Take the case";
		prefab.enames = 3;
		GTAQuestSystem system = QuestSystem(prefab);
		QuestUI ui = QuestUi();
		Host.Run(system.questInterval + 0.5f);
		ui.questButton.onClick.Invoke();
		GTADialogWindow dialog = Object.FindObjectOfType<GTADialogWindow>();
		// The title and description come from the prefab, and gold and experience from the
		// helper's 50 and 300.
		Assert.Equal(new[] { "Steal", "Take the case", "50", "300" },
			new[] { dialog.titleText.text, dialog.descrText.text, dialog.goldText.text, dialog.expText.text });
		dialog.acceptButton.onClick.Invoke();
		Host.Frame(0.1f);
		Assert.Null(Object.FindObjectOfType<GTADialogWindow>());
		// The current quest is a different object from the prefab and active in the scene, so
		// accepting instantiates a copy.
		Assert.NotSame(prefab, system.GetCurrentQuest());
		Assert.True(system.GetCurrentQuest().gameObject.activeInHierarchy);
		Host.Run(1.5f);
		Assert.False(ui.questButton.gameObject.activeSelf);
		Assert.True(ui.infoButton.gameObject.activeSelf);
		// About 1.6 seconds after accepting a 100-second quest, 98 seconds remain, shown as 01 :
		// 38; the enemy count repeats enames.
		Assert.Equal("Time left : 01 : 38", ui.timeText.text);
		Assert.Equal("Enemies left : 3", ui.enemyText.text);
	}

	[Fact]
	public void DeclineKeepsTheOfferAndTheInfoButtonOpensTheDialogWithAcceptAlone()
	{
		Menus();
		BaseQuest prefab = QuestPrefab("Steal", 100);
		GTAQuestSystem system = QuestSystem(prefab);
		QuestUI ui = QuestUi();
		Host.Run(system.questInterval + 0.5f);
		ui.questButton.onClick.Invoke();
		GTADialogWindow first = Object.FindObjectOfType<GTADialogWindow>();
		// A second click while a dialog is open opens another one, expected one canvas order above
		// the first.
		ui.questButton.onClick.Invoke();
		GTADialogWindow second = Object.FindObjectsOfType<GTADialogWindow>()[1];
		Assert.Equal(first.GetComponent<Canvas>().sortingOrder + 1, second.GetComponent<Canvas>().sortingOrder);
		// Discarding both dialogs keeps the prefab itself as the offer, with no copy started.
		second.discardButton.onClick.Invoke();
		first.discardButton.onClick.Invoke();
		Host.Run(1f);
		Assert.Null(Object.FindObjectOfType<GTADialogWindow>());
		Assert.Same(prefab, system.GetCurrentQuest());
		Assert.True(ui.questButton.gameObject.activeSelf);

		// After a direct accept, the info button's dialog is expected to show accept but hide
		// discard.
		GTAQuestSystem.AcceptQuest();
		ui.infoButton.onClick.Invoke();
		GTADialogWindow info = Object.FindObjectOfType<GTADialogWindow>();
		Assert.True(info.acceptButton.gameObject.activeSelf);
		Assert.False(info.discardButton.gameObject.activeSelf);
	}

	[Fact]
	public void SuccessRaisesProgressRewardsAndShowsTheEndingForFiveSeconds()
	{
		GameMenu menu = Menus();
		BaseQuest prefab = QuestPrefab("Steal", 100);
		prefab.ending_text = "The case is ours";
		prefab.endingComix = Host.Prefab(new GameObject("Comix", typeof(RectTransform))).transform;
		GTAQuestSystem system = QuestSystem(prefab);
		QuestUI ui = QuestUi();
		// Completed(true) on the live copy starts the success path checked below: progress,
		// achievement, gold, XP, ending and notification.
		Accept(system).Completed(true);
		Host.Frame(0.1f);
		Assert.Equal(1, system.GetProgerss());
		Assert.Equal(1, PlayerPrefs.GetInt("Achievement Quest completed"));
		Assert.Equal(50, PlayerPrefs.GetInt("Gold"));
		Assert.Equal(300, AchievementsManager.CurrentXP);
		// The ending prefab's clone becomes the first child of the user panel.
		Assert.Equal("Comix(Clone)", menu.userPanel.transform.GetChild(0).name);
		Assert.Equal("Quest completed", UINotification.instance.text.text);
		Assert.Equal("The case is ours", ui.doneText.text);
		// The ending text is still shown at 4.5 seconds and is gone at 5.
		Host.Run(4.5f);
		Assert.True(ui.doneText.gameObject.activeSelf);
		Host.Run(0.5f);
		Assert.False(ui.doneText.gameObject.activeSelf);
	}

	[Fact]
	public void RunningOutOfTimeFailsKeepsTheProgressAndOffersAgainAfterTheInterval()
	{
		Menus();
		GTAQuestSystem system = QuestSystem(QuestPrefab("Steal", 2));
		QuestUI ui = QuestUi();
		Accept(system);
		// The two-second quest times out during this run.
		Host.Run(2f);
		Assert.Equal("Quest failed", UINotification.instance.text.text);
		Assert.Equal(0, system.GetProgerss());
		Assert.Equal(0, PlayerPrefs.GetInt("Gold"));
		// After a failure the next offer again waits a full interval, checked half a second either
		// side of it.
		Host.Run(system.questInterval - 0.5f);
		Assert.False(ui.questButton.gameObject.activeSelf);
		Host.Run(1f);
		Assert.True(ui.questButton.gameObject.activeSelf);
	}
}
