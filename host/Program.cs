// The start: builds the scene, runs its frames and plays the player's hands from typed commands.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine;

namespace Host
{
	/// <summary>
	/// Console front end for the built scene: Main reads one command per line, Command carries it
	/// out, and Print writes what the screens show.
	/// </summary>
	public class Program
	{
		public static void Main(string[] args)
		{
			// The current thread and threads started later both use the invariant culture, so
			// printed and parsed numbers use "." whatever the machine's locale.
			CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
			CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
			// Build has already run two frames, so the first Print shows the menus as they stand
			// after every Start.
			SceneBuilder scene = SceneBuilder.Build();
			Console.WriteLine("Commands: tap Menu.Field | tap Menu.Field[i].Button | answer yes|no|ok | back | wait SECONDS | coin | crash | quit");
			Print();
			string line;
			// Input ends on a quit request raised through Application, at the end of the input
			// stream (ReadLine returns null), or on the quit command below.
			while (!Application.QuitRequested && (line = Console.ReadLine()) != null)
			{
				line = line.Trim();
				if (line.Length == 0)
				{
					continue;
				}
				Console.WriteLine("> " + line);
				if (line == "quit")
				{
					break;
				}
				Console.WriteLine(Command(scene, line));
				Print();
			}
			PlayerPrefs.Save();
		}

		// Carries out one command and runs the frame that follows it.
		public static string Command(SceneBuilder scene, string line)
		{
			// The line splits into at most two pieces, so "tap Menu.Field[0].Button" gives "tap"
			// and the whole path. The line must hold a non-space character or words[0] throws;
			// Main trims and skips empty lines to ensure this.
			string[] words = line.Split(new char[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
			string argument = words.Length > 1 ? words[1].Trim() : string.Empty;
			string result = string.Empty;
			switch (words[0])
			{
			case "tap":
				result = Tap(scene, argument);
				break;
			case "answer":
				if (!AVMsgBox.IsShowingDialog())
				{
					return "no dialog is open";
				}
				AVMsgBoxResponse response;
				if (!Enum.TryParse(argument, true, out response))
				{
					return "answer yes, no or ok";
				}
				AVMsgBox.Answer(response);
				break;
			case "back":
				Input.PressKey(KeyCode.Escape);
				break;
			case "wait":
				float seconds;
				// Parsing is invariant and allows thousands separators: "0.5" is half a second and
				// "1,000" is a thousand.
				if (!float.TryParse(argument, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out seconds))
				{
					return "wait takes a number of seconds";
				}
				// Returns before the frame below, so only Scene.Run advances time for a wait.
				Scene.Run(seconds);
				return string.Empty;
			case "coin":
				// SendMessage calls OnTriggerEnter as a physics touch would; GamePlayer ignores it
				// unless a run is playing and the player is not dying.
				scene.Player.SendMessage("OnTriggerEnter", scene.Coin.GetComponent<Collider>());
				break;
			case "crash":
				scene.Player.SendMessage("OnTriggerEnter", scene.Obstacle.GetComponent<Collider>());
				break;
			default:
				return "unknown command";
			}
			// Every command that gets this far is followed by one frame, so its effects show in
			// the next Print; error returns skip the frame.
			Scene.Frame();
			return result;
		}

		static string Tap(SceneBuilder scene, string path)
		{
			Component button = Resolve(path) as Component;
			if (button == null)
			{
				return "no such button: " + path;
			}
			if (!button.gameObject.activeInHierarchy)
			{
				return "not visible: " + path;
			}
			// Two button kinds are known: tk2d items are clicked through SimulateClick, and legacy
			// buttons raise onTouchUpInside through TouchUpInside.
			if (button is tk2dUIItem)
			{
				((tk2dUIItem)button).SimulateClick();
			}
			else if (button is ButtonEventHandler)
			{
				((ButtonEventHandler)button).TouchUpInside();
			}
			else
			{
				return "not a button: " + path;
			}
			return string.Empty;
		}

		// Follows "Menu.Field[i].Field" from the scene's component of that class.
		public static object Resolve(string path)
		{
			string[] parts = path.Split('.');
			object current = null;
			foreach (GameObject root in Scene.Roots())
			{
				foreach (Component component in root.GetComponents<Component>())
				{
					// The first part matches a root-level component by class name, or by root name
					// when that root carries an IMenu; the search does not stop, so the last match
					// in root order wins.
					if (component.GetType().Name == parts[0] || (root.name == parts[0] && component is IMenu))
					{
						current = component;
					}
				}
			}
			// The walk ends early once a step yields null, and Resolve then returns null.
			for (int i = 1; i < parts.Length && current != null; i++)
			{
				string name = parts[i];
				int index = -1;
				int bracket = name.IndexOf('[');
				if (bracket >= 0)
				{
					int close = name.IndexOf(']');
					// For "InAppItems[2]", bracket is 10 and close is 12, so the text between them
					// is "2" and the field name becomes "InAppItems"; a missing "]" gives close -1
					// and a null result.
					if (close < bracket || !int.TryParse(name.Substring(bracket + 1, close - bracket - 1), out index))
					{
						return null;
					}
					name = name.Substring(0, bracket);
				}
				FieldInfo field = current.GetType().GetField(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
				if (field == null)
				{
					return null;
				}
				current = field.GetValue(current);
				if (index >= 0)
				{
					IList list = current as IList;
					current = list != null && index < list.Count ? list[index] : null;
				}
			}
			return current;
		}

		// What a person would see: the menus showing and their texts, coins and gems, the dialog, the sounds and animations that started.
		public static void Print()
		{
			foreach (GameObject root in Scene.Roots())
			{
				IMenu menu = root.GetComponent<IMenu>();
				if (menu == null || !root.activeInHierarchy)
				{
					continue;
				}
				List<string> texts = new List<string>();
				foreach (tk2dTextMesh text in root.GetComponentsInChildren<tk2dTextMesh>())
				{
					if (!string.IsNullOrEmpty(text.text))
					{
						texts.Add(text.name + "=\"" + text.text + "\"");
					}
				}
				foreach (UILabel label in root.GetComponentsInChildren<UILabel>())
				{
					if (!string.IsNullOrEmpty(label.text))
					{
						texts.Add(label.name + "=\"" + label.text + "\"");
					}
				}
				Console.WriteLine("[menu] " + root.name + (texts.Count > 0 ? ": " + string.Join(", ", texts.ToArray()) : string.Empty));
			}
			Console.WriteLine("[wallet] coins " + GameData.CoinsToSpend + ", gems " + GameData.GemsToSpend);
			if (GameData.GameState != GameState.Menu)
			{
				// Run figures appear only outside the menus, and the score is cast to int.
				Console.WriteLine("[run] " + GameData.GameState + ", distance " + GameData.DistanceThisRun + ", score " + (int)GameData.ScoreThisRun + ", coins " + GameData.CoinsCollectedOnRun);
			}
			MenuDeath death = (MenuDeath)UnityEngine.Object.FindObjectOfType(typeof(MenuDeath));
			// The ads line appears only once an ad has shown or the death menu's house ad holder
			// is active.
			if (AVAdMobManager.Instance.BannerShowing || AVAdMobManager.Instance.InterstitialsShown > 0 || (death != null && death.houseAd.AdHolder.activeInHierarchy))
			{
				Console.WriteLine("[ads] banner " + (AVAdMobManager.Instance.BannerShowing ? "showing" : "hidden") + ", interstitials shown " + AVAdMobManager.Instance.InterstitialsShown
					+ (death != null && death.houseAd.AdHolder.activeInHierarchy ? ", house ad showing" : string.Empty));
			}
			if (AVMsgBox.IsShowingDialog())
			{
				Console.WriteLine("[dialog] " + AVMsgBox.CurrentTitle + ": " + AVMsgBox.CurrentMessage + " (" + AVMsgBox.CurrentType + ")");
			}
			// Each log is cleared once printed, so a line lists only the sounds or animations
			// started since the previous Print.
			if (AudioSource.StartedLog.Count > 0)
			{
				Console.WriteLine("[sound] " + string.Join(", ", AudioSource.StartedLog.ToArray()));
				AudioSource.StartedLog.Clear();
			}
			if (Animation.StartedLog.Count > 0)
			{
				Console.WriteLine("[animation] " + string.Join(", ", Animation.StartedLog.ToArray()));
				Animation.StartedLog.Clear();
			}
		}
	}
}
