// Scene 34 特支費審核: pending applications of scene 15, one opened with its lines, approved or voided.
using Xunit;

/// <summary>
/// Tests the approval screen for special-expense applications through the App harness, asserting on
/// the text from Show and on values read back with Sql. Open logs in and opens the seeded pending
/// application, so its two lines fill rows 2 and 3. The approve and void tests check that the
/// application leaves the list, which approver text is stored and whether notification records are
/// written. One test first saves an application on the request screen to show that this list reads
/// what that screen stores. The last test checks that switching language reloads the lines and that
/// going back clears the form.
/// </summary>
public class 特支費審核Tests
{
    /// <summary>
    /// The seeded pending application: the tests expect it listed as row 1 and open it by clicking
    /// row 1.
    /// </summary>
    const string Seeded = "PC-20240105-001";

    // logged in, the screen opened from the menu, the seeded application opened (its lines are rows 2-3)
    static App Open()
    {
        var app = App.LoggedIn();
        app.Do("press 特支費審核");
        app.Do("click 1");
        return app;
    }

    [Fact]
    public void ListOpensAnApplicationWithItsLinesAndTotal()
    {
        using var app = Open();
        var shown = app.Show();
        Assert.Contains($"row 1: \"{Seeded}\"  buttons 0", shown);
        Assert.Contains("申請人s: \"李主管\"", shown);
        Assert.Contains("總金額s: \"20,000\"", shown);
        Assert.Contains("row 2: \"01\"  \"台灣電力公司\"  \"交際費\"  \"12,000\"  \"年終餐敘\"", shown);
        Assert.Contains("row 3: \"02\"  \"遠東建設\"  \"禮品費\"  \"8,000\"  \"中秋禮盒\"", shown);
        Assert.DoesNotContain("PC-20240103-001", shown);    // approved already
    }

    [Fact]
    public void ApprovingStoresTheApproverLeavesTheListAndNotifiesWithTheNumber()
    {
        using var app = Open();
        app.Do("press 審核通過");
        var shown = app.Show();
        Assert.Contains("彈跳面板字: \"核准成功\"", shown);
        Assert.DoesNotContain("申請人s:", shown);             // cleared
        Assert.DoesNotContain($"\"{Seeded}\"", shown);
        Assert.Equal("王大明", app.Sql($"SELECT 審核人 FROM 特支費控制表 WHERE 流水號 = '{Seeded}'"));
        // CC205 to 陳大文 (LINE) and PUTRI (Message), with the application's number
        Assert.Equal($"LINE-TOKEN-0004 Line 特支費 {Seeded} 已審核",
            app.Sql("SELECT 對象 || ' ' || 管道 || ' ' || 內容 FROM LINE發送紀錄 ORDER BY 編號 LIMIT 1"));
        // Only the first and last notification records by 編號 are read, so the two ends of the send
        // order are checked but not how many records there are.
        Assert.Equal("628120000002 Message", app.Sql("SELECT 對象 || ' ' || 管道 FROM LINE發送紀錄 ORDER BY 編號 DESC LIMIT 1"));
    }

    [Fact]
    public void VoidingMarksTheApplicationWithoutNotice()
    {
        using var app = Open();
        app.Do("press 審核作廢");
        var shown = app.Show();
        Assert.Contains("彈跳面板字: \"作廢成功\"", shown);
        Assert.DoesNotContain($"\"{Seeded}\"", shown);
        // Voiding writes a prefixed approver into the same column that approval fills, and that
        // prefix is what tells a voided row from an approved one.
        Assert.Equal("作廢-王大明", app.Sql($"SELECT 審核人 FROM 特支費控制表 WHERE 流水號 = '{Seeded}'"));
        Assert.Equal(0L, app.Sql("SELECT COUNT(*) FROM LINE發送紀錄"));
    }

    [Fact]
    public void AnApplicationSavedOnScene15IsListed()
    {
        using var app = App.LoggedIn();
        app.Do("press 特支費申請");
        app.Do("click 1");
        app.Do("click 5");
        // Types 900 into the amount input of the first line, which is row 13 once the client on
        // row 1 and the purpose on row 5 are picked.
        app.Do("type 13:0 900");
        app.Do("press 存檔退出");
        app.Do("press 特支費審核");
        // Row 2 is clicked because the seeded application still holds row 1 of the list.
        app.Do("click 2");
        var shown = app.Show();
        Assert.Contains($"流水號s: \"PC-{DateTime.Now:yyyyMMdd}-001\"", shown);
        Assert.Contains("申請人s: \"王大明\"", shown);
        Assert.Contains("\"01\"  \"台灣電力公司\"  \"交際費\"  \"900\"", shown);
    }

    [Fact]
    public void BackClearsAndEnglishAsksTheLinesAgain()
    {
        using var app = Open();
        app.Do("press setting_英");
        var shown = app.Show();
        Assert.Contains("總金額: \"Total Amount\"", shown);
        Assert.Contains("\"01\"  \"台灣電力公司\"  \"Entertainment\"", shown);
        app.Do("press 上一頁");
        shown = app.Show();
        // The regex lets other panels come before 畫面一 in the shown list, but 畫面一 must appear as a
        // whole entry.
        Assert.Matches("shown: (.*, )?畫面一, ", shown);
        Assert.DoesNotContain("畫面二", shown);
        Assert.DoesNotContain("申請人s:", shown);
    }
}
