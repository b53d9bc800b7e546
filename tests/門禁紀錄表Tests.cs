// Scene 36 門禁紀錄表: the door controllers' events by door or by person.
using Xunit;

/// <summary>
/// Each test reaches scene 36 through the menu's 門禁 button. Toggle t1 lists doors and t2 lists
/// people.
/// </summary>
public class 門禁紀錄表Tests
{
    [Fact]
    public void ADoorsLogShowsHoldersAndAnUnregisteredCard()
    {
        using var app = App.LoggedIn();
        app.Do("press 門禁");
        var shown = app.Show();
        Assert.Contains("左1: \"位置\"", shown);
        Assert.Contains("row 1: \"公司大門\"  buttons 0", shown);
        Assert.Contains("row 3: \"機房\"  buttons 0", shown);
        // Clicking a door row loads that door's events as the rows after the three doors. Each
        // event row shows who passed, or the unregistered-card text, with the time and the result.
        app.Do("click 1");
        shown = app.Show();
        Assert.Contains("row 4: \"沒有授權的卡片\"  \"2024/01/08 09:05:02\"  \"失敗\"", shown);
        Assert.Contains("row 6: \"王大明\"  \"2024/01/08 08:52:10\"  \"成功\"", shown);
        app.Do("press 網頁面板開啟");
        Assert.Contains("web view:  (shown)", app.Show());
        app.Do("press 網頁面板關閉");
        Assert.Contains("web view:  (hidden)", app.Show());
    }

    [Fact]
    public void InEnglishDoorsAndResultsAreTranslated()
    {
        using var app = App.LoggedIn();
        app.Do("press 門禁");
        app.Do("click 1");
        // Switching the language relabels the doors and clears the loaded events, so the door must
        // be clicked again before the translated results appear.
        app.Do("press setting_英");
        var shown = app.Show();
        Assert.Contains("row 1: \"Main Gate\"", shown);
        Assert.DoesNotContain("2024/01/08", shown);           // the log is cleared with the language
        app.Do("click 1");
        shown = app.Show();
        Assert.Contains("row 4: \"The card is not registered\"  \"2024/01/08 09:05:02\"  \"Fail\"", shown);
        Assert.Contains("row 5: \"李主管\"  \"2024/01/08 08:57:43\"  \"Turn\"", shown);
    }

    /// <summary>
    /// People shows the person list by picking t2 and pressing ToggleClick.
    /// </summary>
    static App People()
    {
        var app = App.LoggedIn();
        app.Do("press 門禁");
        app.Do("pick t2 on");
        app.Do("press ToggleClick t2");
        return app;
    }

    [Fact]
    public void APersonsLogListsTheDoorsPassedAndOneToggleStaysOn()
    {
        using var app = People();
        var shown = app.Show();
        Assert.Contains("t1: toggle off", shown);
        Assert.Contains("row 1: \"王大明\"  buttons 0", shown);
        app.Do("click 1");
        Assert.Contains("row 6: \"公司大門\"  \"2024/01/08 08:52:10\"  \"成功\"", app.Show());
        // Picking t2 off and pressing it again leaves t2 on, so one of the two toggles is always
        // on.
        app.Do("pick t2 off");
        app.Do("press ToggleClick t2");
        Assert.Contains("t2: toggle on", app.Show());
    }

    [Fact]
    public void BelowTheTopLevelOnlyHoldersStillEmployedAreListed()
    {
        using var app = App.LoggedIn();
        // With a regular account, a holder marked as no longer employed drops out of the person
        // list.
        app.Sql("UPDATE 人員 SET 在職 = 0 WHERE 姓名 = '陳大文'");
        app.Do("press 門禁");
        app.Do("pick t2 on");
        app.Do("press ToggleClick t2");
        var shown = app.Show();
        Assert.Contains("row 3: \"陳志明\"  buttons 0", shown);
        Assert.DoesNotContain("陳大文", shown);
    }

    [Fact]
    public void TheTopLevelListsEveryHolderAlsoThoseWhoLeft()
    {
        using var app = new App();
        // The level-'00' person gets a login and the permission row of another user, and the test
        // logs in as them. The holder who left must still be listed.
        app.Sql("UPDATE 人員 SET 帳號 = 'user0', 密碼 = '1234' WHERE 姓名 = '陳志明'");   // 級別 '00', 總經理
        app.Sql("UPDATE 權限 SET 人員 = '陳志明' WHERE 人員 = '李主管'");
        app.Sql("UPDATE 人員 SET 在職 = 0 WHERE 姓名 = '陳大文'");
        app.LogIn("user0", "1234");
        app.Do("press 門禁");
        app.Do("pick t2 on");
        app.Do("press ToggleClick t2");
        Assert.Contains("row 4: \"陳大文\"  buttons 0", app.Show());
    }
}
