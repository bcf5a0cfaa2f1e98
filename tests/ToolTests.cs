/*
 * Drives the salon tool scripts in a simulated scene and checks what each one does. Each test
 * creates objects by name, fills the tool's fields, and drives the tool with clicks, drags,
 * contacts and frame steps. It then asserts on active state, position, audio, animation and scene
 * contents. The constructor builds the objects that several tools look up by name. Shower builds
 * the showers component, whose value field selects among the tested behaviours: shower, popper,
 * pore cleaner, trimmer, cream and particle tool.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ToolTests : SceneTest
{
	/// <summary>
	/// Position of p1. The sponge and the shower both snap back here on mouse up.
	/// </summary>
	static readonly Vector3 tray = new Vector3(-3, -2, 0);

	// What every salon tool finds by name: the camera, the rig, the tray point p1 and the sparkle.
	public ToolTests()
	{
		// The tag lets Camera.main resolve, and the drag assertions rely on
		// Camera.main.ScreenToWorldPoint.
		Make("Main Camera", typeof(Camera)).tag = "MainCamera";
		Make("rig", typeof(Renderer));
		Make("p1").transform.position = tray;
		Make("Particle Systems", typeof(Renderer), typeof(ParticleSystem));
	}

	/// <summary>
	/// Value is set before the step, so the first frame already runs with the chosen mode.
	/// </summary>
	static showers Shower(int value)
	{
		showers tool = Tool<showers>("tool " + value);
		tool.value = value;
		Engine.Step();
		return tool;
	}

	/// <summary>
	/// A frame runs between setting the pointer and sending the drag message, and the drag reads
	/// the new pointer position.
	/// </summary>
	static void Drag(Component tool, float x, float y)
	{
		Input.mousePosition = new Vector3(x, y, 0);
		Engine.Step();
		tool.gameObject.SendMessage("OnMouseDrag");
	}

	[Fact]
	public void TheTrayShowsItsToolsAndHidesItself()
	{
		Make("toolsound", typeof(AudioSource));
		Make("blackheads");
		toolsss last = Tool<toolsss>("last tray");
		last.val = 5;
		last.tools = Hidden("last tools");
		// The order is set to 7 first so the next assertion shows that a val 5 tray leaves it
		// unchanged, while a val 1 tray sets it to 3.
		GameObject.Find("rig").renderer.sortingOrder = 7;
		Click(last.gameObject);
		Assert.Equal(7, GameObject.Find("rig").renderer.sortingOrder);

		toolsss first = Tool<toolsss>("first tray");
		first.val = 1;
		first.tools = Hidden("first tools");
		Click(first.gameObject);
		Assert.True(first.tools.activeSelf);
		Assert.False(first.gameObject.activeSelf);
		Assert.Null(GameObject.Find("blackheads"));
		Assert.Equal(3, GameObject.Find("rig").renderer.sortingOrder);
		Assert.True(GameObject.Find("toolsound").audio.isPlaying);
	}

	[Fact]
	public void TheSpongeMakesABubbleEachContactAndTheHundredFiftiethBringsTheShower()
	{
		sponges sponge = Tool<sponges>("sponge");
		sponge.bubbles = new[] { Make("bubble") };
		sponge.shower = Hidden("shower");
		// Contact takes a tag: "s" is the face and "tyr1" is the edge. Only face contacts count
		// toward bubbles.
		GameObject face = Contact("s"), edge = Contact("tyr1");
		sponge.gameObject.SendMessage("OnMouseDown");
		Drag(sponge, 100, 50);
		// Dragging places the sponge at the pointer's world point, at depth 2 in front of the
		// camera.
		Assert.Equal(Camera.main.ScreenToWorldPoint(new Vector3(100, 50, 2)), sponge.transform.position);
		sponge.gameObject.SendMessage("OnMouseUp");
		Assert.Equal(tray, sponge.transform.position);

		Touch(sponge, edge);
		Assert.True(sponge.audio.isPlaying);
		sponge.audio.Stop();
		// An edge touch right after another does not restart the sound. After Frames(2) it plays
		// again.
		Touch(sponge, edge);
		Assert.False(sponge.audio.isPlaying);
		Frames(2);
		Touch(sponge, edge);
		Assert.True(sponge.audio.isPlaying);

		// Each of 149 face contacts clones the bubble. The 150th contact swaps the sponge for the
		// shower instead.
		for (int i = 0; i < 149; i++) Touch(sponge, face);
		Assert.Equal(149, GameObject.scene.Count(g => g.name == "bubble(Clone)"));
		Assert.False(sponge.shower.activeSelf);
		Touch(sponge, face);
		Assert.True(sponge.shower.activeSelf);
		Assert.False(sponge.gameObject.activeSelf);
	}

	[Fact]
	public void TheShowerStaysInBoundsAndWipingTheLastBubbleBringsTheTissue()
	{
		Make("Particle System", typeof(Renderer));
		showers shower = Shower(0);
		shower.tissue = Hidden("tissue");
		shower.waterdrops = Hidden("drops");
		// The static bubble count is lowered to 2, so two wipes finish the shower's job.
		sponges.amount = 2;
		shower.gameObject.SendMessage("OnMouseDown");
		// The pointer is far outside the play area. After one more frame the shower sits at the
		// clamped corner (4.3, -2.7).
		Drag(shower, 800, 0);
		Engine.Step();
		Assert.Equal(new Vector3(4.3f, -2.7f, 0), shower.transform.position);
		shower.gameObject.SendMessage("OnMouseUp");
		Assert.Equal(tray, shower.transform.position);

		// Tag "tis" with the name "bubble1". The step is needed because Unity only removes
		// destroyed objects at the end of the frame.
		Touch(shower, Contact("tis", "bubble1"));
		Engine.Step();
		Assert.Null(GameObject.Find("bubble1"));
		Assert.False(shower.tissue.activeSelf);
		Touch(shower, Contact("tis", "bubble2"));
		Assert.True(shower.tissue.activeSelf);
		Assert.True(shower.waterdrops.activeSelf);
		Assert.False(shower.gameObject.activeSelf);
	}

	[Fact]
	public void TheTissueWipesSixDropsAndShowsTheBlackhead()
	{
		Make("towel_tools");
		tissue towel = Tool<tissue>("tissue");
		towel.blackhead = Hidden("blackhead");
		// Six contacts tagged "Player". Each touched drop is deactivated, and the sixth one
		// finishes the tissue's job.
		GameObject[] drops = Enumerable.Range(0, 6).Select(i => Contact("Player")).ToArray();
		foreach (GameObject drop in drops.Take(5)) Touch(towel, drop);
		Assert.False(towel.blackhead.activeSelf);
		Assert.False(drops[4].activeSelf);
		Touch(towel, drops[5]);
		Assert.True(towel.blackhead.activeSelf);
		Assert.Null(GameObject.Find("towel_tools"));
		Assert.False(towel.gameObject.activeSelf);
	}

	[Fact]
	public void ThePopperPopsThreePimplesAndShowsTheSpray()
	{
		Make("pimplesound", typeof(AudioSource));
		for (int i = 1; i <= 3; i++) Make("pimple" + i, typeof(Animation));
		showers popper = Shower(1);
		popper.spray = Hidden("spray");
		// The popper works through tags Pimple1 to Pimple3, and pimple2's animation is enabled
		// only while the popper is held.
		Touch(popper, Contact("Pimple1"));
		Touch(popper, Contact("Pimple2"));
		Assert.True(GameObject.Find("pimplesound").audio.isPlaying);
		popper.gameObject.SendMessage("OnMouseDown");
		Assert.True(GameObject.Find("pimple2").animation.enabled);
		popper.gameObject.SendMessage("OnMouseUp");
		Assert.False(GameObject.Find("pimple2").animation.enabled);
		Assert.False(popper.spray.activeSelf);
		Touch(popper, Contact("Pimple3"));
		Assert.True(popper.spray.activeSelf);
		Assert.False(popper.gameObject.activeSelf);
	}

	[Fact]
	public void ThePoreCleanerRunsWhileHeldAndBringsTheTrimmerOncePoreSixIsGone()
	{
		// pores[5] is pore6, the one whose scale decides when the cleaner is done.
		Animation[] pores = Enumerable.Range(1, 6).Select(i => Make("pore" + i, typeof(Animation)).animation).ToArray();
		showers cleaner = Shower(2);
		cleaner.particle = Hidden("pore particle", typeof(Renderer));
		cleaner.trimmer = Hidden("trimmer");
		cleaner.gameObject.SendMessage("OnMouseDown");
		// While the cleaner is held, every pore animation plays and the particle shows. Releasing
		// disables the animations and hides the particle again.
		Assert.All(pores, pore => Assert.True(pore.isPlaying && pore.enabled));
		Assert.True(cleaner.particle.activeSelf);
		cleaner.gameObject.SendMessage("OnMouseUp");
		Assert.All(pores, pore => Assert.False(pore.enabled));
		Assert.False(cleaner.particle.activeSelf);
		Assert.False(cleaner.trimmer.activeSelf);

		// A zero scale on pore6 is what lets the next click bring the trimmer.
		pores[5].transform.localScale = Vector3.zero;
		Click(cleaner.gameObject);
		Assert.True(cleaner.trimmer.activeSelf);
		Assert.False(cleaner.gameObject.activeSelf);
	}

	[Fact]
	public void TheTrimmerCutsTwoHairsThenTheOintmentShows()
	{
		Make("hair33", typeof(AudioSource));
		showers trimmer = Shower(3);
		trimmer.ointment = Hidden("ointment");
		Touch(trimmer, Contact("hair"));
		Touch(trimmer, Contact("hair"));
		// The two frame calls bracket the delay: the ointment is still hidden at 1.5 and shown by
		// 2.
		Frames(1.5f);
		Assert.False(trimmer.ointment.activeSelf);
		Frames(0.5f);
		Assert.True(trimmer.ointment.activeSelf);
		Assert.False(trimmer.gameObject.activeSelf);
	}

	[Fact]
	public void TheCreamPlaysOnEachContactAndTheSecondBringsThePowder()
	{
		Make("mark_033", typeof(AudioSource));
		Make("ointment_032");
		showers cream = Shower(4);
		// Each "air" contact activates the creams and plays their animation. The second contact
		// also starts the same 2-step delay before the powder shows.
		cream.Creams = Hidden("creams", typeof(Animation));
		cream.facepowder = Hidden("powder");
		Touch(cream, Contact("air"));
		Assert.True(cream.Creams.activeSelf && cream.Creams.animation.isPlaying);
		Touch(cream, Contact("air"));
		Frames(1.5f);
		Assert.False(cream.facepowder.activeSelf);
		Frames(0.5f);
		Assert.True(cream.facepowder.activeSelf);
		Assert.Null(GameObject.Find("ointment_032"));
	}

	[Fact]
	public void TheParticleToolShowsItsParticleWhileHeldAndAnyContactShowsNext()
	{
		showers tool = Shower(5);
		tool.particle = Hidden("particle", typeof(AudioSource));
		tool.next = Hidden("next");
		tool.gameObject.SendMessage("OnMouseDown");
		Assert.True(tool.particle.activeSelf && tool.particle.audio.isPlaying);
		tool.gameObject.SendMessage("OnMouseUp");
		Assert.False(tool.particle.activeSelf);
		// A contact with any tag, here "Untagged", is enough to show next.
		Touch(tool, Contact("Untagged"));
		Assert.True(tool.next.activeSelf);
	}

	[Fact]
	public void TheSteamerTurnsOnThenOff()
	{
		// Each click toggles steam and sound together. While steaming, the button shows the
		// steamof sprite, and while off it shows steamon.
		steamers button = Tool<steamers>("steamer button");
		button.steamon = new Sprite();
		button.steamof = new Sprite();
		button.steamer = Hidden("steam");
		Click(button.gameObject);
		Assert.True(button.steamer.activeSelf && button.audio.isPlaying);
		Assert.Same(button.steamof, button.GetComponent<SpriteRenderer>().sprite);
		Click(button.gameObject);
		Assert.False(button.steamer.activeSelf || button.audio.isPlaying);
		Assert.Same(button.steamon, button.GetComponent<SpriteRenderer>().sprite);
	}

	[Fact]
	public void TheHandFollowsThePointerAndRemovesHair()
	{
		// The hand follows the pointer on drag alone, with no mouse down first.
		movement hand = Tool<movement>("hand");
		Drag(hand, 100, 50);
		Assert.Equal(Camera.main.ScreenToWorldPoint(new Vector3(100, 50, 2)), hand.transform.position);
		Touch(hand, Contact("hair"));
		Engine.Step();
		Assert.Null(GameObject.Find("hair"));
	}

	[Fact]
	public void TheFinishContactPlaysTheGlow()
	{
		GLOWING glowing = Tool<GLOWING>("face");
		glowing.anim = Hidden("glow", typeof(AudioSource), typeof(Animation));
		// An "Untagged" contact does nothing here. Only a "Finish" contact plays the glow.
		Touch(glowing, Contact("Untagged"));
		Assert.False(glowing.anim.activeSelf);
		Touch(glowing, Contact("Finish"));
		Assert.True(glowing.anim.activeSelf && glowing.anim.animation.isPlaying);
	}

	[Fact]
	public void MaskToolsLeaveMarksInsideTheArmOnly()
	{
		Make("Bubles", typeof(Renderer));
		Make("Sprite_Button", typeof(Renderer));
		// A scale of 4 makes the arm's area wide enough that the drag to (440, 240) lands inside
		// it while (0, 0) does not.
		Make("arm2", typeof(Renderer), typeof(tk2dClippedSprite)).transform.localScale = new Vector3(4, 4, 1);
		Make("DepthMask");
		Transform abs = Make("abs").transform, maskObject = Make("MaskObject").transform;
		maskedobject masked = Tool<maskedobject>("masked");
		soaped soap = Tool<soaped>("soap");
		string fired = "";
		masked.ActionDownEvent += () => fired += "d";
		masked.ActionMoveEvent += () => fired += "m";
		masked.ActionUpEvent += () => fired += "u";
		soap.ActionDownEvent += () => fired += "D";
		soap.ActionMoveEvent += () => fired += "M";
		soap.ActionUpEvent += () => fired += "U";

		foreach (Component tool in new Component[] { masked, soap })
		{
			// The press point is reset for each tool. Then each tool hides the cursor on mouse
			// down and shows it again on mouse up.
			Input.mousePosition = new Vector3(400, 240, 0);
			tool.gameObject.SendMessage("OnMouseDown");
			Assert.False(Screen.showCursor);
			Drag(tool, 440, 240);
			// This drag falls outside the arm, so it leaves no mark. Each tool ends with exactly
			// one mark, one under abs and one under MaskObject.
			Drag(tool, 0, 0);
			tool.gameObject.SendMessage("OnMouseUp");
			Assert.True(Screen.showCursor);
		}
		Assert.Equal(1, abs.childCount);
		Assert.Equal(1, maskObject.childCount);
		Assert.Equal("DepthMask(Clone)", abs.GetChild(0).gameObject.name);
		// maskedobject's move event fires only with a mark; soaped's on every drag.
		Assert.Equal("dmuDMMU", fired);

		// Only MaskObject's child is cleared, and abs keeps its DepthMask clone. The step applies
		// the deferred destroy.
		soap.destroyChilds();
		Engine.Step();
		Assert.Equal(0, maskObject.childCount);
		Assert.Equal(1, abs.childCount);
	}

	[Fact]
	public void ScreenFitScalesAndPlacesToTheAspect()
	{
		Transform fitted = Make("fitted", typeof(MultiResGameObjectssss)).transform;
		fitted.localScale = new Vector3(2, 3, 1);
		fitted.localPosition = new Vector3(1.5f, 1, 0);
		Engine.Step();
		// Only x is scaled, for both scale and position, by 123/184 × 800/480 ≈ 1.1141. For
		// example, 2 becomes about 2.228 and 1.5 becomes about 1.671, while y and z are unchanged.
		Assert.Equal(new Vector3(2f * 123 / 184 * 800f / 480f, 3, 1), fitted.localScale);
		Assert.Equal(new Vector3(1.5f * 123 / 184 * 800f / 480f, 1, 0), fitted.localPosition);
	}
}
