using System;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Characters.ThirdPerson;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Does the host's part for the tests: each test starts from an empty scene, and the objects are built
/// as a scene holds them, fields set while inactive, then activated.
/// </summary>
public abstract class SceneTest : IDisposable
{
	protected SceneTest()
	{
		Host.Reset();
	}

	public void Dispose()
	{
		Host.Reset();
	}

	protected static GameObject Inactive(string name, params Type[] components)
	{
		GameObject go = new GameObject(name);
		go.SetActive(false);
		foreach (Type type in components)
		{
			go.AddComponent(type);
		}
		return go;
	}

	protected static T Make<T>(string name = null) where T : Component
	{
		return new GameObject(name ?? typeof(T).Name, typeof(T)).GetComponent<T>();
	}

	protected static T Child<T>(Component parent, string name) where T : Component
	{
		T child = Make<T>(name);
		child.transform.SetParent(parent.transform);
		return child;
	}

	/// <summary>The player with its character, health and body, the new-level panel and the XP popup.</summary>
	protected static MainPlayer Player()
	{
		GameObject go = Inactive("Player", typeof(Rigidbody), typeof(Collider), typeof(ThirdPersonCharacter),
			typeof(ThirdPersonUserControl), typeof(CharLife), typeof(MainPlayer));
		MainPlayer player = go.GetComponent<MainPlayer>();
		player.gosReference = new GameObject[0];
		player.PanelNewLevel = new GameObject("PanelNewLevel");
		player.PanelNewLevel.SetActive(false);
		Make<ShowAddedExp>().text = Make<Text>("AddedExp");
		Make<Healthbars>().bar = Host.Prefab(new GameObject("Bar", typeof(Slider))).GetComponent<Slider>();
		go.SetActive(true);
		return player;
	}

	/// <summary>GameMenu with its panels, the notification panel, and the dialog prefab in Resources.</summary>
	protected static GameMenu Menus()
	{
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
		notification.panel = new GameObject("NotificationPanel");
		notification.icon = Child<Image>(notification.panel.transform, "Icon");
		notification.text = Child<Text>(notification.panel.transform, "Message");
		notification.panel.SetActive(false);
		notification.gameObject.SetActive(true);

		GameMenu menu = Inactive("GameMenu", typeof(GameMenu)).GetComponent<GameMenu>();
		menu.userPanel = Child<RectTransform>(menu, "UserPanel").gameObject;
		menu.endPanel = Child<Button>(menu, "EndPanel").gameObject;
		menu.endPanel.GetComponent<Button>().onClick.AddListener(menu.Replay);
		menu.endPanel.SetActive(false);
		menu.gameObject.SetActive(true);
		return menu;
	}

	/// <summary>A quest kept out of the scene, as the quest system's lists hold them, with its goal below it.</summary>
	protected static BaseQuest QuestPrefab(string name, float time, params Type[] goal)
	{
		BaseQuest quest = Host.Prefab(new GameObject(name, typeof(BaseQuest))).GetComponent<BaseQuest>();
		quest.name = name;
		quest.time = time;
		quest.gold = 50;
		quest.xp = 300;
		quest.icon = new Sprite();
		GameObject goalObject = Inactive(name + " goal", goal);
		goalObject.transform.SetParent(quest.transform);
		goalObject.SetActive(true);
		return quest;
	}

	protected static GTAQuestSystem QuestSystem(params BaseQuest[] story)
	{
		GameObject go = Inactive("Quests", typeof(GTAQuestSystem));
		GTAQuestSystem system = go.GetComponent<GTAQuestSystem>();
		system.quests = story;
		system.randomQuests = new BaseQuest[0];
		go.SetActive(true);
		return system;
	}

	/// <summary>Runs the quest system until it has offered its quest and accepts it; returns the live copy.</summary>
	protected static BaseQuest Accept(GTAQuestSystem system)
	{
		Host.Run(system.questInterval + 0.2f);
		GTAQuestSystem.AcceptQuest();
		Host.Frame(0.1f);
		return system.GetCurrentQuest();
	}
}
