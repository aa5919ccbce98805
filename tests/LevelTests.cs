/*
 * Drives the level's components through the test base's helpers. Each test fills in the references
 * a scene would give a component and advances a frame before the first call. It then calls the
 * public methods that scene events would call and advances frames for anything timed. `Level()`
 * sets up the shared `hud` and `player` the components report to. `Count` is hooked to an event
 * before any call, so later assertions see every invocation from zero. Holder builds the battery
 * holder used by both battery tests.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

// The puzzles, devices, scripted moments and moving objects of a level, wired as its
// scene events would.
public class LevelTests : GameTest
{
	// The battery holder with its five slots, light and circle, reporting to the crystal button.
	MehandBatary Holder(GameObject battery)
	{
		// Every reference the holder uses is assigned here, because no scene assigns them; the
		// light range starts at 0 so the later 0.5 assertion shows that something raised it.
		var holder = Add<MehandBatary>();
		holder.gameObject.AddComponent<AudioSource>();
		holder.myTarget = Usable("Holder target");
		// Five slots, all starting inactive, because the tests count placed batteries by reading
		// the slots' active flags.
		holder.Bataryes = Enumerable.Range(0, 5).Select(i => new GameObject("Battery slot")).ToArray();
		Array.ForEach(holder.Bataryes, b => b.SetActive(false));
		holder.resourceMiniBatary = battery;
		holder.Lght = new GameObject("Light");
		holder.Lght.AddComponent<Light>().range = 0;
		holder.Lght.SetActive(false);
		holder.animBataryCircle = Add<Animator>();
		holder.au = Add<AudioSource>();
		// The crystal button sits on a usable object, so the test can reach that object's
		// `ObjectItem` with GetComponent and watch its active flag.
		holder.buttonKrystall = Usable("Crystal button").gameObject.AddComponent<ButtonKrystall>();
		holder.buttonKrystall.gameObject.AddComponent<Animator>();
		// Both animators give the test a Play parameter to read after GoKol and the portal calls.
		holder.buttonKrystall.KolKrystall = Add<Animator>();
		holder.buttonKrystall.Portal = Add<Animator>();
		return holder;
	}

	[Fact]
	public void FiveBatteriesAndTheOtherPartsInAnyOrderEnableTheCrystal_ItsFirstAndLastClicks()
	{
		Level();
		var battery = Prefab("Battery");
		var holder = Holder(battery);
		var crystal = holder.buttonKrystall;
		var button = crystal.GetComponent<ObjectItem>();
		// The button starts inactive; the test expects it to stay inactive after all five
		// batteries, until `flower` runs.
		button.active = false;
		// Counters are taken before any call, so the first and last click events are counted from
		// zero.
		var (firsts, lasts) = (Count(crystal.EventFirstClick), Count(crystal.EventLastClick));
		Frames(1);
		// With an empty inventory this only shows the no-battery hint and fills no slot.
		holder.AddBatary();
		Assert.Equal("THERE IS NO BATTERY.", hud.textInfo.text);
		// These two calls come before the batteries, which covers the test's claim that the other
		// parts may come in any order.
		crystal.seed();
		crystal.ju();
		// Each round puts one battery in the inventory and places it, so five rounds fill all five
		// slots.
		for (int i = 0; i < 5; i++)
		{
			hud.AddItem(battery);
			holder.AddBatary();
		}
		// 100 frames leave time for the light's range to reach 0.5, which is checked to two
		// decimal places.
		Frames(100);
		Assert.All(holder.Bataryes, b => Assert.True(b.activeSelf));
		Assert.Equal(0.5f, holder.Lght.GetComponent<Light>().range, 2);
		// A full holder turns off the holder's own target but does not yet enable the crystal's
		// button.
		Assert.False(holder.myTarget.active || button.active);
		crystal.flower();
		Assert.True(button.active);

		// First GoKol: the crystal animator plays, the button goes inactive and the first-click
		// event fires once.
		crystal.GoKol();
		Assert.Equal((true, false, 1), ((bool)crystal.KolKrystall.parameters["Play"], button.active, firsts()));
		// Running the portal sequence turns the button back on for a second click.
		crystal.PortalActivation();
		crystal.EndPortalStart();
		Assert.True(button.active);
		// The second GoKol stops both animators and fires the last-click event, and the
		// first-click count stays at 1.
		crystal.GoKol();
		Assert.Equal((false, false, false, 1, 1), ((bool)crystal.KolKrystall.parameters["Play"], (bool)crystal.Portal.parameters["Play"], button.active, firsts(), lasts()));
	}

	[Fact]
	public void TheJuiceButtonWorksOnlyAfterTheJuice_Episode4NeedsOneBattery()
	{
		Level();
		var machine = Add<MachinaJu>();
		machine.Ju = new GameObject("Juice");
		machine.Ju.SetActive(false);
		machine.ButtonJu = new GameObject("Juice button");
		machine.ButtonJu.AddComponent<Animator>();
		machine.myTarget = Usable("Machine");
		machine.ButtonTarget = Usable("Juice button target");
		// Disabled here, so the assertion after AddJu shows that adding the juice enabled it.
		machine.ButtonTarget.active = false;
		machine.Gear = Add<Animator>();
		machine.particleWhite = Add<ParticleSystem>();
		machine.particlePink = Add<ParticleSystem>();
		var battery = Prefab("Battery");
		var holder = Holder(battery);
		Frames(1);
		// Adding the juice shows it, enables the button target and disables the machine's own
		// target.
		machine.AddJu();
		Assert.True(machine.Ju.activeSelf && machine.ButtonTarget.active);
		Assert.False(machine.myTarget.active);
		// The click starts both particle systems and the gear, and switches the button target off
		// again.
		machine.ButtonClick();
		Assert.True(machine.particleWhite.isPlaying && machine.particlePink.isPlaying && (bool)machine.Gear.parameters["Play"]);
		Assert.False(machine.ButtonTarget.active);

		// Episode4On prefills four of the five slots, so only one battery is still needed.
		holder.Episode4On();
		Assert.Equal(new[] { true, true, true, true, false }, holder.Bataryes.Select(b => b.activeSelf));
		// With no battery in the inventory, the holder gives a hint instead of filling slot 4.
		holder.AddBatary();
		Assert.Equal("A BATTERY IS STILL MISSING.", hud.textInfo.text);
		hud.AddItem(battery);
		holder.AddBatary();
		// The last battery activates the fifth slot and the light and is taken from the inventory,
		// which leaves slot 0 empty.
		Assert.Equal("THE BATTERY IS IN PLACE.", hud.textInfo.text);
		Assert.True(holder.Bataryes[4].activeSelf && holder.Lght.activeSelf);
		Assert.Null(hud.InventoryItems[0]);
	}

	[Fact]
	public void TheTapTogglesWater_FillsTheEmptyCupWhenTurnedOff_HintsWithoutIt_Episode4OnlySwitchesOff()
	{
		Level();
		var tap = Add<CraneKitchen>();
		var anim = tap.gameObject.AddComponent<Animator>();
		tap.particles = new[] { Add<ParticleSystem>() };
		tap.resourceKup = Prefab("Cup");
		tap.resourceKupWater = Prefab("Cup of water");
		tap.myTarget = Usable("Tap");
		// eventOff4 is counted from the start; the final assertion expects exactly two firings
		// over the whole test.
		var offs = Count(tap.eventOff4);
		Frames(1);
		// The first OnOff turns the water on, and with no empty cup in the inventory it also shows
		// the cup hint.
		tap.OnOff();
		Assert.True(tap.particles[0].isPlaying && (bool)anim.parameters["On"]);
		Assert.Equal("THERE IS NO EMPTY CUP.", hud.textInfo.text);
		tap.OnOff();
		Assert.False(tap.particles[0].isPlaying || (bool)anim.parameters["On"]);

		// With a cup held, one full on/off cycle replaces it with the cup of water in the same
		// slot and disables the tap's target.
		hud.AddItem(tap.resourceKup);
		tap.OnOff();
		tap.OnOff();
		Assert.Same(tap.resourceKupWater, hud.InventoryItems[0]);
		Assert.False(tap.myTarget.active);

		// Episode4On turns the water on and re-enables the target; the next on/off pair switches
		// both off.
		tap.Episode4On();
		Assert.True(tap.particles[0].isPlaying && tap.myTarget.active);
		tap.OnOff();
		tap.OnOff();
		Assert.False(tap.particles[0].isPlaying || tap.myTarget.active);
		Assert.Equal(2, offs());
	}

	[Fact]
	public void RadioAndItsOtherSound_TelevisionFeed_Wardrobe_LampColour()
	{
		var radio = Add<Radio>();
		radio.button = new GameObject("Radio button");
		radio.button.AddComponent<Animator>();
		radio.button.AddComponent<AudioSource>();
		radio.au = Add<AudioSource>();
		// A distinct clip, so Assert.Same can prove it became the source's clip.
		radio.sdHorror = new AudioClip();
		radio.TextWall = new GameObject("Wall text");
		radio.TextWall.SetActive(false);
		var tv = Add<Television>();
		tv.gameObject.AddComponent<AudioSource>();
		// Two materials, because the screen is the second one, index 1, as read below.
		tv.gameObject.AddComponent<MeshRenderer>().materials = new[] { new Material(), new Material() };
		tv.txrCamera = new RenderTexture();
		tv.cam = new GameObject("TV camera");
		tv.lightLamp = new GameObject("TV lamp");
		tv.SoundTelevision = Add<AudioSource>();
		tv.PositionsCamera = new[] { new Television.TelevisionPoses { _position = new Vector3(1, 2, 3), _rotation = new Vector3(0, 90, 0) } };
		var wardrobe = Add<Handwood>();
		wardrobe.gameObject.AddComponent<Animator>();
		wardrobe.gameObject.AddComponent<AudioSource>();
		var lamp = Add<MaterialObject>();
		lamp.gameObject.AddComponent<MeshRenderer>().materials = new[] { new Material() };
		lamp.LightObject = new GameObject("Lamp light");
		lamp.colorOn = Color.white;
		lamp.colorOff = Color.black;
		Frames(1);

		// Each clickButton call toggles playback.
		radio.clickButton();
		Assert.True(radio.au.isPlaying);
		radio.clickButton();
		Assert.False(radio.au.isPlaying);
		// OtherSound makes the next play use the horror clip; ClickOtherSound then makes the next
		// click stop playback and show the wall text.
		radio.OtherSound();
		radio.clickButton();
		Assert.True(radio.au.isPlaying);
		Assert.Same(radio.sdHorror, radio.au.clip);
		radio.ClickOtherSound();
		radio.clickButton();
		Assert.False(radio.au.isPlaying);
		Assert.True(radio.TextWall.activeSelf);

		var screen = tv.GetComponent<MeshRenderer>().materials[1];
		tv.Activation(true);
		// 30 frames let the sound rise; its volume is only checked to be above 0.9.
		Frames(30);
		Assert.Same(tv.txrCamera, screen.mainTexture);
		Assert.True(tv.cam.activeSelf && tv.lightLamp.activeSelf && tv.SoundTelevision.volume > 0.9f);
		// Pose 0 moves the camera to (1, 2, 3) with a 90° yaw, so its forward vector points along
		// world +X.
		tv.camPosition(0);
		Assert.Equal(3, tv.cam.transform.position.z);
		Assert.Equal(1, tv.cam.transform.forward.x, 4);
		// Turning the TV off clears the screen texture, sets its colour to black and hides the
		// camera and lamp.
		tv.Activation(false);
		Assert.Null(screen.mainTexture);
		Assert.Equal(Color.black, screen.color);
		Assert.False(tv.cam.activeSelf || tv.lightLamp.activeSelf);

		wardrobe.Open();
		Assert.True((bool)wardrobe.GetComponent<Animator>().parameters["OpenClosed"] && wardrobe.GetComponent<AudioSource>().isPlaying);

		// The lamp follows its light object's active state: off blends the material's red to
		// colorOff's 0, on blends it back to colorOn's 1, each within 30 frames.
		lamp.LightObject.SetActive(false);
		Frames(30);
		Assert.Equal(0, lamp.GetComponent<MeshRenderer>().materials[0].color.r, 3);
		lamp.LightObject.SetActive(true);
		Frames(30);
		Assert.Equal(1, lamp.GetComponent<MeshRenderer>().materials[0].color.r, 3);
	}

	[Fact]
	public void TheCreatureJumpsAtTheCameraOnce_TheStartGlitchStuttersThenEnds_WordsAppearOnTheWall()
	{
		var creature = Add<ItEpisodeToilet>();
		creature.Cam = new GameObject("Camera").transform;
		// The camera is at x=2; the creature, starting at the origin, is expected at x=1 and
		// facing +X, toward the camera.
		creature.Cam.position = new Vector3(2, 0, 0);
		var (starts, shots) = (Count(creature.StartJump), Count(creature.ShotPlayer));
		var glitch = Add<Episode1_StartGlitch>();
		var au = glitch.gameObject.AddComponent<AudioSource>();
		var ends = Count(glitch.end);
		var wall = Add<WordsWall>();
		wall.Words = Enumerable.Range(0, 3).Select(i => new GameObject("Word")).ToArray();
		Array.ForEach(wall.Words, w => w.SetActive(false));
		wall.audio = new GameObject("Words sound");
		wall.audio.AddComponent<AudioSource>().volume = 0;
		Frames(1);
		creature.JumpActivation();
		glitch.EndAnimation();
		Frames(10);
		Assert.Equal(1, starts());
		Assert.Equal(1, creature.transform.position.x, 4);
		Assert.Equal(1, creature.transform.forward.x, 2);
		// Set to 5, so the later read of 0.8 shows that the glitch set the clip's time.
		au.time = 5;
		Frames(4);
		Assert.Equal(0.8f, au.time);
		// 30 frames after EndAnimation the end event has still not fired; it fires on the 31st.
		Frames(16);
		Assert.Equal(0, ends());
		Frames(1);
		Assert.Equal(1, ends());
		Assert.Equal(1, shots());
		// When done, the creature object is gone and the glitch has removed its own component,
		// while its AudioSource stays.
		Assert.Empty(UnityEngine.Object.FindObjectsOfType<ItEpisodeToilet>());
		Assert.Null(glitch.gameObject.GetComponent<Episode1_StartGlitch>());
		Assert.Contains(au, UnityEngine.Object.FindObjectsOfType<AudioSource>());

		// Counting from when the wall was added, no word shows after 39 frames, the first shows on
		// the 40th, and all three show within 80 more.
		Frames(7);
		Assert.False(wall.Words[0].activeSelf);
		Frames(1);
		Assert.Equal(new[] { true, false, false }, wall.Words.Select(w => w.activeSelf));
		Frames(80);
		Assert.All(wall.Words, w => Assert.True(w.activeSelf));
		Frames(10);
		Assert.Equal(0, wall.audio.GetComponent<AudioSource>().volume);
	}

	[Fact]
	public void MagnetEasesToItsPose_MoveStepsAlongItsAxis_SetParentKeepsTheWorldPose()
	{
		var holder = new GameObject("Holder").transform;
		holder.position = new Vector3(10, 0, 0);
		var magnet = Add<Transform_Magnet>();
		magnet.transform.SetParent(holder);
		// These are local targets the magnet eases toward under its parent at x=10; after one
		// frame local y is 0.1, a tenth of the way from 0 to 1.
		magnet.position = new Vector3(0, 1, 0);
		magnet.rotation = new Vector3(0, 90, 0);
		var mover = Add<Transform_Move>();
		mover.transform.rotation = Quaternion.Euler(0, 90, 0);
		mover.speed = 0.1f;
		mover.myMove = new Vector3(0, 0.5f, 0);
		Frames(1);
		Assert.Equal(0.1f, magnet.transform.localPosition.y, 4);
		// Before Activation(true) the mover stays at the origin.
		Assert.Equal(Vector3.zero, mover.transform.position);

		// Over 100 frames the mover goes 0.1 per frame along its forward, which is +X after the
		// 90° yaw, to x=10, and 0.5 per frame up, to y=50.
		mover.Activation(true);
		Frames(100);
		Assert.Equal(1, magnet.transform.position.y, 3);
		Assert.Equal(10, magnet.transform.position.x, 3);
		Assert.Equal(90, magnet.transform.eulerAngles.y, 1);
		Assert.Equal(10, mover.transform.position.x, 3);
		Assert.Equal(50, mover.transform.position.y, 3);

		var setter = Add<Transform_SetParent>();
		setter.transform.position = new Vector3(1, 2, 3);
		// Parenting keeps the world position (z stays 3), so moving the holder by +10 carries the
		// setter from x=1 to 11.
		setter.ParentHierarchy(magnet.transform);
		Assert.Equal(3, setter.transform.position.z, 4);
		holder.position = new Vector3(20, 0, 0);
		Assert.Equal(11, setter.transform.position.x, 3);
		// Unparenting keeps that world x of 11 and leaves the setter with no parent.
		setter.ParentHierarchy(null);
		Assert.Equal(11, setter.transform.position.x, 3);
		Assert.Null(setter.transform.parent);
	}
}
