// Scene 19 收款報表: totals, per-client tables and bar charts of what scene 22 confirms; drilling into a client.
using System.Text.RegularExpressions;
using Xunit;

public class 收款報表Tests
{
    /// <summary>
    /// The first client's row holds contract total, billed, unbilled, billed share, collected,
    /// uncollected and collected share.
    /// </summary>
    const string TPC = "\"台灣電力公司\"  \"1,353,000\"  \"965,000\"  \"265,000\"  \"78.46%\"  \"824,000\"  \"141,000\"  \"85.39%\"";

    // the number of the first row that starts with these texts
    static int Row(string shown, string texts) => int.Parse(Regex.Match(shown, @"row (\d+): " + Regex.Escape(texts)).Groups[1].Value);

    static App Open()
    {
        var app = App.LoggedIn();
        app.Do("press 收款狀態報表");
        return app;
    }

    [Fact]
    public void OverviewShowsTotalsClientTablesAndChart()
    {
        using var app = Open();
        var shown = app.Show();
        // text1 is both clients' contracts added together; 66.34 % is 1,088,000 billed out of
        // 1,640,000 billed plus unbilled, and 75.74 % is 824,000 collected out of 1,088,000
        // billed.
        foreach (var t in new[] { "text1: \"1,804,000\"", "text2: \"1,088,000\"", "text3: \"552,000\"", "text4: \"66.34%\"",
                 "text5: \"824,000\"", "text6: \"264,000\"", "text7: \"75.74%\"", "text12: \"108,800\"", "text15: \"82,400\"" })
            Assert.Contains(t, shown);
        Assert.Contains(TPC, shown);
        Assert.Contains("\"遠東建設\"  \"451,000\"  \"123,000\"  \"287,000\"  \"30.00%\"  \"0\"  \"123,000\"  \"0.00%\"", shown);
        // Another table shows the same client at one tenth of each amount with the same
        // percentages, and text12 and text15 are likewise one tenth of the totals.
        Assert.Contains("\"台灣電力公司\"  \"1,353,000\"  \"96,500\"  \"26,500\"  \"78.46%\"  \"82,400\"  \"14,100\"  \"85.39%\"", shown);
        app.Do("pick toggle1 on");
        app.Do("pick toggle3 on");
        app.Do("press 款項圖表");
        // With both toggles on, the chart shows billed and collected amounts side by side for each
        // client.
        Assert.Contains("x=[台灣電力公司, 遠東建設] 已請款=[1, 0] 已收款=[1, 0]", app.Show());
    }

    [Fact]
    public void ClientRowDrillsIntoItsContracts()
    {
        using var app = Open();
        // Row throws in int.Parse when no row matches, so the test fails at once.
        app.Do("click " + Row(app.Show(), TPC));
        var shown = app.Show();
        // The two contracts add up to the client's row: 700,000 + 265,000 billed and 665,000 +
        // 159,000 collected.
        Assert.Contains("\"HX-TPC 20230301-001\"  \"770,000\"  \"700,000\"  \"0\"  \"100.00%\"  \"665,000\"  \"35,000\"  \"95.00%\"", shown);
        Assert.Contains("\"HX-TPC 20230615-002\"  \"583,000\"  \"265,000\"  \"265,000\"  \"50.00%\"  \"159,000\"  \"106,000\"  \"60.00%\"", shown);
        Assert.Contains("回主頁按鈕", shown);
        app.Do("press 回主頁");
        Assert.DoesNotContain("HX-TPC 20230615-002\"  \"583,000", app.Show());
    }

    [Fact]
    public void ChartButtonDrillsIntoTheClientChart()
    {
        using var app = Open();
        app.Do("pick toggle1s on");
        // In chart mode, the client row's button opens that client's contract chart.
        app.Do("click " + Row(app.Show(), "\"遠東建設\"  buttons 0"));
        Assert.Contains("x=[HX-FE 20230420-001] 已請款=[0]", app.Show());
        app.Do("press 圖表按鈕2");
        Assert.DoesNotContain("HX-FE 20230420-001\"  \"451,000", app.Show());
    }

    [Fact]
    public void CollectionConfirmedOnScene22ShowsInTheReport()
    {
        using var app = App.LoggedIn();
        收款確認表Tests.CloseContract1(app);
        app.Do("press 收款狀態報表");
        var shown = app.Show();
        Assert.Contains("text5: \"859,000\"", shown);
        // 35,000 moves from uncollected to collected: 824,000 becomes 859,000, 141,000 becomes
        // 106,000, and 859,000 / 965,000 is 89.02 %.
        Assert.Contains("\"台灣電力公司\"  \"1,353,000\"  \"965,000\"  \"265,000\"  \"78.46%\"  \"859,000\"  \"106,000\"  \"89.02%\"", shown);
    }
}
