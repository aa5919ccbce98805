// The start: does Unity's part and no more. It builds the scenes that the game names from the real
// classes, loads LevelLoading and runs frames, holding the keys read from standard input.
using System;
using System.Globalization;
using System.Linq;
using Colorful;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// The loading animation: its events call LoadGo, and endLoad once it has been told to end.
public class LoadingAnimation : MonoBehaviour
{
	int frame;

	void Update()
	{
		var loading = GetComponent<LevelLoadingObject>();
		frame++;
		if (frame == 30)
			loading.LoadGo();
		if (frame >= 90 && loading.anim.parameters.ContainsKey("end"))
			loading.endLoad();
	}
}

public static class Scenes
{
	// Each scene holds only the objects and wiring that its scripts use.
	public static void Register()
	{
		SceneManager.Register("LevelLoading", () =>
		{
			new GameObject("Present").AddComponent<PresentLoad>().text = new GameObject("Caption").AddComponent<Text>();
			var loading = new GameObject("Loading");
			loading.AddComponent<LevelLoadingObject>().anim = loading.AddComponent<Animator>();
			loading.AddComponent<LoadingAnimation>();
		});
		SceneManager.Register("LevelMenu", () =>
		{
			var flag = new GameObject("Flag");
			flag.AddComponent<Image>();
			var caption = new GameObject("Caption");
			caption.AddComponent<Text>();
			flag.AddComponent<LanguageGame>().textT = caption.AddComponent<Localization_UIText>();
			caption.GetComponent<Localization_UIText>().numberString = 5;
			var tab = new GameObject("Tab").AddComponent<TabPersonages>();
			tab.locker = new GameObject("Locker");
			tab.locker.AddComponent<Animator>();
			tab.au = tab.gameObject.AddComponent<AudioSource>();
			tab.blackScreen = Black();
			var music = new GameObject("Music");
			music.AddComponent<AudioSource>().pitch = 0.8f;
			var glitch = music.AddComponent<MusicGlitch>();
			glitch.glitchComponent = music.AddComponent<Glitch>();
			glitch.glitchComponent.enabled = false;
			glitch.imgs = music.AddComponent<Image>();
		});
		SceneManager.Register("LevelPlacePersonages", () =>
		{
			var place = new GameObject("Place").AddComponent<MainPlacePersonage>();
			place.lights = new[] { new GameObject("Light") };
			place.textName = new GameObject("Name").AddComponent<Text>();
			place.Personages = new GameObject[3];
			place.PersonageMusic = new AudioClip[3];
			for (int i = 0; i < 3; i++)
			{
				place.Personages[i] = new GameObject("Personage " + (i + 1));
				place.Personages[i].SetActive(false);
				place.PersonageMusic[i] = new AudioClip();
			}
			place.AudioMusic = place.gameObject.AddComponent<AudioSource>();
			place.AudioLight = new GameObject("LightSound").AddComponent<AudioSource>();
			place.cam = place.gameObject.AddComponent<Camera>();
			var cancel = new GameObject("Cancel").AddComponent<CancelGame>();
			cancel.tvEff = cancel.gameObject.AddComponent<AnalogTV>();
			cancel.tvEff.enabled = false;
			cancel.au = cancel.gameObject.AddComponent<AudioSource>();
			cancel.au.volume = 0;
			cancel.blScr = Black();
		});
	}

	static BlackScreen Black()
	{
		var black = new GameObject("Black").AddComponent<BlackScreen>();
		black.img = black.gameObject.AddComponent<Image>();
		black.img.color = new Color(0, 0, 0, 0);
		return black;
	}

	// The active scene and the texts on screen.
	public static string Screen() => "[" + SceneManager.GetActiveScene().name + "] "
		+ string.Join(" | ", UnityEngine.Object.FindObjectsOfType<Text>().Where(t => t.color.a > 0 && t.text != "").Select(t => t.text));
}

static class Program
{
	// Frames run after each line, so that what the keys started can finish.
	const int Settle = 200;

	// A line: a button or axis name, an optional axis value (1) and an optional number of frames (1).
	static void Main()
	{
		bool quit = false;
		Application.quitting += () => quit = true;
		Scenes.Register();
		SceneManager.LoadScene("LevelLoading");
		string shown = null;
		void Run(int frames)
		{
			for (int i = 0; i < frames && !quit; i++)
			{
				PlayerLoop.RunFrame();
				var now = Scenes.Screen();
				if (now != shown)
					Console.WriteLine(shown = now);
			}
		}
		Run(Settle);
		string line;
		while (!quit && (line = Console.ReadLine()) != null)
		{
			var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0) continue;
			Input.Set(words[0], words.Length > 1 ? float.Parse(words[1], CultureInfo.InvariantCulture) : 1);
			Run(words.Length > 2 ? int.Parse(words[2]) : 1);
			Input.Set(words[0], 0);
			Run(Settle);
		}
	}
}
