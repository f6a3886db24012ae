// The host program: it loads the kitchen scene through the engine stand-in, runs frames and takes typed commands, the
// part that Unity's player and a player's hands do.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Host
{
	public const string help = "Commands: click NAME, drag NAME TARGET, wait SECONDS, key KEYCODE, show [NAME], prefs, quit";

	public static void Main()
	{
		Start();
		Console.WriteLine("Kitchen ready. " + help);
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			Console.WriteLine("> " + line);
			if (!Execute(line))
				break;
		}
	}

	/// <summary>Loads scene 0 the way LoadLevel does; every later LoadLevel builds the scene again.</summary>
	public static void Start()
	{
		Engine.sceneBuilder = KitchenScene.Build;
		Application.LoadLevel(0);
		Engine.Step(Engine.frameTime);
		Engine.Step(Engine.frameTime);
	}

	/// <summary>Runs one typed command; false after quit.</summary>
	public static bool Execute(string line)
	{
		string[] words = line.Trim().Split(' ', 2);
		string rest = words.Length > 1 ? words[1].Trim() : "";
		switch (words[0])
		{
			case "":
				break;
			case "quit":
				return false;
			case "wait":
				Engine.Run(float.Parse(rest, CultureInfo.InvariantCulture));
				break;
			case "click":
				Click(rest);
				break;
			case "drag":
				Drag(rest);
				break;
			case "key":
				Engine.keysHeld.Add(Enum.Parse<KeyCode>(rest, true));
				Engine.Step(Engine.frameTime);
				Engine.keysHeld.Clear();
				break;
			case "show":
				GameObject start = rest == "" ? null : GameObject.Find(rest);
				if (rest != "" && start == null)
					Console.WriteLine("No active object named " + rest);
				foreach (GameObject root in rest == "" ? Engine.roots.ToArray() : start == null ? new GameObject[0] : new[] { start })
					Show(root.transform);
				break;
			case "prefs":
				foreach (var pref in Engine.prefs)
					Console.WriteLine(pref.Key + " = " + pref.Value);
				break;
			default:
				Console.WriteLine("Unknown command. " + help);
				break;
		}
		return true;
	}

	/// <summary>The Button's onClick if the object has an enabled one, else its pointer click handlers.</summary>
	static void Click(string name)
	{
		GameObject target = GameObject.Find(name);
		Button button = target == null ? null : target.GetComponent<Button>();
		IPointerClickHandler[] handlers = target == null ? new IPointerClickHandler[0] : target.GetComponents<IPointerClickHandler>();
		if (button != null && button.enabled)
			Engine.Call(button.onClick.Invoke);
		else if (button == null && handlers.Length > 0)
			foreach (IPointerClickHandler handler in handlers)
				Engine.Call(() => handler.OnPointerClick(new PointerEventData { position = target.transform.position }));
		else
			Console.WriteLine(target == null ? "No active object named " + name : name + " can't be clicked now");
		Engine.Step(Engine.frameTime);
	}

	/// <summary>Names may hold spaces: the first split whose two sides both name active objects is taken.</summary>
	static void Drag(string names)
	{
		string[] parts = names.Split(' ');
		for (int i = 1; i < parts.Length; i++)
		{
			GameObject item = GameObject.Find(string.Join(" ", parts.Take(i)));
			GameObject target = GameObject.Find(string.Join(" ", parts.Skip(i)));
			if (item != null && target != null)
			{
				DragTo(item, target.transform.position);
				return;
			}
		}
		Console.WriteLine("drag needs two active objects: drag NAME TARGET");
	}

	/// <summary>Drags the item to a point, lets a frame (and its physics) run there, then releases it.</summary>
	public static void DragTo(GameObject item, Vector3 position)
	{
		PointerEventData pointer = new PointerEventData { position = position };
		foreach (IDragHandler handler in item.GetComponents<IDragHandler>())
			Engine.Call(() => handler.OnDrag(pointer));
		Engine.Step(Engine.frameTime);
		foreach (IEndDragHandler handler in item.GetComponents<IEndDragHandler>())
			Engine.Call(() => handler.OnEndDrag(pointer));
		Engine.Step(Engine.frameTime);
	}

	static void Show(Transform transform)
	{
		if (!transform.gameObject.activeInHierarchy)
			return;
		Text text = transform.GetComponent<Text>();
		if (text != null && text.enabled)
			Console.WriteLine(transform.name + ": " + text.text);
		for (int i = 0; i < transform.childCount; i++)
			Show(transform.GetChild(i));
	}
}
