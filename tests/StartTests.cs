using Xunit;

public class StartTests
{
	[Fact]
	public void IntroPlaysThenHomeShows()
	{
		Game.Start(skipIntro: false);
		Assert.Equal(MenuState.Intro, Game.State);

		App.Run("wait 5");

		Assert.Equal(MenuState.Home, Game.State);
		Assert.Contains("HomeScreen", Game.Screen);
	}
}
