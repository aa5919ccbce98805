using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The player in a level, the Interface, items, hints, dialogue and hover triggers.
public class PlayerTests : GameTest
{
	[Fact]
	public void AxesPushTheBodyUnlessBlocked_PitchIsHeldTo80_StepsSoundByFloor_CursorStaysLocked()
	{
		Level();
		var floor = Add<Collider>("Floor");
		floor.size = new Vector3(10, 0.2f, 10);
		floor.transform.position = new Vector3(0, -0.1f, 0);
		// On layer 11 the steps play the stone sound; on layer 0 they play the plain foot sound.
		floor.gameObject.layer = 11;
		// The wall 0.2 ahead blocks forward input, so the velocity stays zero and Walk stays 0.
		var wall = Add<Collider>("Wall");
		wall.size = new Vector3(2, 1, 0.1f);
		wall.transform.position = new Vector3(0, 0.5f, 0.2f);
		Add<ReScreen>();
		// Unlocked here, so the assertion below shows the cursor gets locked again within ten
		// frames.
		Cursor.lockState = CursorLockMode.None;
		var body = player.GetComponent<Rigidbody>();
		var steps = player.Head.GetComponent<HeadCamera>();
		Input.Set("Vertical", 1);
		Frames(10);
		Assert.Equal(Vector3.zero, body.velocity);
		Assert.Equal(0, player.Head.GetComponent<Animator>().GetFloat("Walk"));
		Assert.Equal(CursorLockMode.Locked, Cursor.lockState);

		UnityEngine.Object.Destroy(wall.gameObject);
		Frames(10);
		// With the wall gone, forward input gives a z speed above 4 within 10 frames.
		Assert.True(body.velocity.z > 4 && player.transform.position.z > 0.4f);
		steps.footPlay();
		Assert.Same(steps.soundStone[0], player.Head.GetComponent<AudioSource>().clip);
		floor.gameObject.layer = 0;
		steps.footPlay();
		Assert.Same(steps.soundFoot[0], player.Head.GetComponent<AudioSource>().clip);

		// A large downward mouse value held for 60 frames stops the head's pitch at 80 degrees.
		Input.Set("Mouse Y", -100);
		Frames(60);
		Assert.Equal(80, player.Head.transform.localRotation.eulerAngles.x, 1);
	}

	[Fact]
	public void FreezeWithHeadLook_FlashClick_NoiseDecays_EndPortalFiresOnce_Pose()
	{
		Level();
		var ends = Count(player.EndHouse);
		Frames(1);
		// dontMove keeps the body in place despite Vertical, while canHeadMove still lets Mouse X
		// turn it; the turn ends at a 30° yaw after the axis returns to 0.
		player.dontMove(true);
		player.canHeadMove(true);
		Input.Set("Vertical", 1);
		Input.Set("Mouse X", 1);
		Frames(10);
		Input.Set("Mouse X", 0);
		Frames(30);
		Assert.Equal(0, player.transform.position.z);
		Assert.Equal(30, player.transform.eulerAngles.y, 1);

		var click = hud.GetComponent<AudioSource>();
		// The click sound plays when the flash turns off, not when it turns on.
		player.flashActivation(true);
		Assert.True(player.SphereThing.activeSelf);
		Assert.False(click.isPlaying);
		player.flashActivation(false);
		Assert.True(click.isPlaying);

		// noise(1) offsets the camera after one frame, and the offset decays to within 0.001 of
		// zero in 60 frames.
		player.noise(1);
		Frames(1);
		Assert.NotEqual(Vector3.zero, player.cam.transform.localPosition);
		Frames(60);
		Assert.InRange(Vector3.Distance(player.cam.transform.localPosition, Vector3.zero), 0, 0.001f);

		// EndHouse fires exactly once, between 390 and 490 frames after EndPortal.
		player.EndPortal();
		Frames(390);
		Assert.Equal(0, ends());
		Frames(100);
		Assert.Equal(1, ends());

		// headX and positionX set the pose directly; a 90° yaw faces +X.
		player.headX(90);
		player.positionX(3);
		Assert.Equal(1, player.transform.forward.x, 4);
		Assert.Equal(3, player.transform.position.x);
	}

	[Fact]
	public void TheHeadsRayPicksTheObject_AClickInRangeUsesIt_OrHintsAtTheMissingItem()
	{
		Level();
		// 0.6 ahead of the player, the box is hit by the head's ray within 3 frames and the cursor
		// light shows.
		var box = Usable("Box", new Vector3(0, 1.5f, 0.6f));
		var clicks = Count(box.eventClick);
		var key = Prefab("Key");
		Frames(3);
		Assert.Same(box.gameObject, hud.mouseCast);
		Assert.True(hud.mitLight.color.a > 0);
		Press("MouseLeft");
		Assert.Equal(1, clicks());

		// At z=3 the box is out of click range, so a click fires nothing.
		box.transform.position = new Vector3(0, 1.5f, 3);
		Frames(1);
		Press("MouseLeft");
		Assert.Equal(1, clicks());

		box.transform.position = new Vector3(0, 1.5f, 0.6f);
		// While the required item is missing, a click shows a hint instead of firing.
		box.resourceItem = key;
		Frames(1);
		Press("MouseLeft");
		Assert.Equal(1, clicks());
		Assert.Equal("YOU NEED SOMETHING FOR THIS.", hud.textInfo.text);

		// With the key held twice, one click fires the event and uses up one key, leaving exactly
		// one.
		hud.AddItem(key);
		hud.AddItem(key);
		Press("MouseLeft");
		Assert.Equal(2, clicks());
		Assert.Single(hud.InventoryItems, i => i == key);
	}

	[Fact]
	public void ItemsFillTheFirstFreeSlot_CasesFadeInSlideAndRepack_AFullInventoryDrops()
	{
		// The inventory holds three items, as the three-element assertion below shows, so the
		// fourth item, a second key, gets no slot.
		Level(3);
		var cup = Prefab("Cup");
		var key = Prefab("Key");
		var onTable = Add<Item>("Cup on the table");
		onTable.nameItem = "Cup";
		Frames(1);
		onTable.TakeItem();
		hud.AddItem(key);
		hud.AddItem(cup);
		hud.AddItem(key);
		Frames(60);
		Assert.Equal(new[] { cup, key, cup }, hud.InventoryItems);
		Assert.Empty(UnityEngine.Object.FindObjectsOfType<Item>());
		var cases = UnityEngine.Object.FindObjectsOfType<CaseItem>();
		// The cases sit at x 5, 40 and 75, which is 35 apart, and have fully faded in after 60
		// frames.
		Assert.Equal(new[] { 5.0, 40, 75 }, cases.Select(c => Math.Round(c.rect.anchoredPosition.x)));
		Assert.All(cases, c => Assert.True(c.iconimg.color.a >= 1 && c.meimg.color.a >= 1));

		// After a cup is removed and the key is replaced with a cup, slots 0 and 2 hold cups, and
		// the two cases are repacked to x 5 and 40.
		hud.RemoveItem(cup);
		hud.Reitem(key, cup);
		Frames(60);
		Assert.Equal(new[] { cup, null, cup }, hud.InventoryItems);
		Assert.Equal(new[] { 5.0, 40 }, UnityEngine.Object.FindObjectsOfType<CaseItem>().Select(c => Math.Round(c.rect.anchoredPosition.x)).Order());
	}

	[Fact]
	public void AHintShowsItsLineUpperCasedAndFadesOut()
	{
		Level();
		Frames(1);
		// The hint shows upper-cased at once, is fully visible by frame 80 and has faded to zero
		// by frame 100.
		hud.infoText("Book 1", 9);
		Assert.Equal("THERE IS NO EMPTY CUP.", hud.textInfo.text);
		Frames(80);
		Assert.True(hud.textInfo.color.a >= 0.95f);
		Frames(20);
		Assert.True(hud.textInfo.color.a <= 0);
	}

	[Fact]
	public void DialogueTypesALetterEachFourthStepWithVoice_DotsSilently_TextFileOnTheNextCall()
	{
		var talk = Add<Dialogue>();
		talk.textMe = Add<Text>();
		talk.textOther = Add<Text>();
		talk.auMe = Add<AudioSource>();
		talk.auOther = Add<AudioSource>();
		Frames(1);
		// Letters start on the fourth frame with voice, so the 13-character line is complete at
		// frame 52. The other speaker's dots appear without its audio, and the finished text
		// begins to fade.
		talk.SpeakMe(1);
		talk.SpeakOther(2);
		Frames(3);
		Assert.Equal("", talk.textMe.text);
		Frames(1);
		Assert.Equal("W", talk.textMe.text);
		Assert.True(talk.auMe.isPlaying);
		Frames(48);
		Assert.Equal("Who is there?", talk.textMe.text);
		Assert.Equal("...", talk.textOther.text);
		Assert.False(talk.auOther.isPlaying);
		Assert.True(talk.textMe.color.a < 1);

		talk.TextFile("Book 1");
		talk.SpeakMe(2);
		Frames(80);
		Assert.Equal("There is no battery.", talk.textMe.text);
	}

	[Fact]
	public void HoverTriggersFireOnceWithOne_EveryFrameWithout_TheTimedOneAfterItsDelay()
	{
		Level();
		// `once` fires enter once while hovered; `every`, with one false, fires on every frame;
		// `timed` waits 10 frames.
		var once = Add<Triggers_MouseOn>();
		once.destroyEnterMouse = false;
		var every = Add<Triggers_MouseOn>();
		every.destroyEnterMouse = false;
		every.one = false;
		var timed = Add<Triggers_MouseOnTime>();
		timed.time = 10;
		var (onceIn, onceOut, everyIn, everyOut) = (Count(once.eventEnterMouse), Count(once.eventExitMouse), Count(every.eventEnterMouse), Count(every.eventExitMouse));
		var (timedIn, timedOut) = (Count(timed.eventEnterMouse), Count(timed.eventExitMouse));
		Frames(1);
		// The cursor rests 3 frames on `once`, 3 on `every` and 10 on `timed`; `every`'s exit
		// count of 13 is the 9+1+3 frames after the cursor left it.
		hud.mouseCast = once.gameObject;
		Frames(3);
		hud.mouseCast = every.gameObject;
		Frames(3);
		hud.mouseCast = timed.gameObject;
		Frames(9);
		Assert.Equal(0, timedIn());
		Frames(1);
		Assert.Equal(1, timedIn());
		hud.mouseCast = null;
		Frames(3);
		Assert.Equal((1, 1, 3, 13, 1, 1), (onceIn(), onceOut(), everyIn(), everyOut(), timedIn(), timedOut()));
		// Afterwards, `every` is the only Triggers_MouseOn left in the scene.
		Assert.Same(every, Find<Triggers_MouseOn>());
	}
}
