/*
 * Checks motion scripts, camera image effects and water messages in small scenes built by the
 * Program helpers. Motion runs under Host.Run with a 0.25 step and is read back from transforms.
 * Each effect is rendered through Host.Render and judged by the material the Graphics class
 * records for its last blit. The water test counts the messages that reach a Swimmer two levels
 * above the collider that touched the water.
 */
using UnityEngine;
using Xunit;
using static Program;

/// <summary>Jobs 20 to 22: motion, image effects and water.</summary>
public class EffectTests : SceneTest
{
	/// <summary>
	/// Counts each water message it receives, so the test can see whether the message climbed the
	/// hierarchy and whether a repeat enter is counted again.
	/// </summary>
	class Swimmer : MonoBehaviour
	{
		public int enters;
		public int exits;

		void OnEnterInWater()
		{
			enters++;
		}

		void OnExitFromWater()
		{
			exits++;
		}
	}

	/// <summary>
	/// Renders one frame of the effect's camera between two fresh 4x4 images. It checks that the
	/// blit went from that source to that destination and returns the material used.
	/// </summary>
	static Material Render(Component effect)
	{
		RenderTexture source = new RenderTexture(4, 4, 0);
		RenderTexture destination = new RenderTexture(4, 4, 0);
		Host.Render(effect.GetComponent<Camera>(), source, destination);
		Assert.Same(source, Graphics.lastSource);
		Assert.Same(destination, Graphics.lastDestination);
		return Graphics.lastMaterial;
	}

	[Fact]
	public void TheArrowBobsSpinningTheOtherWayUpAndRotateBehaviorTurnsItsSpeedEachSecond()
	{
		// The arrow is set up while inactive so its settings are in place before it starts: the
		// mesh is at height 2, bobs by 1 and turns 90 degrees about y.
		GameObject go = Inactive("Arrow", typeof(ArrowAnimation));
		ArrowAnimation arrow = go.GetComponent<ArrowAnimation>();
		Transform mesh = Child<Transform>(arrow, "Mesh");
		mesh.localPosition = new Vector3(0, 2, 0);
		arrow.distanceVertical = 1;
		arrow.deltaRotate = new Vector3(0, 90, 0);
		go.SetActive(true);
		Make<RotateBehavior>().speed = new Vector3(0, 90, 0);
		// After 1 s the mesh is down 1 unit at height 1 and faces -90 degrees, forward (-1, 0, 0),
		// while the RotateBehavior at 90 degrees a second faces +90, forward (1, 0, 0). The next 2
		// s carry the mesh up to 3 and through 180 degrees to +90. One more second brings it back
		// to 2, so it moves 1 unit a second between 1 and 3.
		Host.Run(1f, 0.25f);
		Assert.Equal(1f, mesh.localPosition.y);
		Assert.Equal(-1f, mesh.forward.x, 3);
		Assert.Equal(1f, Object.FindObjectOfType<RotateBehavior>().transform.forward.x, 3);
		Host.Run(2f, 0.25f);
		Assert.Equal(3f, mesh.localPosition.y);
		Assert.Equal(1f, mesh.forward.x, 3);
		Host.Run(1f, 0.25f);
		Assert.Equal(2f, mesh.localPosition.y);
	}

	[Fact]
	public void EachEffectBlitsTheCameraImageThroughItsMaterialTwirlAndVortexWithTheirSettings()
	{
		Assert.NotNull(Render(Make<Camera>().gameObject.AddComponent<SepiaToneEffect>()));
		// Twirl's angle must reach the material as _Angle, with its center and radius packed as
		// one vector (center.x, center.y, radius.x, radius.y).
		TwirlEffect twirl = Make<Camera>().gameObject.AddComponent<TwirlEffect>();
		twirl.angle = 30;
		twirl.center = new Vector2(0.25f, 0.75f);
		twirl.radius = new Vector2(0.5f, 0.125f);
		Material material = Render(twirl);
		Assert.Equal(30f, material.GetFloat("_Angle"));
		Assert.Equal(new Vector4(0.25f, 0.75f, 0.5f, 0.125f), material.GetVector("_CenterRadius"));
		VortexEffect vortex = Make<Camera>().gameObject.AddComponent<VortexEffect>();
		// Only vortex's angle is set, so center (0.5, 0.5) and radius (0.4, 0.4) must be its own
		// starting values.
		vortex.angle = 70;
		material = Render(vortex);
		Assert.Equal(70f, material.GetFloat("_Angle"));
		Assert.Equal(new Vector4(0.5f, 0.5f, 0.4f, 0.4f), material.GetVector("_CenterRadius"));
	}

	[Fact]
	public void WhatEntersOrLeavesTheWaterIsToldUpItsHierarchy()
	{
		GameOverTrigger water = Make<GameOverTrigger>("Water");
		Swimmer swimmer = Make<Swimmer>();
		// The foot that touches the water sits two levels below the Swimmer. The repeated enter is
		// counted again, giving 2 enters and 1 exit.
		Collider foot = Child<Collider>(Child<Transform>(swimmer, "Leg"), "Foot");
		water.SendMessage("OnTriggerEnter", foot);
		water.SendMessage("OnTriggerEnter", foot);
		water.SendMessage("OnTriggerExit", foot);
		Assert.Equal(new[] { 2, 1 }, new[] { swimmer.enters, swimmer.exits });
	}
}
