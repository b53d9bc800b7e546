// Scene 22 收款確認表: a client's open contracts with their instalments; confirming/undoing books the finance voucher.
using Xunit;

public class 收款確認表Tests
{
    const string C1 = "HX-TPC 20230301-001";

    static App Open()
    {
        var app = App.LoggedIn();
        app.Do("press 收款確認表");
        app.Do("click 1");                                   // 台灣電力公司
        return app;
    }

    internal static void Yes(App app) => app.Do("press 是");

    // on the menu: confirms contract 1's last amount and tax instalments (五) on scene 22, which closes it
    internal static void CloseContract1(App app)
    {
        app.Do("press 收款確認表");
        app.Do("click 1");
        // Column 4 is instalment 五. Row 3 is contract 1 in the amount table, and row 5 is the same
        // contract in the tax table.
        app.Do("click 3 4"); Yes(app);
        app.Do("click 5 4"); Yes(app);
        app.Do("press exit_click");
    }

    static string Voucher(App app, string detail) => (string)app.Sql(
        "SELECT d.支付單號||'|'||d.項次||'|'||d.流水號||'|'||d.會計科目||'|'||d.收入||'|'||d.備註||'|'||h.申請人||'|'||h.客戶 " +
        $"FROM 財務收支明細表 d JOIN 財務收支控制表 h USING (支付單號) WHERE d.明細 = '{detail}'");

    [Fact]
    public void ClientShowsItsOpenContractsAmountsTaxesAndRemaining()
    {
        using var app = Open();
        var shown = app.Show();
        Assert.Contains("== scene 22 收款確認表", shown);
        Assert.Contains($"row 3: \"{C1}\"  \"變電所配電工程\"  \"210,000\"  \"140,000\"  \"210,000\"  \"105,000\"  \"35,000\"  \"0\"  picture 盾  picture 盾  picture 盾  picture 盾  picture 火", shown);
        Assert.Contains("row 4: \"HX-TPC 20230615-002\"  \"辦公大樓照明改善工程\"  \"159,000\"  \"106,000\"  \"0\"  \"0\"  \"0\"  \"291,500\"  picture 盾  picture 火  buttons", shown);   // not billed: no icon
        Assert.Contains($"row 5: \"{C1}\"  \"變電所配電工程\"  \"21,000\"  \"14,000\"  \"21,000\"  \"10,500\"  \"3,500\"  \"0\"", shown);
        Assert.DoesNotContain("跳轉頁面", shown);              // opened from the menu: no way back to 21
    }

    [Fact]
    public void ArrivingFromScene21OpensThatClientReadOnly()
    {
        using var app = App.LoggedIn();
        app.Do("press 合約請款控制表");
        app.Do("pick t1 on");
        app.Do("click 1");
        app.Do("press 跳轉");
        var shown = app.Show();
        Assert.Contains("== scene 22 收款確認表", shown);
        Assert.Contains("跳轉頁面", shown);
        Assert.Contains($"row 3: \"{C1}\"", shown);
        app.Do("click 3 4");                                 // instalment 五: nothing happens in linked mode
        Assert.DoesNotContain("修改成功", app.Show());
        app.Do("press 跳轉");
        Assert.Contains("== scene 21 合約請款控制表", app.Show());
    }

    [Fact]
    public void ConfirmingTheLastAmountAndTaxBooksVouchersAndClosesTheContract()
    {
        using var app = Open();
        app.Do("click 3 4");                                 // C1 instalment 五, amount 35,000
        Assert.Contains("彈跳頁面s: \"修改成功\"", app.Show());
        Yes(app);
        // The serial is B, then yyMMdd, then a two-digit counter: 00 for the first voucher and 01
        // for the next.
        string day = DateTime.Now.ToString("yyyyMMdd"), serial = "B" + DateTime.Now.ToString("yyMMdd");
        Assert.Equal(1L, app.Sql($"SELECT 收款核銷 FROM 請款單 WHERE 合約號 = '{C1}' AND 期別 = '五'"));
        Assert.Equal($"OE-{day}-001|01|{serial}00|C-03-01-01|35000.0|{C1}|王大明|台灣電力公司", Voucher(app, C1 + "-5-款項收入"));
        Assert.Equal(0L, app.Sql($"SELECT 結案 FROM 合約 WHERE 合約號 = '{C1}'"));   // its tax is still open
        Assert.Contains($"row 5: \"{C1}\"", app.Show());           // tax table of the reloaded list
        app.Do("click 5 4");
        Yes(app);
        // The second voucher of the day takes -002, and the tax goes to its own account.
        Assert.Equal($"OE-{day}-002|01|{serial}01|C-03-01-04|3500.0|{C1}|王大明|台灣電力公司", Voucher(app, C1 + "-5-稅額收入"));
        Assert.Equal(1L, app.Sql($"SELECT 結案 FROM 合約 WHERE 合約號 = '{C1}'"));
        Assert.DoesNotContain(C1, app.Show());                       // closed: no longer open
    }

    [Fact]
    public void UndoingAConfirmedInstalmentRemovesItsVoucher()
    {
        using var app = Open();
        app.Do("click 4 0");                                 // contract 2 instalment 一, confirmed with OE-20230705-001
        Yes(app);
        Assert.Equal(0L, app.Sql("SELECT 收款核銷 FROM 請款單 WHERE 合約號 = 'HX-TPC 20230615-002' AND 期別 = '一'"));
        Assert.Equal(0L, app.Sql("SELECT COUNT(*) FROM 財務收支控制表 WHERE 支付單號 = 'OE-20230705-001'"));
        Assert.Equal(0L, app.Sql("SELECT COUNT(*) FROM 財務收支明細表 WHERE 支付單號 = 'OE-20230705-001'"));
        Assert.Equal(1L, app.Sql("SELECT COUNT(*) FROM 財務收支明細表 WHERE 支付單號 = 'OE-20230705-002'"));   // its tax stays
    }

    [Fact]
    public void ZeroInstalmentSendsNothing()
    {
        using var app = Open();
        app.Do("click 4 2");                                 // contract 2 instalment 三: not billed
        Yes(app);
        Assert.Contains("彈跳頁面s: \"修改成功\"", app.Show());   // instalments 2-5 keep the popup until 否
        // Neither count changes: a zero instalment books no voucher and sets no flag.
        Assert.Equal(11L, app.Sql("SELECT COUNT(*) FROM 財務收支明細表"));
        Assert.Equal(10L, app.Sql("SELECT SUM(收款核銷 + 稅額核銷) FROM 請款單"));
    }
}
