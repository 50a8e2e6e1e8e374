using Xunit;

public class StartTests
{
	[Fact]
	public void J1_GameSceneStartsOnTheTitle()
	{
		Runner game = Play.Start();
		string shown = game.Do("show");
		Assert.Contains("[sound BACKGROUND]", shown);
	}
}
