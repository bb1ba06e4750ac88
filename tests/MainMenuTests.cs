using UnityEngine;
using Xunit;

public class MainMenuTests
{
	[Fact]
	public void PlayOpensLevelSelectionAndYesQuits ()
	{
		Assert.Contains ("scene 3 levelselection", Play.Commands ("call MainMenu play", "scene"));

		string output = Play.Commands ("call MainMenu quit", "call MainMenu yes", "scene");
		Assert.True (Engine.quit);
		Assert.DoesNotContain ("scene 0", output);
	}
}
