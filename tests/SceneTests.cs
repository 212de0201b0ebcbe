// The example's scenes, built on each screen shape: every widget of the panel sits where the layout
// that BB10MenuManager or BB10UIManager picked places it (jobs 1 and 9).
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// Checks that the main menu and the HUD take their widget positions from the layout file that
/// matches the screen size. AssertLayout reads Resources/&lt;layout&gt;.txt, where each row is
/// name|x,y,z and may carry more fields. It compares the x,y,z field with the localPosition of the
/// child of that name under the owner's Panel. Each theory first sets the screen with OnScreen,
/// then checks the layout, a few wired references and that the engine logged no errors.
/// </summary>
public class SceneTests : GameTest
{
	static void AssertLayout(string panelOwner, string layout)
	{
		Transform panel = Obj(panelOwner).transform.FindChild("Panel");
		Assert.True(panel.gameObject.activeInHierarchy);
		string[] rows = File.ReadAllLines(Path.Combine(Application.dataPath, "Resources", layout + ".txt"));
		foreach (string row in rows)
		{
			string[] cells = row.Split('|');
			// HUD.Start hangs the arrow on the clock.
			if (cells[0] == "arrow") continue;
			string[] p = cells[1].Split(',');
			Assert.Equal(new Vector3(float.Parse(p[0]), float.Parse(p[1]), float.Parse(p[2])), panel.FindChild(cells[0]).localPosition);
		}
	}

	[Theory]
	[InlineData(1280, 720, "ANDROIDAR16_9")]
	[InlineData(1230, 790, "ANDROIDNEXUS4")]
	public void MenuTakesTheLayoutOfItsScreen(int width, int height, string layout)
	{
		OnScreen(width, height);
		AssertLayout("MainMenu", layout);
		MainMenu menu = Get<MainMenu>("MainMenu");
		Assert.Same(Get<UIImageButton>("playButton"), menu.playButton);
		Assert.Equal(4, Get<WorldSelectorMenu>("MainMenu").worldButtons.Length);
		// highScoreLv6 is a rect in screen fractions; on 1280×720 it is (896, 590.4, 256, 108).
		Assert.Equal(new Rect(width * 0.7f, height * 0.82f, width * 0.2f, height * 0.15f), menu.highScoreLv6);
		Assert.Empty(EngineHost.Errors);
	}

	[Theory]
	[InlineData(720, 720, "HUDBBQ10", 70)]
	[InlineData(1280, 720, "HUDBBZ10", 60)]
	[InlineData(1230, 790, "HUDANDROIDNEXUS4", 60)]
	public void WorldTakesTheHudLayoutOfItsScreen(int width, int height, string layout, float fieldOfView)
	{
		OnScreen(width, height);
		ToGoals();
		Assert.Equal(1, Application.loadedLevel);
		AssertLayout("HUD", layout);
		HUD hud = Get<HUD>("HUD");
		Assert.Same(Get<UISprite>("stomach"), hud.stomach);
		Assert.Same(Get<UISprite>("left"), Get<BB10UIManager>("HUD").leftZone.sprite);
		// The camera's field of view also follows the screen: 70 for the square 720×720 case and
		// 60 for both wide ones.
		Assert.Equal(fieldOfView, Get<Camera>("Main Camera").fieldOfView);
		Assert.True(Active("readyButton"));
		Assert.Empty(EngineHost.Errors);
	}
}
