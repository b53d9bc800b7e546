// Scene 15 特支費申請: the application header made on opening, lines added / changed / deleted, save or discard.
using Xunit;

/// <summary>
/// Exercises the special-expense request screen. Opening it creates a header row with a fresh
/// number, and picking a client and then a purpose adds a line. The tests type into the line inputs
/// and read the stored rows back through Line. Typed amounts and remarks reach the table only when
/// a later action stores them, so several tests add another line or leave the screen before they
/// query. Saving sends notices and returns to Main, while answering no deletes the header and its
/// lines so that the number is free for the next opening.
/// </summary>
public class 特支費申請Tests
{
    /// <summary>
    /// Computed once, when the class is first used, from the local date, with suffix 001; the tests
    /// assume today's first number is free.
    /// </summary>
    static readonly string No = $"PC-{DateTime.Now:yyyyMMdd}-001";

    // logged in, the screen opened from the menu, client 台灣電力公司 and purpose 交際費 picked (line 01 is row 13:
    // rows 1-4 are the client buttons and panel entries, 5-12 the purpose buttons and panel entries)
    static App Open()
    {
        var app = App.LoggedIn();
        app.Do("press 特支費申請");
        // Opening shows the 新增成功 popup, and it is closed here before the client and purpose
        // buttons are clicked.
        app.Do("press 關閉彈出視窗");
        app.Do("click 1");
        app.Do("click 5");
        return app;
    }

    /// <summary>
    /// Joins client, purpose code, amount and remark with '|' for one line; the interpolation turns
    /// a missing row (null) into an empty string.
    /// </summary>
    static string Line(App app, string 項次) =>
        $"{app.Sql($"SELECT 客戶 || '|' || 用途 || '|' || 金額 || '|' || 備註 FROM 特支費明細表 WHERE 流水號 = '{No}' AND 項次 = '{項次}'")}";

    [Fact]
    public void OpeningMakesTheHeaderAndPickingAPurposeAddsTheFirstLine()
    {
        using var app = App.LoggedIn();
        app.Do("press 特支費申請");
        var shown = app.Show();
        Assert.Contains($"彈跳面板字: \"{No} 新增成功\"", shown);
        Assert.Contains("申請人s: \"王大明\"", shown);
        Assert.Equal("王大明|B-02-04-29|", app.Sql($"SELECT 申請人 || '|' || 指定會科 || '|' || 審核人 FROM 特支費控制表 WHERE 流水號 = '{No}'"));
        app.Do("click 3");                                  // 遠東建設
        app.Do("click 9");                                  // 禮品費
        Assert.Contains("row 13: \"01\"  \"遠東建設\"  \"禮品費\"  \"SP03\"  input \"0\"", app.Show());
        // The purpose is stored as its code and the amount as a real, so it reads 0.0; the empty
        // last field is the blank remark.
        Assert.Equal("遠東建設|SP03|0.0|", Line(app, "01"));
    }

    [Fact]
    public void AmountsAreTotalledAndStoredWithTheNextLine()
    {
        using var app = Open();
        app.Do("type 13:0 1500");
        app.Do("type 13:1 客戶餐敘");
        Assert.Contains("總金額s: \"1,500\"", app.Show());
        app.Do("click 13 2");                               // another line with the same client and purpose
        app.Do("type 14:0 300");
        var shown = app.Show();
        Assert.Contains("row 14: \"02\"  \"台灣電力公司\"  \"交際費\"  \"SP01\"  input \"300\"", shown);
        Assert.Contains("總金額s: \"1,800\"", shown);
        Assert.Equal("台灣電力公司|SP01|1500.0|客戶餐敘", Line(app, "01"));
    }

    [Fact]
    public void RemarkIsStoredAsTyped()
    {
        using var app = Open();
        app.Do("type 13:0 1500");
        // The ampersand and hash come back unchanged, so the remark is neither encoded nor cut on
        // its way to the table.
        app.Do("type 13:1 餐敘&交通 #2");
        app.Do("click 13 2");                               // the lines are stored before the next is added
        Assert.Equal("台灣電力公司|SP01|1500.0|餐敘&交通 #2", Line(app, "01"));
    }

    [Fact]
    public void ClientAndPurposeOfALineChangeAndDeletingRenumbersTheRest()
    {
        using var app = Open();
        app.Do("click 13 2");
        app.Do("type 14:0 300");
        app.Do("click 14 0");                               // line 02: client panel, 遠東建設
        app.Do("click 4");
        app.Do("click 13 1");                               // line 01: purpose panel, 餐費
        app.Do("click 12");
        Assert.Equal("台灣電力公司|SP04|0.0|", Line(app, "01"));
        Assert.Equal("遠東建設|SP01|300.0|", Line(app, "02"));
        app.Do("click 13 3");                               // delete line 01
        var shown = app.Show();
        Assert.Contains("彈跳面板字: \"項次01刪除成功\"", shown);
        // After 01 is deleted, the former 02 moves up to row 13 and becomes 01, both on screen and
        // in the table, so numbering stays contiguous from 01.
        Assert.Contains("row 13: \"01\"  \"遠東建設\"  \"交際費\"  \"SP01\"  input \"300\"", shown);
        Assert.DoesNotContain("row 14:", shown);
        Assert.Equal("遠東建設|SP01|300.0|", Line(app, "01"));
        Assert.Equal(1L, app.Sql($"SELECT COUNT(*) FROM 特支費明細表 WHERE 流水號 = '{No}'"));
    }

    [Fact]
    public void SavingKeepsTheApplicationAndNotifies()
    {
        using var app = Open();
        app.Do("type 13:0 2500");
        // exit_click asks whether to save: 按鈕是 keeps the application and 按鈕否 deletes it.
        app.Do("press exit_click");
        Assert.Contains("彈跳面板字: \"是否儲存?\"", app.Show());
        app.Do("press 按鈕是");
        Assert.Contains("== scene 3 Main", app.Show());
        Assert.Equal("台灣電力公司|SP01|2500.0|", Line(app, "01"));
        // the login reached the Indonesian address first, so CC206 goes to 王大明 (LINE) and CHEN TA WEI (WhatsApp)
        Assert.Equal($"LINE-TOKEN-0001 Line 特支費通知：王大明 申請特支費 {No}，請審核",
            app.Sql("SELECT 對象 || ' ' || 管道 || ' ' || 內容 FROM LINE發送紀錄 ORDER BY 編號 LIMIT 1"));
        Assert.Equal("628120000001 WhatsApp", app.Sql("SELECT 對象 || ' ' || 管道 FROM LINE發送紀錄 ORDER BY 編號 DESC LIMIT 1"));
    }

    [Fact]
    public void LeavingWithNoDeletesTheApplicationAndTheNextTakesAFreeNumber()
    {
        using var app = Open();
        app.Do("press exit_click");
        app.Do("press 按鈕否");
        Assert.Contains("== scene 3 Main", app.Show());
        Assert.Null(app.Sql($"SELECT 1 FROM 特支費控制表 WHERE 流水號 = '{No}'"));
        Assert.Null(app.Sql($"SELECT 1 FROM 特支費明細表 WHERE 流水號 = '{No}'"));
        // Takes number 001 again with a bare header, so the next opening must skip it; No[..^1]
        // drops the last digit, which turns the 001 ending into 002.
        app.Sql($"INSERT INTO 特支費控制表 (流水號, 申請人, 申請時間) VALUES ('{No}', '李主管', '')");
        app.Do("press 特支費申請");
        Assert.Contains($"流水號s: \"{No[..^1]}2\"", app.Show());
    }

    [Fact]
    public void SavingBeforeAnyLineStillLeaves()
    {
        using var app = App.LoggedIn();
        app.Do("press 特支費申請");
        // No client or purpose is picked, so the application has a header and no lines; it is
        // kept, not deleted.
        app.Do("press 存檔退出");
        Assert.Contains("== scene 3 Main", app.Show());
        Assert.Equal(1L, app.Sql($"SELECT COUNT(*) FROM 特支費控制表 WHERE 流水號 = '{No}'"));
    }

    [Fact]
    public void EnglishRelabelsAndAsksPurposesInEnglish()
    {
        using var app = App.LoggedIn();
        app.Do("press 特支費申請");
        app.Do("press setting_英");
        app.Do("click 1");
        app.Do("click 5");                                  // the purpose buttons keep their language
        var shown = app.Show();
        Assert.Contains("總金額: \"Total Amount\"", shown);
        Assert.Contains("row 9: \"Entertainment\"", shown);  // the purpose panel is asked again
        Assert.Contains("row 13: \"01\"  \"台灣電力公司\"  \"Entertainment\"", shown);
        Assert.Contains("web view: https://docs.example/help/app-4/", shown);
    }
}
