/*
 * Start-up orientation: a default App opens the landscape login on scene 1, ERP_SCREEN set to
 * 1000x1600 opens the portrait login on scene 2, and the rotate command reloads scene 1 in
 * landscape.
 */
using Xunit;

public class StartTests
{
    [Fact]
    public void LandscapeStartOpensLoginInLandscape()
    {
        using var app = new App();
        Assert.Contains("== scene 1 login (1600x1000 LandscapeLeft)", app.Show());
    }

    [Fact]
    public void PortraitStartOpensPortraitLoginAndTurningReloadsIt()
    {
        using var app = new App(screen: "1000x1600");
        Assert.Contains("== scene 2 login (1000x1600 Portrait)", app.Show());
        app.Do("rotate");
        Assert.Contains("== scene 1 login (1600x1000 LandscapeLeft)", app.Show());
    }
}
