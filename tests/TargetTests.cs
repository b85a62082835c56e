/*
 * Checks quest goals built as children of the quest prefab. They cover a target whose death
 * completes the quest, one whose death fails it, and a car that stops and releases a driver after
 * enough damage and completes on further damage. They also cover props removed on any result, and
 * minimap marks claimed and released by indicated objects. TargetQuest adds the player and health
 * bars first, then a quest whose goal carries the character components plus the chosen goal type.
 */
using UnityEngine;
using UnityStandardAssets.Characters.ThirdPerson;
using Xunit;
using static Program;

/// <summary>Jobs 9 to 13: quest targets to kill, protect or stop, quest props and map marks.</summary>
public class TargetTests : SceneTest
{
	static GTAQuestSystem TargetQuest(System.Type goal)
	{
		Player();
		return QuestSystem(QuestPrefab("Target", 100, typeof(CharLife), typeof(Collider), typeof(Animator), typeof(ThirdPersonCharacter), typeof(IndicateObjOnMap), goal));
	}

	[Fact]
	public void TheTargetsFatalHitCompletesTheQuestAndHidesItsMark()
	{
		MiniMapMark mark = Make<MiniMapMark>();
		GTAQuestSystem system = TargetQuest(typeof(IsDieThenQuestComplete));
		Accept(system);
		CharLife target = Object.FindObjectOfType<IsDieThenQuestComplete>().GetComponent<CharLife>();
		// Damage of 4 leaves progress at 0 and the mark on the target; the further 6 completes the
		// quest and frees the mark.
		target.SetDamage(4);
		Host.Frame(0.1f);
		Assert.Equal(0, system.GetProgerss());
		Assert.Same(target.transform, mark.target);
		target.SetDamage(6);
		Host.Frame(0.1f);
		Assert.Equal(1, system.GetProgerss());
		Assert.Null(mark.target);
	}

	[Fact]
	public void TheProtectedTargetsDeathFailsTheQuestAndAnyResultRemovesTheGuard()
	{
		GTAQuestSystem system = TargetQuest(typeof(IsDieThenQuestFail));
		BaseQuest quest = Accept(system);
		IsDieThenQuestFail guard = Object.FindObjectOfType<IsDieThenQuestFail>();
		guard.GetComponent<CharLife>().SetDamage(10);
		// After the guarded target dies, both the accepted copy and the guard are destroyed and
		// progress does not rise.
		Host.Run(0.2f);
		Assert.True(quest == null);
		Assert.True(guard == null);
		Assert.Equal(0, system.GetProgerss());
		// The next offer is accepted and succeeds, and the guard on that copy must be gone too.
		Accept(system).Completed(true);
		Host.Frame(0.1f);
		Assert.Null(Object.FindObjectOfType<IsDieThenQuestFail>());
	}

	[Fact]
	public void DamageToMinHealthStopsTheCarAndSendsOutADriverAndItsDestructionCompletes()
	{
		MainPlayer player = Player();
		BaseQuest prefab = QuestPrefab("Stop", 100, typeof(RCC_AICarController), typeof(IsDamageThenStopCar));
		prefab.transform.GetChild(0).GetComponent<IsDamageThenStopCar>().goPrefabNPS = Host.Prefab(new GameObject("Driver", typeof(AIChar)));
		GTAQuestSystem system = QuestSystem(prefab);
		CarLife car = Accept(system).GetComponentInChildren<CarLife>();
		RCC_CarControllerV3 engine = car.GetComponent<RCC_CarControllerV3>();
		// Damage of 519 leaves the engine running with no driver. One more point stops the car,
		// removes its AI controller and spawns a single driver attacking the player.
		car.SetDamage(519);
		Host.Frame(0.1f);
		Assert.True(engine.engineRunning);
		Assert.Null(Object.FindObjectOfType<AIChar>());
		car.SetDamage(1);
		Host.Run(0.2f);
		Assert.False(engine.engineRunning || engine.canControl);
		Assert.Null(car.GetComponent<RCC_AICarController>());
		Assert.Same(player.transform, Assert.Single(Object.FindObjectsOfType<AIChar>()).attakedTarget);
		Assert.Equal(0, system.GetProgerss());
		// The further 480 is expected to complete the quest.
		car.SetDamage(480);
		Host.Frame(0.1f);
		Assert.Equal(1, system.GetProgerss());
	}

	[Fact]
	public void AnyQuestResultDestroysTheProps()
	{
		GTAQuestSystem system = QuestSystem(QuestPrefab("Steal", 1));
		// The first prop exists before a one-second quest that fails during Run(1f); the second is
		// made before a quest that succeeds. Both must end destroyed.
		GameObject failed = Make<IsQuestCompleteThenDestroyGO>().gameObject;
		Accept(system);
		Assert.True(failed != null);
		Host.Run(1f);
		GameObject succeeded = Make<IsQuestCompleteThenDestroyGO>().gameObject;
		Accept(system).Completed(true);
		Host.Frame(0.1f);
		Assert.True(failed == null && succeeded == null);
	}

	[Fact]
	public void AnObjectClaimsAFreeMarkAndReleasesItWhenDisabled()
	{
		MiniMapMark mark = Make<MiniMapMark>();
		IndicateObjOnMap first = Make<IndicateObjOnMap>("First");
		IndicateObjOnMap second = Make<IndicateObjOnMap>("Second");
		// The first indicator claims the only free mark, so the second gets none.
		Assert.Same(first.transform, mark.target);
		Assert.Null(second.Mark);
		first.enabled = false;
		Assert.Null(mark.target);
		// Toggling the second indicator off and on lets it claim the mark the first released.
		// After a frame, the mark follows its position.
		second.enabled = false;
		second.enabled = true;
		second.transform.position = new Vector3(1, 2, 3);
		Host.Frame(0.1f);
		Assert.Same(mark, second.Mark);
		Assert.Equal(second.transform.position, mark.transform.position);
	}
}
