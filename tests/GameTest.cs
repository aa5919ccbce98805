using System;
using System.IO;
using System.Linq;
using Colorful;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// Engine state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test is a new run of the game, in a fresh copy of Data/, with the start's scenes registered.
public abstract class GameTest : IDisposable
{
	readonly string run = Directory.CreateTempSubdirectory("game").FullName;
	protected Interface hud;
	protected PlayerMove player;

	protected GameTest()
	{
		PlayerLoop.Reset();
		UnityEngine.Random.InitState(1);
		var root = AppContext.BaseDirectory;
		while (!Directory.Exists(root + "/Data/Languages"))
			root = Path.GetDirectoryName(root);
		foreach (var file in Directory.GetFiles(root + "/Data", "*", SearchOption.AllDirectories))
		{
			Directory.CreateDirectory(Path.GetDirectoryName(run + file[root.Length..]));
			File.Copy(file, run + file[root.Length..]);
		}
		Directory.SetCurrentDirectory(run);
		GlobalGame.Language = "English";
		GlobalGame.LoadingLevel = "LevelMenu";
		Scenes.Register();
	}

	public void Dispose() => Directory.Delete(run, true);

	protected static string Scene => SceneManager.GetActiveScene().name;

	protected static void Frames(int count)
	{
		for (int i = 0; i < count; i++)
			PlayerLoop.RunFrame();
	}

	// The switch, then the new scene's first frame.
	protected static void Load(string scene)
	{
		SceneManager.LoadScene(scene);
		Frames(2);
	}

	protected static void Press(string button, float value = 1)
	{
		Input.Set(button, value);
		Frames(1);
		Input.Set(button, 0);
		Frames(1);
	}

	protected static T Add<T>(string name = null) where T : Component, new() => new GameObject(name ?? typeof(T).Name).AddComponent<T>();

	protected static T Find<T>() => UnityEngine.Object.FindObjectsOfType<T>().Single();

	protected static Func<int> Count(UnityEvent e)
	{
		int count = 0;
		e.AddListener(() => count++);
		return () => count;
	}

	// A second language whose line n of every file reads "<name> n".
	protected static void AddLanguage(string name, byte flagWidth)
	{
		var folder = Directory.CreateDirectory("Data/Languages/" + name).FullName + "/";
		foreach (var file in new[] { "Book 1", "Book 2", "Name" })
			File.WriteAllLines(folder + file + ".txt", Enumerable.Range(1, 23).Select(n => name + " " + n));
		File.WriteAllBytes(folder + "flg.png", new byte[] { 137, 80, 78, 71, 13, 10, 26, 10, 0, 0, 0, 13, 73, 72, 68, 82, 0, 0, 0, flagWidth, 0, 0, 0, 12 });
		File.AppendAllText("Data/Languages/Languages.txt", name + "\n");
	}

	// What a level scene holds for the player: the Interface with its case prefab, and the player
	// at the origin with the head 1.5 up, looking along z.
	protected void Level(int slots = 4)
	{
		hud = Add<Interface>();
		hud.gameObject.tag = "Interface";
		hud.gameObject.AddComponent<AudioSource>();
		hud.InventoryItems = new GameObject[slots];
		hud.soundsInterface = new[] { new AudioClip(), new AudioClip(), new AudioClip() };
		hud.mit = Add<Image>();
		hud.mitLight = Add<Image>();
		hud.textInfo = Add<Text>();
		var slot = Add<CaseItem>("Case");
		slot.iconimg = slot.gameObject.AddComponent<Image>();
		slot.meimg = slot.gameObject.AddComponent<Image>();
		slot.rect = slot.gameObject.AddComponent<RectTransform>();
		Resources.Add("Prefabs/Case", slot.gameObject);
		hud.caseItem = slot.gameObject;

		player = Add<PlayerMove>("Player");
		player.gameObject.tag = "Player";
		player.gameObject.AddComponent<Rigidbody>();
		player.gameObject.AddComponent<AudioSource>();
		player.Head = new GameObject("Head");
		player.Head.transform.SetParent(player.transform);
		player.Head.transform.localPosition = new Vector3(0, 1.5f, 0);
		player.Head.AddComponent<Animator>();
		player.Head.AddComponent<AudioSource>();
		var steps = player.Head.AddComponent<HeadCamera>();
		steps.soundFoot = new[] { new AudioClip() };
		steps.soundStone = new[] { new AudioClip() };
		player.cam = new GameObject("Camera");
		player.cam.transform.SetParent(player.Head.transform);
		player.cam.AddComponent<Camera>();
		player.cam.AddComponent<Glitch>().enabled = false;
		player.cam.AddComponent<LoFiPalette>().enabled = false;
		player.cam.AddComponent<GaussianBlur>().enabled = false;
		player.cam.AddComponent<Frost>().enabled = false;
		player.SphereThing = new GameObject("Flash");
		player.SphereThing.SetActive(false);
		hud.PlayerHead = player.Head.transform;
	}

	// An item's prefab, registered where Item.TakeItem loads it.
	protected static GameObject Prefab(string name)
	{
		var item = Add<Item>(name);
		item.nameItem = name;
		Resources.Add("Items/" + name, item.gameObject);
		return item.gameObject;
	}

	// A usable object: a box with one material.
	protected static ObjectItem Usable(string name, Vector3 position = default)
	{
		var target = Add<ObjectItem>(name);
		target.gameObject.AddComponent<Collider>();
		target.gameObject.AddComponent<MeshRenderer>().materials = new[] { new Material() };
		target.transform.position = position;
		return target;
	}
}
