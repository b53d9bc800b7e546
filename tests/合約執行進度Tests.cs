// Scene 20 合約執行進度: each contract of a client with its stage lights, warranty expiry and supervisor.
using Xunit;

public class 合約執行進度Tests
{
    // rows 1-2 are the clients, then the contracts of the client picked
    static App Open(int client)
    {
        var app = App.LoggedIn();
        app.Do("press 合約進度查詢");
        app.Do("click " + client);
        return app;
    }

    // the eight lights of a shown row (R/Y/G/B), from the pictures `show` prints for it
    static string Lights(App app, int row)
    {
        var line = app.Show().Split('\n').First(l => l.StartsWith($"row {row}: "));
        var colour = new Dictionary<string, char> { ["紅燈"] = 'R', ["黃燈"] = 'Y', ["綠燈"] = 'G', ["藍燈"] = 'B' };
        return string.Concat(line.Split("picture ").Skip(1).Take(8).Select(p => colour[p.Split(' ')[0]]));
    }

    [Fact]
    public void ClientBoardShowsExpirySupervisorAndStageLights()
    {
        using var app = Open(1);
        var s = app.Show();
        Assert.Contains("row 3: \"HX-TPC 20230301-001\"  \"變電所配電工程\"  \"2024/07/10\"  \"李主管\"", s);
        Assert.Contains("row 4: \"HX-TPC 20230615-002\"  \"辦公大樓照明改善工程\"  \"未驗收\"  \"李主管\"", s);
        Assert.Equal("GGGGGGYY", Lights(app, 3));    // signed; stages 1-4 invoiced and collected, 5 invoiced not collected
        Assert.Equal("GYGYRRRR", Lights(app, 4));    // not signed back; stage 2 not collected, 3 not invoiced; not accepted
    }

    [Fact]
    public void AcceptanceCompletedOnScene26GivesTheWarrantyExpiry()
    {
        using var app = App.LoggedIn();
        app.Do("press 業務_合約驗收控制表");
        app.Do("pick t1 on");
        // Row 4 picks the first client's contracts, and row 7 its second contract.
        app.Do("click 4");
        app.Do("click 7");                                   // 台灣電力公司, contract 2
        app.Do("pick 保固期限s 12");
        app.Do("press 選擇日期面板開啟");
        app.Do("pick 年 2023"); app.Do("pick 月 10"); app.Do("pick 日 15");
        app.Do("press 選擇日期面板確認");
        app.Do("press 驗收完成按鈕");
        app.Do("press exit_click");
        app.Do("press 合約進度查詢");
        app.Do("click 1");
        // Warranty expiry is the acceptance date plus the warranty months: 2023/10/15 + 12 months
        // = 2024/10/15.
        Assert.Contains("row 4: \"HX-TPC 20230615-002\"  \"辦公大樓照明改善工程\"  \"2024/10/15\"  \"李主管\"", app.Show());
        Assert.Equal("GYGYRRRY", Lights(app, 4));    // accepted: stages 4-5 not invoiced, something still to collect
    }

    [Fact]
    public void AcceptanceWithoutWarrantyMonthsExpiresOnTheAcceptanceDay()
    {
        using var app = App.LoggedIn();
        // With no warranty months, the expiry equals the acceptance date (2023/07/10 here,
        // 2024/07/10 with months).
        app.Sql("UPDATE 合約 SET 保固月數 = NULL WHERE 合約號 = 'HX-TPC 20230301-001'");
        app.Do("press 合約進度查詢");
        app.Do("click 1");
        var s = app.Show();
        Assert.Contains("row 3: \"HX-TPC 20230301-001\"  \"變電所配電工程\"  \"2023/07/10\"", s);
        // A contract without warranty months is still listed.
        Assert.Contains("row 4: \"HX-TPC 20230615-002\"", s);
    }

    [Fact]
    public void BackClearsTheBoardForAnotherClient()
    {
        using var app = Open(1);
        // Going back clears the contract rows, so the next client's board starts empty.
        app.Do("press 上一頁");
        var s = app.Show();
        Assert.Contains("畫面1", s);
        Assert.DoesNotContain("HX-TPC", s);
        app.Do("click 2");
        Assert.Contains("row 3: \"HX-FE 20230420-001\"  \"廠房消防管路工程\"  \"未驗收\"", app.Show());
        Assert.Equal("GYYRRRRR", Lights(app, 3));    // advance invoiced, not collected
    }

    [Fact]
    public void EnglishShowsEnglishNamesAndStatus()
    {
        using var app = App.LoggedIn();
        app.Do("press 合約進度查詢");
        app.Do("press setting_英");
        app.Do("click 2");
        Assert.Contains("row 3: \"HX-FE 20230420-001\"  \"Factory Fire Pipeline Works\"  \"Not Yet Accepted\"", app.Show());
    }
}
