/*
 * Each test writes today's punches or leave into the server's database, opens the attendance
 * report from the menu and reads its rows out of the show text, with Row finding a row by its
 * quoted cells and Shown taking the visible panels. The tests cover the daily list, one person's
 * month with its chart and list views, a simplified-Chinese month, and the group view that another
 * account gets, including a language change and the help page.
 */
using Xunit;

// Scene 10: the attendance report (punches of scenes 6/7, leave of scene 35).
public class cowchinTests
{
    /// <summary>
    /// Today is formatted the way the report prints dates, so it can be matched as a quoted cell.
    /// </summary>
    static readonly string Today = DateTime.Now.ToString("yyyy/MM/dd");

    // today: 王大明 punched 08:00-12:00, 李主管 is on sick leave; then the report from the menu
    static App Open(App app)
    {
        app.Sql($"INSERT INTO 打卡紀錄 (ID, 日期, 第一, 第二) VALUES ('CARD001', '{Today}', '08:00:00', '12:00:00')");
        app.Sql($"INSERT INTO 請假資料 (聯絡函單號, 姓名, 開始日期, 結束日期, 假別) VALUES ('LI-X', '李主管', '{Today}', '{Today}', '3')");
        app.Do("press 人事_考情明細");
        return app;
    }

    /// <summary>
    /// Returns the first row line that contains every text as a whole quoted cell, or "" when none
    /// does, which the tests compare against.
    /// </summary>
    static string Row(string show, params string[] texts) =>
        show.Split('\n').FirstOrDefault(l => l.StartsWith("row ") && texts.All(t => l.Contains($"\"{t}\""))) ?? "";

    static string Shown(string show) => show.Split('\n').First(l => l.StartsWith("shown:"));

    [Fact]
    public void DailyListShowsEveryoneWithTheirPunchesHoursAndLeave()
    {
        using var app = Open(App.LoggedIn());
        var show = app.Show();
        Assert.Contains("下拉字: \"level\"", show);
        Assert.Contains("08:00:00", Row(show, "業務部", "1.經理", "王大明", Today));
        // A punch from 08:00 to 12:00 gives four hours, printed as "04 H 00 M".
        Assert.Contains("\"04 H 00 M\"", Row(show, "王大明", Today));
        Assert.Contains("\"病假\"", Row(show, "李主管", Today));
        // A person with no punch and no leave still gets a row for today.
        Assert.NotEqual("", Row(show, "採購部", "3.專員", "王小明", Today));
    }

    [Fact]
    public void OnePersonsMonthWithHoursChartAndListSwitch()
    {
        using var app = Open(App.LoggedIn());
        // A row line starts "row N:", so cutting at the first colon and skipping the four
        // characters of "row " leaves N; for example "row 3: ..." gives "3" for the click.
        app.Do("click " + Row(app.Show(), "王大明", Today).Split(':')[0].Substring(4));
        var show = app.Show();
        Assert.Contains("員工名稱_s: \"王大明\"", show);
        Assert.Contains("員工崗位_s: \"1.經理\"", show);
        Assert.Contains("部門名稱_s: \"業務部\"", show);
        Assert.Contains("\"04 H 00 M\"", Row(show, Today, "08:00:00", "12:00:00"));
        Assert.NotEqual("", Row(show, "08:00"));   // the chart's hour grid
        Assert.Contains("圖表", Shown(show));
        app.Do("press 實際_click");
        show = Shown(app.Show());
        Assert.Contains("明細清單", show);
        Assert.DoesNotContain("圖表", show);
        app.Do("press 上一步按鈕");
        Assert.Contains("查詢表頁面", Shown(app.Show()));
    }

    [Fact]
    public void APunchInBetweenNoonAndHalfPastIsShownInTheMonth()
    {
        using var app = App.LoggedIn();
        app.Sql($"INSERT INTO 打卡紀錄 (ID, 日期, 第一, 第二) VALUES ('CARD001', '{Today}', '12:10:00', '17:00:00')");
        app.Do("press 人事_考情明細");
        app.Do("click " + Row(app.Show(), "王大明", Today).Split(':')[0].Substring(4));
        var month = app.Show().Split('\n').Where(l => !l.Contains("王大明"));   // the day's list stays under the month
        Assert.NotEqual("", Row(string.Join("\n", month), Today, "12:10:00", "17:00:00"));
    }

    [Fact]
    public void SimplifiedChineseShowsChineseLeaveNamesInTheMonth()
    {
        var app = new App();
        // The language is changed on the login screen, before logging in.
        app.Do("pick 系統語言_cb 1");
        app.Do("press 切換系統語言");
        app.LogIn("user1", "1234");
        using (app)
        {
            Open(app);
            app.Do("click " + Row(app.Show(), "李主管", Today).Split(':')[0].Substring(4));
            // the day's row in the daily list and in the month both name the leave
            Assert.Equal(2, app.Show().Split('\n').Count(l => l.Contains($"\"{Today}\"") && l.Contains("\"病假\"")));
        }
    }

    [Fact]
    public void GroupViewKeepsItsGroupOnALanguageChange()
    {
        using var app = new App();
        // This account's department is the one that gets the group view.
        app.LogIn("user3", "1234");
        Open(app);
        app.Do("pick 群組 業務A組");
        app.Do("press 明細查詢");
        app.Do("press setting_英");
        var show = app.Show();
        Assert.NotEqual("", Row(show, "李主管", Today));
        // After the language change the list is still filtered to 業務A組, so a person outside that
        // group has no row.
        Assert.Equal("", Row(show, "陳大文", Today));
    }

    [Fact]
    public void ManagementDepartmentGetsTheGroupViewAndHelpIsShownOnTheFirstVisits()
    {
        using var app = new App();
        app.LogIn("user3", "1234");
        var show = Open(app).Show();
        Assert.Contains("下拉字: \"GRUP\"", show);
        Assert.Contains("群組: dropdown [0] of  | 業務A組 | 採購組 | 行政組", show);
        Assert.NotEqual("", Row(show, "陳大文", Today));
        Assert.Contains("web view: https://docs.example/guide/app-7/ (shown)", show);
        // Showing the help records one visit in 說明顯示 for this user and page.
        Assert.Equal(1L, app.Sql("SELECT 次數 FROM 說明顯示 WHERE 人員 = '陳大文' AND 頁面 = 'APP-7-8'"));
        app.Do("press 網頁面板關閉");
        Assert.Contains("web view: https://docs.example/guide/app-7/ (hidden)", app.Show());
    }
}
