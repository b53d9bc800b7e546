// Scene 37 投訴信箱: the outside complaint form in the web view, in the user's language, switched between the forms.
using Xunit;

public class 投訴信箱Tests
{
    [Fact]
    public void ChineseUserGetsTheChineseFormAndSwitchesIt()
    {
        using var app = App.LoggedIn();
        app.Do("press 投訴信");
        var shown = app.Show();
        Assert.Contains("== scene 37 投訴信箱", shown);
        Assert.Contains("web view: https://complaints.example/form/zh/ (shown)", shown);
        // Each press of the setting button swaps between the Chinese and the Indonesian form.
        app.Do("press setting");
        Assert.Contains("web view: https://complaints.example/form/id/ (shown)", app.Show());
        app.Do("press setting");
        Assert.Contains("web view: https://complaints.example/form/zh/ (shown)", app.Show());
        app.Do("press exit_click");
        // Leaving returns to the main scene and drops the web view.
        shown = app.Show();
        Assert.Contains("== scene 3 Main", shown);
        Assert.DoesNotContain("complaints.example", shown);
    }

    [Fact]
    public void EnglishUserGetsTheIndonesianForm()
    {
        using var app = new App();
        // The system language is chosen before logging in, and an English user is served the
        // Indonesian form rather than the Chinese one.
        app.Do("pick 系統語言_cb English");
        app.Do("press 切換系統語言");
        app.LogIn("user1", "1234");
        app.Do("press 投訴信");
        Assert.Contains("web view: https://complaints.example/form/id/ (shown)", app.Show());
    }
}
