/*
 * Checks the organisation-chart screen. Open logs in and opens the chart. Click finds the row
 * whose text is a name indented by six spaces and clicks that row number. Count counts rows
 * holding an exact quoted text. The tests check that each unit appears once, that a person is
 * listed under every unit they belong to, and the supervisor chain in two languages.
 */
using Xunit;

// Scene 4: the organisation chart and a person's supervisors.
public class personTests
{
    static App Open()
    {
        var app = App.LoggedIn();
        app.Do("press 人事_結構n");
        return app;
    }

    static string Click(App app, string name) =>
        app.Do("click " + app.Show().Split('\n').First(l => l.StartsWith("row ") && l.Contains($"\"      {name}\"")).Split(':')[0].Substring(4));

    /// <summary>
    /// The quotes make the match exact, so "      name" counts only person rows and not unit rows
    /// that contain the same text.
    /// </summary>
    static int Count(string show, string text) => show.Split('\n').Count(l => l.StartsWith("row ") && l.Contains($"\"{text}\""));

    [Fact]
    public void BrowseEveryUnitWithItsPeopleOnceAndSwitchLists()
    {
        using var app = Open();
        var show = app.Show();
        foreach (var unit in new[] { "1業務部", "6財務部", "營運處", "管理處", "業務一課", "行政課", "業務A組", "行政組" })
            Assert.Equal(1, Count(show, unit));
        Assert.Equal(4, Count(show, "      王大明"));   // in his department, division, section and group
        Assert.Equal(1, Count(show, "      陳志明"));   // the top is in no division, section or group
        Assert.Contains("web view: https://help.example/2023/06/14/erp-app-5/ (shown)", show);
        Assert.DoesNotContain("讀取面板", show);
        // Pressing the section button replaces the department list with the section list instead
        // of adding a second list.
        app.Do("press 課別_click");
        var shown = app.Show().Split('\n').First(l => l.StartsWith("shown:"));
        Assert.Contains("課別視窗", shown);
        Assert.DoesNotContain("部門視窗", shown);
    }

    [Fact]
    public void PersonShowsLevelAndSupervisorsUpTheChainInEachLanguage()
    {
        using var app = Open();
        Click(app, "陳大文");
        var show = app.Show();
        Assert.Contains("名稱: \"陳大文\"", show);
        Assert.Contains("等級: \"3\"", show);
        Assert.Contains("\"李主管\"  \"2\"  \"2.課長\"", show);
        Assert.Contains("\"王大明\"  \"1\"  \"1.經理\"", show);
        Assert.Contains("\"陳志明\"  \"0\"  \"0.總經理\"", show);
        app.Do("press setting_英");
        show = app.Show();
        Assert.Contains("title3: \"Job Title\"", show);
        Assert.Contains("\"李主管\"  \"2\"  \"2.Section Chief\"", show);
        Assert.DoesNotContain("\"2.課長\"", show);
        Click(app, "陳志明");
        Assert.DoesNotContain("\"0.General Manager\"", app.Show());   // the top has no supervisor
    }

    [Fact]
    public void LanguageBeforeAnyPersonAndLeaving()
    {
        using var app = Open();
        var output = app.Do("press setting_印");
        // The language change happens before any person is loaded, so the command output is
        // checked for an exception.
        Assert.DoesNotContain("Exception", output);
        var show = app.Show();
        Assert.Contains("web view: https://help.example/2023/06/14/erp-app-6/", show);
        // The leading newline restricts the match to a level line at the start of a line, so the
        // check proves no person's level is shown.
        Assert.DoesNotContain("\n等級:", show);
        app.Do("press exit_click");
        Assert.Contains("== scene 3 Main", app.Show());
    }
}
