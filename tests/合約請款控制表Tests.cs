// Scene 21 合約請款控制表: billed and remaining per contract, the stage table, filters, the jump to scene 22.
using Xunit;

public class 合約請款控制表Tests
{
    static App Open(string filter = "t1")
    {
        var app = App.LoggedIn();
        app.Do("press 合約請款控制表");
        app.Do($"pick {filter} on");
        app.Do("click 1");                                   // 台灣電力公司
        return app;
    }

    [Fact]
    public void ClientShowsBilledAndRemainingPerContractWithTotalsAndStages()
    {
        using var app = Open();
        var shown = app.Show();
        // Contract 2 has 291,500 billed of 583,000, which gives 50.00% and leaves 291,500
        // (50.00%).
        Assert.Contains("row 3: \"HX-TPC 20230301-001\"  \"變電所配電工程\"  \"770,000\"  \"0\"  \"770,000\"  \"770,000\"  \"100.00 %\"  \"0\"  \"0.00%\"", shown);
        Assert.Contains("row 4: \"HX-TPC 20230615-002\"  \"辦公大樓照明改善工程\"  \"583,000\"  \"0\"  \"583,000\"  \"291,500\"  \"50.00%\"  \"291,500\"  \"50.00%\"", shown);
        Assert.Contains("text4: \"1,061,500\"", shown);
        // Totals for the client: 770,000 + 291,500 = 1,061,500 billed of 1,353,000, which is
        // 78.46%. Only contract 2's 291,500 remains.
        Assert.Contains("text5: \"78.46%\"", shown);
        Assert.Contains("text6: \"291,500\"", shown);
        // stage table: billed per stage (amount + tax); 簽回 ticked for the signed-back contract only
        Assert.Contains("row 5: \"HX-TPC 20230301-001\"  \"變電所配電工程\"  \"231,000\"  \"154,000\"  \"231,000\"  \"115,500\"  \"38,500\"  toggle on", shown);
        Assert.Contains("row 6: \"HX-TPC 20230615-002\"  \"辦公大樓照明改善工程\"  \"174,900\"  \"116,600\"  \"0\"  \"0\"  \"0\"", shown);
        // No row ends with a 0 stage followed by a ticked 簽回, so the unsigned contract 2 shows no
        // tick.
        Assert.DoesNotContain("\"0\"  toggle on", shown);
        // This total is the first stage column summed, 231,000 + 174,900 = 405,900.
        Assert.Contains("text11: \"405,900\"", shown);
    }

    [Fact]
    public void FiltersSplitContractsClosedOnScene22()
    {
        using var app = App.LoggedIn();
        // On this screen t2 lists closed contracts and t3 open ones.
        收款確認表Tests.CloseContract1(app);
        app.Do("press 合約請款控制表");
        app.Do("pick t2 on");                               // 請款已結束
        app.Do("click 1");
        var shown = app.Show();
        Assert.Contains("row 3: \"HX-TPC 20230301-001\"", shown);
        Assert.DoesNotContain("HX-TPC 20230615-002", shown);
        app.Do("pick t3 on");
        app.Do("press t3_click");                           // 請款未結束
        shown = app.Show();
        Assert.Contains("row 3: \"HX-TPC 20230615-002\"", shown);
        Assert.DoesNotContain("HX-TPC 20230301-001", shown);
    }

    [Fact]
    public void JumpCarriesTheClientToReceiptConfirmation()
    {
        using var app = Open();
        // Picking the client sets the shared static 連動客戶. 跳轉 then opens scene 22 straight on that
        // client's contracts.
        Assert.Equal("台灣電力公司", Main.Global.連動客戶);
        app.Do("press 跳轉");
        Assert.Contains("row 3: \"HX-TPC 20230301-001\"", app.Show());
        app.Do("press 跳轉");                                 // back: 21 starts again at its client picker
        var shown = app.Show();
        Assert.Contains("== scene 21 合約請款控制表", shown);
        Assert.DoesNotContain("HX-TPC", shown);
    }
}
