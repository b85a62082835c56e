/*
 * Checks quest goals that the player reaches, holds, defuses, races to or drives to, plus a bomb
 * left on its own. Most tests build a quest with QuestPrefab, register it with QuestSystem and
 * start it with Accept, then find the goal scripts on the accepted copy. The player's body or a
 * car triggers goals through OnTriggerEnter and OnTriggerExit messages. Host.Run and Host.Frame
 * move time on, and results are read from GetProgerss, the minimap mark or the objects' active
 * state.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Vehicles.Car;
using Xunit;
using static Program;

/// <summary>Jobs 4 to 8: quest goals the player reaches, holds, defuses, races to or drives to.</summary>
public class GoalTests : SceneTest
{
	[Fact]
	public void TouchingAnItemSetsItsCountAndCompletesOnce()
	{
		MainPlayer player = Player();
		GTAQuestSystem system = QuestSystem(QuestPrefab("Find", 100, typeof(FindItemJob)));
		BaseQuest quest = Accept(system);
		FindItemJob grenades = quest.GetComponentInChildren<FindItemJob>();
		FindItemJob molotov = Child<FindItemJob>(quest, "Molotov");
		grenades.typeItem = FindItemJob.TYPE_ITEM.GRENADES;
		molotov.typeItem = FindItemJob.TYPE_ITEM.MOLOTOV;
		// Grenades keep their default count while the molotov asks for 4, and the player starts
		// with 3 grenades.
		molotov.itemCount = 4;
		player.InventarGrenades = 3;
		Collider body = player.GetComponent<Collider>();
		// The grenade item is touched twice, yet the expected progress of 2 is one per item, so
		// the second touch completes nothing more; molotovs end at 4, the itemCount set above.
		grenades.SendMessage("OnTriggerEnter", body);
		grenades.SendMessage("OnTriggerEnter", body);
		molotov.SendMessage("OnTriggerEnter", body);
		Host.Frame(0.1f);
		Assert.Equal(new[] { 10, 4, 2 }, new[] { player.InventarGrenades, player.InventarMolotov, system.GetProgerss() });
	}

	[Fact]
	public void HoldingThePositionCountsDownOnlyInsideAndLeavingResetsIt()
	{
		MainPlayer player = Player();
		Make<Camera>();
		BaseQuest prefab = QuestPrefab("Hold", 100, typeof(HoldThePos));
		// The hold time of 3 s goes on the prefab so the accepted copy starts with it.
		prefab.transform.GetChild(0).GetComponent<HoldThePos>().time = 3;
		Child<TextMesh>(prefab, "Count");
		GTAQuestSystem system = QuestSystem(prefab);
		BaseQuest quest = Accept(system);
		HoldThePos hold = quest.GetComponentInChildren<HoldThePos>();
		TextMesh text = quest.GetComponentInChildren<TextMesh>();
		Collider body = player.GetComponent<Collider>();
		// A second spent outside the area must not count toward the hold.
		Host.Run(1f);
		hold.SendMessage("OnTriggerEnter", body);
		// 1.5 s inside leave 1.5 of the 3 s, shown as "1", and leaving must clear the text.
		Host.Run(1.5f);
		Assert.Equal("1", text.text);
		hold.SendMessage("OnTriggerExit", body);
		Assert.Equal("", text.text);
		hold.SendMessage("OnTriggerEnter", body);
		// Back inside, 2.5 s fall short of a fresh 3 s and 3.1 s pass it, so the earlier 1.5 s
		// were not kept.
		Host.Run(2.5f);
		Assert.Equal(0, system.GetProgerss());
		Host.Run(0.6f);
		Assert.Equal(1, system.GetProgerss());
	}

	[Fact]
	public void StayingOnABombCompletesTheQuestAndOnlyTheBombThatOpenedTheSliderClosesIt()
	{
		MainPlayer player = Player();
		BaseQuest prefab = QuestPrefab("Bomb", 100, typeof(Bombs));
		Child<Bombs>(prefab, "Second");
		Child<Slider>(prefab, "Slider").gameObject.AddComponent<SliderBomb>().baseQuest = prefab;
		GTAQuestSystem system = QuestSystem(prefab);
		Bombs[] bombs = Accept(system).GetComponentsInChildren<Bombs>();
		// Only the second bomb's time is changed, on the accepted copy, to 2 s.
		bombs[1].timeBombDeactivate = 2;
		GameObject slider = SliderBomb.instance.gameObject;
		Collider body = player.GetComponent<Collider>();
		Assert.False(slider.activeSelf);
		bombs[0].SendMessage("OnTriggerEnter", body);
		// Leaving the second bomb, which was never entered, must not close the slider that the
		// first bomb opened, and the slider is still shown a second later.
		bombs[1].SendMessage("OnTriggerExit", body);
		Host.Run(1f);
		Assert.True(slider.activeSelf);
		bombs[0].SendMessage("OnTriggerExit", body);
		Assert.False(slider.activeSelf);
		bombs[1].SendMessage("OnTriggerEnter", body);
		// On the second bomb, 1.5 s of its 2 s finish nothing and 2.5 s finish the quest. The
		// first bomb's one second earlier added no progress.
		Host.Run(1.5f);
		Assert.Equal(0, system.GetProgerss());
		Host.Run(1f);
		Assert.Equal(1, system.GetProgerss());
	}

	[Fact]
	public void ABombLeftAloneExplodesOnceAfterItsTime()
	{
		Bombs bomb = Inactive("Bomb", typeof(Bombs)).GetComponent<Bombs>();
		// The explosion and the body are children, and the explosion is hidden before the bomb is
		// switched on.
		GameObject boom = bomb.goExplosion = Child<Transform>(bomb, "Explosion").gameObject;
		bomb.goBomb = Child<Transform>(bomb, "Body").gameObject;
		boom.SetActive(false);
		bomb.gameObject.SetActive(true);
		// The bomb must not have gone off at 9.9 s but must have by 10.1 s, with the explosion
		// shown and the body hidden.
		Host.Run(9.9f);
		Assert.False(boom.activeSelf);
		Host.Run(0.2f);
		Assert.True(boom.activeInHierarchy);
		Assert.False(bomb.goBomb.activeSelf);
		// The explosion is hidden again and a second passes, to check that nothing sets it off a
		// second time.
		boom.SetActive(false);
		Host.Run(1f);
		Assert.False(boom.activeSelf);
	}

	[Fact]
	public void ThePlayersCarStartsTheRaceAndWinsItWhileTheRivalFirstFailsIt()
	{
		MiniMapMark mark = Make<MiniMapMark>();
		BaseQuest prefab = QuestPrefab("Race", 100, typeof(Collider), typeof(IndicateObjOnMap), typeof(QuestRaceStartPoint));
		GameObject finish = Inactive("Finish", typeof(Collider), typeof(IndicateObjOnMap), typeof(QuestRaceFinishPoint));
		// The finish starts with its collider and map marker off, so the asserts after the start
		// show that reaching the start turns them on.
		finish.GetComponent<Collider>().enabled = finish.GetComponent<IndicateObjOnMap>().enabled = false;
		finish.transform.SetParent(prefab.transform);
		finish.SetActive(true);
		QuestRaceStartPoint start = prefab.transform.GetChild(0).GetComponent<QuestRaceStartPoint>();
		start.finish_point = finish.transform;
		// The rival prefab's AI starts disabled, so rival.enabled being true shows that the start
		// point switched it on.
		start.enemieCarPref = Host.Prefab(new GameObject("Rival", typeof(Rigidbody), typeof(CarAIControl))).transform;
		start.enemieCarPref.GetComponent<CarAIControl>().enabled = false;
		GTAQuestSystem system = QuestSystem(prefab);
		system.randomQuests = system.quests;
		Collider car = Child<Collider>(Make<CarUserControl>("Car"), "Body");
		// The race runs twice on one quest system, first won by the player's car and then by the
		// rival's body. Both rounds end with the quest gone and progress still 1, so only the
		// player's win counts.
		foreach (bool playerFirst in new[] { true, false })
		{
			BaseQuest quest = Accept(system);
			quest.GetComponentInChildren<QuestRaceStartPoint>().SendMessage("OnTriggerEnter", car);
			QuestRaceFinishPoint end = quest.GetComponentInChildren<QuestRaceFinishPoint>();
			CarAIControl[] rivals = Object.FindObjectsOfType<CarAIControl>();
			// The last rival found is taken because a rival from the earlier round can still be in
			// the scene.
			CarAIControl rival = rivals[rivals.Length - 1];
			Assert.Same(end.transform, mark.target);
			Assert.True(end.GetComponent<Collider>().enabled);
			Assert.True(rival.enabled);
			Assert.Same(end.transform, rival.m_Target);
			end.SendMessage("OnTriggerEnter", playerFirst ? car : Child<Collider>(rival, "Body"));
			Host.Frame(0.1f);
			// quest == null uses the engine's Object comparison, under which a destroyed object
			// equals null, whereas Assert.Null would look at the reference only.
			Assert.True(quest == null);
			Assert.Equal(1, system.GetProgerss());
		}
	}

	[Fact]
	public void TheCarNearItsPointCompletesOnceAndItsMarkPointsThereWhileDriven()
	{
		MiniMapMark mark = Make<MiniMapMark>();
		Transform point = Make<Transform>("Point");
		point.position = new Vector3(20, 0, 0);
		BaseQuest prefab = QuestPrefab("Drive", 100, typeof(IndicateObjOnMap), typeof(CarUserControl), typeof(SitInCar));
		GameObject goal = prefab.transform.GetChild(0).gameObject;
		goal.GetComponent<SitInCar>().nextPoint = point;
		// The car's user control starts disabled, so the mark points at the car first and turns to
		// the goal point only once the car is driven.
		goal.GetComponent<CarUserControl>().enabled = false;
		GTAQuestSystem system = QuestSystem(prefab);
		Accept(system);
		SitInCar car = Object.FindObjectOfType<SitInCar>();
		Assert.Same(car.transform, mark.target);
		car.GetComponent<CarUserControl>().enabled = true;
		// At x 14 the car is 6 from the point and nothing completes. At x 16, 4 away, the quest
		// completes within 0.3 s, so the reach distance lies between 4 and 6.
		car.transform.position = new Vector3(14, 0, 0);
		Host.Frame(0.1f);
		Assert.Same(point, mark.target);
		Assert.Equal(0, system.GetProgerss());
		car.transform.position = new Vector3(16, 0, 0);
		Host.Run(0.3f);
		Assert.Equal(1, system.GetProgerss());
	}
}
