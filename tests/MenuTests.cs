using Xunit;

public class MenuTests
{
	[Fact]
	public void MenuOpens ()
	{
		var output = Host.Run ("wait 2; show Play; show RateUs; status");
		Assert.Contains ("ads: banner banner-0001 shown", output);
		Assert.Contains ("Play: active True, position (0, -1.16, 0)", output);
		Assert.Contains ("RateUs: active True, position (0, -1.74, 0)", output);
		Assert.Contains ("scene menu, timeScale 1, sound paused False", output);
	}
}
