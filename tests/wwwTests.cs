// www (in no scene the code loads, started by name): one web page with the toolbar.
using Xunit;

public class wwwTests
{
    [Fact]
    public void ShowsItsPageWithTheToolbar()
    {
        // Nothing loads this scene, so it is started by name.
        using var app = new App("www");
        Assert.Contains("web view: http://203.0.113.10:8080/ (shown, toolbar)", app.Show());
    }
}
