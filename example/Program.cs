/*
 * Builds a small scene by hand the way the engine would load it, then drives it frame by frame. It
 * waits for the quest button to appear, clicks it and accepts the dialog. It then puts the player
 * on the crate and sends the trigger that physics would, printing what each step shows. Objects
 * whose scripts read their fields when they wake are built inactive and switched on once those
 * fields are set. The dialog and the quest are kept out of the scene as prefabs, and each step
 * reads the state the earlier ones left, so the order of calls matters.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Characters.ThirdPerson;

/// <summary>
/// The start: does the engine's part for a small scene (the player, one story quest to find a crate of grenades,
/// the quest UI and menus), plays it through and prints what the game shows. The tests build their scenes
/// with the same parts.
/// </summary>
public static class Program
{
	/// <summary>An object built inactive, as a scene holds it: set its fields, then SetActive(true).</summary>
	public static GameObject Inactive(string name, params System.Type[] components)
	{
		GameObject go = new GameObject(name);
		// Deactivating before any component is added keeps Awake and OnEnable from running until
		// the caller, having filled in the fields, calls SetActive(true).
		go.SetActive(false);
		foreach (System.Type type in components)
		{
			go.AddComponent(type);
		}
		return go;
	}

	public static T Child<T>(Component parent, string name) where T : Component
	{
		// The child is built active with no parent, so a script of type T gets its Awake here,
		// before it is parented.
		T child = new GameObject(name, typeof(T)).GetComponent<T>();
		child.transform.SetParent(parent.transform);
		return child;
	}

	/// <summary>The player with its character, health and body, the new-level panel and the XP popup.</summary>
	public static MainPlayer Player()
	{
		GameObject go = Inactive("Player", typeof(Rigidbody), typeof(Collider), typeof(ThirdPersonCharacter),
			typeof(ThirdPersonUserControl), typeof(CharLife), typeof(MainPlayer));
		MainPlayer player = go.GetComponent<MainPlayer>();
		player.gosReference = new GameObject[0];
		player.PanelNewLevel = Inactive("PanelNewLevel");
		ShowAddedExp addedExp = new GameObject("AddedExp", typeof(ShowAddedExp)).GetComponent<ShowAddedExp>();
		addedExp.text = Child<Text>(addedExp, "Text");
		go.SetActive(true);
		return player;
	}

	public static QuestUI QuestUi()
	{
		QuestUI ui = Inactive("QuestUI", typeof(QuestUI)).GetComponent<QuestUI>();
		ui.questButton = Child<Button>(ui, "QuestButton");
		ui.questButton.gameObject.AddComponent<Image>();
		ui.infoButton = Child<Button>(ui, "InfoButton");
		ui.enemyText = Child<Text>(ui, "Enemies");
		ui.timeText = Child<Text>(ui, "Time");
		ui.doneText = Child<Text>(ui, "Done");
		ui.questButton.onClick.AddListener(ui.QuestButton_OnClick);
		ui.infoButton.onClick.AddListener(ui.InfoButton_OnClick);
		ui.gameObject.SetActive(true);
		return ui;
	}

	/// <summary>The dialog prefab in Resources, GameMenu with its panels, and the notification panel.</summary>
	public static GameMenu Menus()
	{
		// Marked out of the scene before anything is added, so the window's scripts get no Awake
		// and the object is not found; Host.Resource then registers it under the name
		// GTADialogWindow.
		GameObject dialog = Host.Prefab(new GameObject("GTADialogWindow"));
		dialog.AddComponent<Canvas>();
		GTADialogWindow window = dialog.AddComponent<GTADialogWindow>();
		window.acceptButton = Child<Button>(window, "Accept");
		window.discardButton = Child<Button>(window, "Decline");
		window.titleText = Child<Text>(window, "Title");
		window.descrText = Child<Text>(window, "Description");
		window.goldText = Child<Text>(window, "Gold");
		window.expText = Child<Text>(window, "XP");
		Host.Resource("GTADialogWindow", dialog);

		UINotification notification = Inactive("Notification", typeof(UINotification)).GetComponent<UINotification>();
		notification.panel = Inactive("NotificationPanel");
		notification.icon = Child<Image>(notification.panel.transform, "Icon");
		notification.text = Child<Text>(notification.panel.transform, "Message");
		notification.gameObject.SetActive(true);

		GameMenu menu = Inactive("GameMenu", typeof(GameMenu)).GetComponent<GameMenu>();
		menu.userPanel = Child<RectTransform>(menu, "UserPanel").gameObject;
		menu.endPanel = Child<Button>(menu, "EndPanel").gameObject;
		menu.endPanel.GetComponent<Button>().onClick.AddListener(menu.Replay);
		// Hidden before the menu goes live; GameMenu.OnEnd shows it and sets timeScale to 0, and
		// clicking it runs Replay.
		menu.endPanel.SetActive(false);
		menu.gameObject.SetActive(true);
		return menu;
	}

	public static void Main()
	{
		MainPlayer player = Player();

		// The quest is a prefab too, so its BaseQuest stays out of the scene and gets no messages.
		BaseQuest quest = Host.Prefab(new GameObject("Quest")).AddComponent<BaseQuest>();
		quest.name = "Lost crate";
		quest.descr = "Find the crate of grenades at the docks.";
		quest.ending_text = "The crate is yours.";
		quest.time = 120f;
		quest.gold = 100;
		quest.xp = 250;
		quest.icon = new Sprite { name = "crate" };
		FindItemJob crate = Child<FindItemJob>(quest, "Crate");
		crate.typeItem = FindItemJob.TYPE_ITEM.GRENADES;
		crate.itemCount = 5;
		crate.transform.position = new Vector3(40f, 0f, 12f);

		GTAQuestSystem system = Inactive("QuestSystem", typeof(GTAQuestSystem)).GetComponent<GTAQuestSystem>();
		// Set while the system is inactive, so the list is in place before its Awake and OnEnable
		// run.
		system.quests = new[] { quest };
		system.randomQuests = new BaseQuest[0];
		system.gameObject.SetActive(true);
		QuestUI ui = QuestUi();
		Menus();
		// UINotification.Awake filled this in when Menus activated the notification object.
		UINotification notification = UINotification.instance;

		do
		{
			// Each frame adds 0.1 s at timeScale 1, so the time printed below is a whole number of
			// tenths.
			Host.Frame(0.1f);
		}
		while (!ui.questButton.gameObject.activeSelf);
		System.Console.WriteLine("{0:F1} s: the quest button shows the icon \"{1}\"", Time.time, ui.questButton.GetComponent<Image>().sprite.name);

		ui.questButton.onClick.Invoke();
		// The prefab is out of the scene, so only a window placed in the scene can be found here.
		GTADialogWindow shown = Object.FindObjectOfType<GTADialogWindow>();
		System.Console.WriteLine("Dialog: {0} - {1} Gold {2}, XP {3}", shown.titleText.text, shown.descrText.text, shown.goldText.text, shown.expText.text);
		shown.acceptButton.onClick.Invoke();
		// Runs ceil(2 / 0.1 - 0.001) = 20 frames of 0.1 s.
		Host.Run(2f);
		System.Console.WriteLine("Accepted; {0}", ui.timeText.text);

		FindItemJob goal = system.GetCurrentQuest().GetComponentInChildren<FindItemJob>();
		player.transform.position = goal.transform.position;
		// Physics is not simulated, so the trigger is sent by hand, with the player already moved
		// onto the crate.
		goal.SendMessage("OnTriggerEnter", player.GetComponent<Collider>());
		// One more frame gives coroutines, invokes and deferred destroys started by the trigger
		// their turn.
		Host.Frame(0.1f);
		System.Console.WriteLine("Notification: {0}", notification.text.text);
		System.Console.WriteLine("Ending: {0}", ui.doneText.text);
		// Gold is read straight from PlayerPrefs under the key AchievementsManager.AddGold writes.
		System.Console.WriteLine("Gold {0}, XP {1}, grenades {2}", PlayerPrefs.GetInt("Gold"), AchievementsManager.CurrentXP, player.InventarGrenades);
	}
}
