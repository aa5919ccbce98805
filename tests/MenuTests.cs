/*
 * Loads the start's scenes through the test base and drives them with simulated axes and key
 * presses. It checks the scene name, the caption reported by Scenes.Screen and the saved language
 * in Data/select. Scene changes pass through LevelLoading, and GlobalGame.LoadingLevel holds the
 * scene it leads to, so tests either set it first or read it afterwards. Timed effects are bounded
 * from both sides: one check before a frame threshold and one after it.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The start's scenes, as the example builds them.
public class MenuTests : GameTest
{
	[Fact]
	public void LoadingShowsTheSavedLanguagesCaptionAndSwitchesOnlyOnEndLoad()
	{
		// A test language whose flag is 40 wide is saved as the selection, so the loading screen
		// shows its caption.
		AddLanguage("Test", 40);
		File.WriteAllText("Data/select", "Test");
		GlobalGame.LoadingLevel = "LevelPlacePersonages";
		Load("LevelLoading");
		Assert.Equal("[LevelLoading] AIHASTO Test 4", Scenes.Screen());
		// The switch waits for the end of loading: the scene is still LevelLoading after 80 frames
		// and the target scene by 90.
		Frames(80);
		Assert.Equal("LevelLoading", Scene);
		Frames(10);
		Assert.Equal("LevelPlacePersonages", Scene);
	}

	[Fact]
	public void NextLevelFadesToBlackBeforeTheLoadingScreen_SharplyLevelGoesAtOnce()
	{
		var black = Add<BlackScreen>();
		black.img = black.gameObject.AddComponent<Image>();
		black.img.color = new Color(0, 0, 0, 0);
		Frames(1);
		// At 10 frames the fade is near half alpha with no scene loaded yet; by 21 frames the
		// loading scene is up.
		black.nextLevel("LevelPlacePersonages");
		Frames(10);
		Assert.Equal("", Scene);
		Assert.InRange(black.img.color.a, 0.45f, 0.55f);
		Frames(11);
		Assert.Equal("LevelLoading", Scene);
		Frames(100);
		Assert.Equal("LevelPlacePersonages", Scene);

		// sharplyLevel skips the fade: the loading scene is up after one frame and points at the
		// menu.
		Find<CancelGame>().blScr.sharplyLevel("LevelMenu");
		Frames(1);
		Assert.Equal("LevelLoading", Scene);
		Assert.Equal("LevelMenu", GlobalGame.LoadingLevel);
	}

	[Fact]
	public void HorizontalCyclesTheFlagsWithWrap_SavesTheChoice_RereadsTheMenuText()
	{
		AddLanguage("Test", 40);
		Load("LevelMenu");
		var flag = Find<LanguageGame>().GetComponent<Image>();
		// The default flag is 20 wide and the test flag 40, so the width tells which language is
		// shown.
		Assert.Equal(20, flag.sprite.texture.width);
		Assert.Equal("[LevelMenu] Language", Scenes.Screen());

		// Holding right picks the next flag, saves it to Data/select and rereads the menu caption.
		Input.Set("Horizontal", 1);
		Frames(5);
		Assert.Equal(40, flag.sprite.texture.width);
		Assert.Equal("Test", File.ReadAllText("Data/select"));
		Assert.Equal("[LevelMenu] Test 5", Scenes.Screen());

		Input.Set("Horizontal", 0);
		Frames(1);
		// With two languages, a step right from Test wraps to English, and a step left from
		// English wraps back to Test.
		Press("Horizontal");
		Assert.Equal("English", GlobalGame.Language);
		Press("Horizontal", -1);
		Assert.Equal("Test", GlobalGame.Language);
		Assert.Equal(40, flag.sprite.texture.width);
	}

	[Fact]
	public void HoldingCancelInTheMenuQuits_ReleasedEarlyTheMusicRecovers_GlitchesWhileNotHeld()
	{
		int quits = 0;
		// Counting Application.quitting lets the test see a quit request.
		Application.quitting += () => quits++;
		Load("LevelMenu");
		var music = Find<MusicGlitch>();
		var au = music.GetComponent<AudioSource>();
		bool glitched = false;
		// Across 1500 frames of idle music, the glitch must be enabled in at least one frame.
		for (int i = 0; i < 1500; i++, Frames(1))
			glitched |= music.glitchComponent.enabled;
		Assert.True(glitched);
		Frames(60);

		// Held for 40 frames, the glitch is on and the pitch is near 0.4; one frame after release
		// the pitch is 0.8 and the glitch is off.
		Input.Set("Cancel", 1);
		Frames(40);
		Assert.True(music.glitchComponent.enabled);
		Assert.InRange(au.pitch, 0.35f, 0.45f);
		Input.Set("Cancel", 0);
		Frames(1);
		Assert.Equal(0.8f, au.pitch);
		Assert.False(music.glitchComponent.enabled);

		// Held from the start, the quit comes after 75 frames but before 85.
		Input.Set("Cancel", 1);
		Frames(75);
		Assert.Equal(0, quits);
		Frames(10);
		Assert.NotEqual(0, quits);
	}

	[Fact]
	public void HoldingCancelInTheGalleryReturnsToTheMenu_ReleasedEarlyNoiseAndSoundFadeOff()
	{
		GlobalGame.LoadingLevel = "LevelPlacePersonages";
		Load("LevelPlacePersonages");
		var cancel = Find<CancelGame>();
		// 100 frames of holding turn the noise and sound on; after release they fade to off and
		// zero volume within 60 frames, and the scene stays.
		Input.Set("Cancel", 1);
		Frames(100);
		Assert.True(cancel.tvEff.enabled && cancel.au.isPlaying);
		Input.Set("Cancel", 0);
		Frames(60);
		Assert.False(cancel.tvEff.enabled || cancel.au.isPlaying);
		Assert.Equal(0, cancel.au.volume);
		Assert.Equal("LevelPlacePersonages", Scene);

		// Held for 165 frames, the gallery goes back to the menu through the loading scene.
		Input.Set("Cancel", 1);
		Frames(165);
		Assert.Equal("LevelLoading", Scene);
		Assert.Equal("LevelMenu", GlobalGame.LoadingLevel);
	}

	[Fact]
	public void TabOpensTheGalleryOnlyOnceTheEndingHasCreatedLove()
	{
		Load("LevelMenu");
		var tab = Find<TabPersonages>();
		// Without the love file, Tab leaves the menu in place, plays a sound and sets the locker's
		// Lock parameter.
		Press("Tab");
		Frames(150);
		Assert.Equal("LevelMenu", Scene);
		Assert.True(tab.au.isPlaying);
		Assert.True((bool)tab.locker.GetComponent<Animator>().parameters["Lock"]);

		// The menu is reloaded after the file is written, so the locker is hidden and Tab then
		// leads to the gallery.
		Add<CreateFile>().FileCreateLOVE();
		Load("LevelMenu");
		Assert.False(Find<TabPersonages>().locker.activeSelf);
		Press("Tab");
		Frames(20);
		Assert.Equal("LevelLoading", Scene);
		Assert.Equal("LevelPlacePersonages", GlobalGame.LoadingLevel);
	}

	[Fact]
	public void GalleryRevealsOnePersonageAtATimeWithItsName_HorizontalTurnsTheView()
	{
		Load("LevelPlacePersonages");
		var place = Find<MainPlacePersonage>();
		// Every 55 frames one personage shows with its number from 1; Space moves to the next one,
		// and i % 3 covers the wrap from the third back to the first.
		for (int i = 0; i < 4; i++)
		{
			Frames(55);
			Assert.Equal(new[] { place.Personages[i % 3] }, place.Personages.Where(p => p.activeSelf));
			Assert.Equal("[LevelPlacePersonages] Personage " + (i % 3 + 1), Scenes.Screen());
			Assert.True(place.lights[0].activeSelf && place.AudioMusic.isPlaying);
			Press("Space");
		}
		// Holding right for 30 frames turns the view to a yaw between 320 and 359 degrees.
		Input.Set("Horizontal", 1);
		Frames(30);
		Assert.InRange(place.transform.eulerAngles.y, 320, 359);
	}
}
