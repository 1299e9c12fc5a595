using Host;
using UnityEngine;
using Xunit;
namespace Tests
{
	public class TmpRunDebug : TestScene
	{
		[Fact]
		public void Dbg()
		{
			System.IO.StringWriter w = new System.IO.StringWriter();
			System.Console.SetError(w);
			System.Console.SetOut(w);
			PlayerData.PlayedBefore = true;
			Scene.Clear();
			PlayerPrefs.Reload();
			AVMsgBox.Clear();
			GameData.GameState = GameState.Menu;
			MenuMain.ShownMenuBefore = false;
			MenuDeath.VideoResetTime = System.DateTime.Now;
			SceneBuilder s = SceneBuilder.Build();
			Scene.Run(6);
			Program.Command(s, "tap MenuMain2.TapToPlay");
			Scene.Run(1);
			NMenuManager.Manager.EndGame();
			NMenuManager.Manager.DisplayMainMenu();
			Scene.Run(1);
			string r = Program.Command(s, "tap MenuMain2.Shop");
			Scene.Run(1);
			r += " top=" + NMenuManager.Manager.TopMenu() + " shopObj=" + NMenuManager.Manager.MenuMain2.Shop.gameObject.activeInHierarchy;
			object anim = typeof(MenuMain2).GetField("m_Animating", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(NMenuManager.Manager.MenuMain2);
			System.IO.File.WriteAllText("/tmp/run/dbg.txt", r + " anim=" + anim + "\n" + w.ToString());
		}
	}
}
