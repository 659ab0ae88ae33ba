using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void FirstRunWritesTheDefaultsAndShowsTheMainMenu ()
	{
		Game.Start ();
		Assert.Equal (0, Game.Pref ("cash"));
		Assert.Equal (1, Game.Pref ("level"));
		Assert.Equal (1, Game.Pref ("sound"));
		Assert.Equal (1, Game.Pref ("ticket"));
		Assert.True (Game.Shown ("mainMenuPanel"));
	}
}
