// Scenes 25/27 合約結案控制表: list with countdown and remaining payment, closing remark, filters, jump to scene 22.
using Xunit;

public class 合約結案控制表Tests
{
    // logged in, the screen opened from the menu, filter 全部資料, client 台灣電力公司 (rows 1-2 are the client buttons)
    static App Open(string menu, string filter = "t1")
    {
        var app = App.LoggedIn();
        app.Do("press " + menu);
        // The filter is set before the client is picked, because the client click loads the list.
        // Changing it afterwards needs the toggle's click command to reload.
        app.Do($"pick {filter} on");
        app.Do("click 1");
        return app;
    }

    [Fact]
    public void SalesListShowsWarrantyCountdownAndRemainingPayment()
    {
        using var app = Open("業務_合約結案控制表");
        var shown = app.Show();
        // The sales menu opens scene 25, which has the remaining payment column.
        Assert.Contains("== scene 25 合約結案控制表", shown);
        // accepted 2023/07/10 + 12 months: expired, so 0 days; 770,000 less 731,500 collected;
        // lights: billed and collected green, billed and not collected yellow, not billed red
        Assert.Contains("row 3: \"HX-TPC 20230301-001\"  \"變電所配電工程\"  \"770,000\"  \"120\"  \"2023/07/10\"  \"12\"  \"2024/07/10\"  \"0\"  \"38,500\"  picture 綠燈  picture 綠燈  picture 綠燈  picture 綠燈  picture 黃燈", shown);
        // not accepted yet: the list still loads
        Assert.Contains("row 4: \"HX-TPC 20230615-002\"  \"辦公大樓照明改善工程\"  \"583,000\"  \"90\"  \"未驗收\"  \"無資料\"  \"408,100\"  picture 綠燈  picture 黃燈  picture 紅燈  picture 紅燈  picture 紅燈", shown);
    }

    [Fact]
    public void EmptyAcceptanceDateAndAdjustmentReadAsNone()
    {
        using var app = App.LoggedIn();
        // Empty strings in 驗收完成 and 追加減 give the same row as the seeded values: 未驗收, 無資料 and the
        // same remaining 408,100.
        app.Sql("UPDATE 合約 SET 驗收完成 = '', 追加減 = '' WHERE 合約號 = 'HX-TPC 20230615-002'");
        app.Do("press 業務_合約結案控制表");
        app.Do("pick t1 on");
        app.Do("click 1");
        Assert.Contains("row 4: \"HX-TPC 20230615-002\"  \"辦公大樓照明改善工程\"  \"583,000\"  \"90\"  \"未驗收\"  \"無資料\"  \"408,100\"", app.Show());
    }

    [Fact]
    public void EngineeringListHasNoRemainingPayment()
    {
        using var app = Open("工程_合約結案控制表");
        var shown = app.Show();
        Assert.Contains("== scene 27 合約結案控制表", shown);
        // Scene 27 shows the same warranty months, expiry and countdown, but not contract 1's
        // remaining 38,500.
        Assert.Contains("\"12\"  \"2024/07/10\"  \"0\"", shown);
        Assert.DoesNotContain("38,500", shown);
    }

    [Fact]
    public void RemarkIsSavedAndShownWhenTheContractIsPickedAgain()
    {
        using var app = Open("業務_合約結案控制表");
        // Picking row 3 selects contract 1, and 備註修 writes the typed remark to its 結案備註.
        app.Do("click 3");
        app.Do("type 備註s 保留款 待收");
        app.Do("press 備註修");
        Assert.Contains("彈出面板s: \"HX-TPC 20230301-001\\n備註修改成功!!\"", app.Show());
        Assert.Equal("保留款 待收", app.Sql("SELECT 結案備註 FROM 合約 WHERE 合約號 = 'HX-TPC 20230301-001'"));
        // Going back and picking the client and contract again reads the saved remark back into
        // the field.
        app.Do("press 上一頁");
        app.Do("click 1");
        app.Do("click 3");
        Assert.Contains("備註s: input \"保留款 待收\"", app.Show());
    }

    [Fact]
    public void FiltersSplitOpenAndContractsClosedOnScene22()
    {
        using var app = App.LoggedIn();
        // Contract 1 is first closed on scene 22. Here t3 lists closed contracts and t2 open ones,
        // the opposite of scene 21.
        收款確認表Tests.CloseContract1(app);
        app.Do("press 業務_合約結案控制表");
        app.Do("pick t3 on");                               // 請款已結束
        app.Do("click 1");
        var shown = app.Show();
        Assert.Contains("row 3: \"HX-TPC 20230301-001\"", shown);
        Assert.DoesNotContain("HX-TPC 20230615-002", shown);
        app.Do("pick t2 on");
        app.Do("press t2_click");                           // 請款未結束
        shown = app.Show();
        Assert.Contains("row 3: \"HX-TPC 20230615-002\"", shown);
        Assert.DoesNotContain("HX-TPC 20230301-001", shown);
    }

    [Fact]
    public void JumpOpensReceiptConfirmationOnItsClientPickerEvenAfterScene21()
    {
        using var app = App.LoggedIn();
        app.Do("press 合約請款控制表");
        app.Do("pick t1 on");
        // Picking the client on scene 21 sets 連動客戶. Even so, the jump from scene 25 opens scene 22
        // on its client list with no contracts shown.
        app.Do("click 1");                                  // sets 連動客戶
        app.Do("press exit_click");
        app.Do("press 業務_合約結案控制表");
        app.Do("press 跳轉");
        var shown = app.Show();
        Assert.Contains("== scene 22 收款確認表", shown);
        Assert.Contains("row 2: \"遠東建設\"", shown);
        Assert.DoesNotContain("HX-TPC", shown);
    }
}
