using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Program;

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

	protected static T Make<T>(string name = null) where T : Component
	{
		return new GameObject(name ?? typeof(T).Name, typeof(T)).GetComponent<T>();
	}

	/// <summary>The example's player, and the NPCs' health bars.</summary>
	protected static MainPlayer Player()
	{
		Make<Healthbars>().bar = Host.Prefab(new GameObject("Bar", typeof(Slider))).GetComponent<Slider>();
		return Program.Player();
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
