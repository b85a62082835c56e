/*
 * Checks character damage, death and the player's saved progress in small scenes built by the
 * Program helpers, and every test makes the player with Player(). Hits arrive as direct calls such
 * as SetDamage or as an OnCollisionEnter message. The clock moves with Host.Frame for one step or
 * Host.Run for a span, so delayed work such as destroys, invokes and periodic saves can be timed.
 * Several asserts read static state (PlayerPrefs, Time.timeScale, AchievementsManager.CurrentXP),
 * so their numbers count from the state each test starts in.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Characters.ThirdPerson;
using Xunit;
using static Program;

/// <summary>Jobs 14 and 15: damage and death, and the player's progress.</summary>
public class CharacterTests : SceneTest
{
	/// <summary>
	/// Adds every component while the object is inactive and switches it on only afterwards, so all
	/// of them are in place before it becomes active.
	/// </summary>
	static CharLife Npc()
	{
		GameObject go = Inactive("Npc", typeof(Rigidbody), typeof(Collider), typeof(Animator),
			typeof(ThirdPersonCharacter), typeof(AIChar), typeof(AttakeOnPlayer), typeof(CharLife));
		go.SetActive(true);
		return go.GetComponent<CharLife>();
	}

	/// <summary>
	/// Delivers a collision the way the engine would, by message, with a single contact whose
	/// otherCollider is the collider that struck.
	/// </summary>
	static void Hit(CharLife life, Collider other)
	{
		life.SendMessage("OnCollisionEnter", new Collision { contacts = new[] { new ContactPoint { otherCollider = other } } });
	}

	[Fact]
	public void AHitKnocksDownAndAngersTheNpcAndTheDeadNpcTurnsRagdollPaysAndIsGoneAfterTenSeconds()
	{
		Player();
		Make<Dostizhenia>();
		CharLife npc = Npc();
		// The money prefab is registered so the death can copy it; the copy is later found by its
		// "(Clone)" name.
		npc.money = Host.Prefab(new GameObject("Money")).transform;
		// A kinematic bone under the Hips child stands for the ragdoll, and after death it must
		// have turned non-kinematic.
		Rigidbody bone = Child<RagdollEnabler>(npc, "Hips").gameObject.AddComponent<Rigidbody>();
		bone.isKinematic = true;
		Slider bar = Healthbars.instance.GetComponentInChildren<Slider>();
		// The first hit of 4 must knock the NPC down, make it fight and bring the bar to 6. The
		// two hits of 6 that follow must kill it, as the ragdoll and reward asserts expect.
		npc.SetDamage(4);
		Assert.False(npc.GetComponent<ThirdPersonCharacter>().isStandable);
		Assert.True(npc.GetComponent<AIChar>().isFigthing);
		Assert.Equal(6f, bar.value);
		npc.SetDamage(6);
		npc.SetDamage(6);
		// One frame lets the work the killing hit left for the end of the frame run before the
		// asserts look.
		Host.Frame(0.1f);
		Assert.False(bone.isKinematic);
		Assert.False(npc.GetComponent<Collider>().enabled);
		Assert.Null(npc.GetComponent<AIChar>());
		Assert.Equal(1f, GameObject.Find("Money(Clone)").transform.position.y);
		Assert.Equal(new[] { 100, 1 }, new[] { AchievementsManager.CurrentXP, Dostizhenia.inst.KilledPeople });
		// The NPC dies before the first frame of 0.1 s, and 9.8 s more leave it alive at 9.9 s. It
		// must be gone at 10.1 s, so it is removed about ten seconds after death.
		Host.Run(9.8f);
		Assert.True(npc);
		Host.Run(0.2f);
		Assert.False(npc);
	}

	[Fact]
	public void ThePlayersDeathEndsTheGameAndReplayRestoresHealthFromMaxHealth()
	{
		GameMenu menu = Menus();
		MainPlayer player = Player();
		CharLife life = player.GetComponent<CharLife>();
		// The replay must restore this 1.5 as 150 lives, the same factor of 100 as in the stats
		// test, where 3 gives 300.
		player.Max_health = 1.5f;
		life.SetDamage(200);
		life.SetDamage(10);
		// Lives may go below zero rather than stop at it, and death must open the end panel with
		// time stopped.
		Assert.Equal(-50f, life.lifes);
		Assert.True(menu.endPanel.activeSelf);
		Assert.Equal(0f, Time.timeScale);
		// A click on the end panel's button is the replay: it must bring the lives back from
		// Max_health and time back to scale 1.
		menu.endPanel.GetComponent<Button>().onClick.Invoke();
		Assert.Equal(150f, life.lifes);
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void CollisionDamageAboveFiveComesFromTheRootBodyThatHitElseFromOwnSpeed()
	{
		Player();
		CharLife npc = Npc();
		npc.lifes = 100;
		Rigidbody car = Make<Rigidbody>("Car");
		car.mass = 1000;
		// The NPC is struck by the Door child of a 1000-mass car, so any damage from this hit has
		// to be traced from the door to the root Rigidbody; the speeds 5 and 8 lie either side of
		// the five named in the test.
		Collider door = Child<Collider>(car, "Door");
		car.velocity = new Vector3(0, 0, 5);
		Hit(npc, door);
		car.velocity = new Vector3(0, 0, 8);
		Hit(npc, door);
		// The wall has no Rigidbody, so only the NPC's own upward speeds of 10 and 14 can count
		// here.
		Collider wall = Make<Collider>("Wall");
		npc.GetComponent<Rigidbody>().velocity = new Vector3(0, 10, 0);
		Hit(npc, wall);
		npc.GetComponent<Rigidbody>().velocity = new Vector3(0, 14, 0);
		Hit(npc, wall);
		// Taken together, the four hits must take exactly 15 lives off the 100 set above.
		Assert.Equal(85f, npc.lifes);
	}

	[Fact]
	public void FireDamageIsTakenByTheResistanceFirst()
	{
		Player();
		CharLife npc = Npc();
		npc.RenewFireResistance();
		// Only part of the 60 fire damage reaches the lives, leaving 10. The next 4 comes off
		// whole, 10 to 6, so the first hit used up the resistance.
		npc.DealFireDamage(60);
		Assert.Equal(10f, npc.lifes);
		npc.DealFireDamage(4);
		Assert.Equal(6f, npc.lifes);
	}

	[Fact]
	public void StatsAndInventoryLoadClampedAndAreSavedEveryThreeSecondsAfterTen()
	{
		// Saved stats go in before Player() so that it loads them: speed 5 must come out clamped
		// to 2, health 3 as 300 lives, the unset strength as 1, and 2500 XP as level 3.
		PlayerPrefs.SetFloat("max_speedWhiteMan", 5);
		PlayerPrefs.SetFloat("max_healthWhiteMan", 3);
		PlayerPrefs.SetInt("inventarGrenadesWhiteMan", 4);
		PlayerPrefs.SetInt("XP", 2500);
		MainPlayer player = Player();
		ThirdPersonCharacter tpc = player.GetComponent<ThirdPersonCharacter>();
		Assert.Equal(new[] { 2f, 1f, 300f }, new[] { tpc.m_AnimSpeedMultiplier, tpc.strangthParam, MainPlayer.charLife.lifes });
		Assert.Equal(new[] { 3, 4 }, new[] { player.Level, player.InventarGrenades });
		player.InventarGrenades = 7;
		// Nothing is saved by 9.9 s, the value is saved by 10.2 s, and the next save lands between
		// 13.0 and 13.2 s: about one save every three seconds, starting at ten.
		Host.Run(9.9f);
		Assert.Equal(4, PlayerPrefs.GetInt("inventarGrenadesWhiteMan"));
		Host.Run(0.3f);
		Assert.Equal(7, PlayerPrefs.GetInt("inventarGrenadesWhiteMan"));
		player.InventarGrenades = 9;
		Host.Run(2.8f);
		Assert.Equal(7, PlayerPrefs.GetInt("inventarGrenadesWhiteMan"));
		Host.Run(0.2f);
		Assert.Equal(9, PlayerPrefs.GetInt("inventarGrenadesWhiteMan"));
		player.InventarGrenades = 11;
		// Switching the player off and on must keep the 11 held in memory rather than bring back
		// the 9 that was saved last.
		player.gameObject.SetActive(false);
		player.gameObject.SetActive(true);
		Assert.Equal(11, player.InventarGrenades);
	}

	[Fact]
	public void AddExpShowsTheGainALevelUpAddsFivePointsALevelAndPausesSettersReachTheCharacterAndODebugs()
	{
		MainPlayer player = Player();
		// Each gain shows as "+" and the amount, and the later gain replaces the earlier text.
		player.AddExp(300);
		Assert.Equal("+300", ShowAddedExp.inst.text.text);
		player.AddExp(2000);
		Assert.Equal("+2000", ShowAddedExp.inst.text.text);
		// The 2300 XP gained in all must give level 3 and 10 points, five for each of the two
		// levels above level 1. It must also open the new-level panel with time stopped.
		Assert.Equal(new[] { 3, 10 }, new[] { player.Level, player.ExpirencePoints });
		Assert.True(player.PanelNewLevel.activeSelf);
		Assert.Equal(0f, Time.timeScale);
		// Each setter must pass its value straight to the ThirdPersonCharacter.
		player.Max_speed = 1.5f;
		player.Max_strangth = 4;
		player.Max_stamina = 3;
		ThirdPersonCharacter tpc = player.GetComponent<ThirdPersonCharacter>();
		Assert.Equal(new[] { 1.5f, 4f, 3f }, new[] { tpc.m_AnimSpeedMultiplier, tpc.strangthParam, tpc.staminaParam });
		player.isDebug = true;
		// The key is down for a single frame, so with isDebug on, O must add 500 just once: 2800
		// is the 2300 gained above plus 500.
		Host.Press(KeyCode.O);
		Host.Run(0.2f);
		Assert.Equal(2800, AchievementsManager.CurrentXP);
	}
}
