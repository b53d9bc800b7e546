// Scene 23 採購單付款確認: approved orders unpaid / paid; paying books an expense voucher, undoing removes it.
using Xunit;

public class 採購單付款確認Tests
{
    const string PO = "PGS-PO20240501-003";               // 49,000, 2 % discount, 10 % tax: pays 52,822

    static App Open()
    {
        var app = App.LoggedIn();
        app.Do("press 採購單付款確認");
        return app;
    }

    /// <summary>
    /// Joins each voucher line to its header by payment number and picks the line whose text names
    /// this order's goods payment; it gives null when there is no such line.
    /// </summary>
    static object Voucher(App app) => app.Sql(
        "SELECT d.支付單號||'|'||d.項次||'|'||d.會計科目||'|'||d.收入||'|'||d.支出||'|'||d.申請人||'|'||h.申請人 " +
        $"FROM 財務收支明細表 d JOIN 財務收支控制表 h USING (支付單號) WHERE d.明細 = '{PO}--貨款支出'");

    [Fact]
    public void ListsShowUnpaidThenPaidOrdersWithDiscountAndTaxAmounts()
    {
        using var app = Open();
        var shown = app.Show();
        // Columns are category, supplier, discount %, tax %, order, subtotal, discount, tax, two
        // dates and site; 980 is 2 % of 49,000, and 4,802 is 10 % of the remaining 48,020.
        Assert.Contains("row 1: \"電料\"  \"大同電料行\"  \"2\"  \"10\"  \"" + PO + "\"  \"49,000\"  \"980\"  \"4,802\"  \"2024/05/08\"  \"2024/05/03\"  \"變電所工地\"", shown);
        // With no discount, 10 % of 17,000 is 1,700.
        Assert.Contains("row 2: \"五金\"  \"順發五金\"  \"0\"  \"10\"  \"PGS-PO20240505-004\"  \"17,000\"  \"0\"  \"1,700\"", shown);
        // This supplier is taxed at 11 %, which gives 4,840 on 44,000.
        Assert.Contains("row 3: \"管材\"  \"永信管材公司\"  \"0\"  \"11\"  \"HXI-PO20240502-002\"  \"44,000\"  \"0\"  \"4,840\"", shown);
        // Turning t1 on and then t2 on leaves only t2 on, and t2 shows the paid list.
        app.Do("pick t1 on");
        app.Do("press t1_click");
        app.Do("pick t2 on");
        app.Do("press t2_click");                            // the paid list
        shown = app.Show();
        Assert.Contains("t1: toggle off", shown);
        Assert.Matches("shown: .*畫面1, p2, ", shown);
    }

    [Fact]
    public void PayingMovesTheOrderAndBooksTheExpenseUndoingRemovesIt()
    {
        using var app = Open();
        // Column 1 of an unpaid row pays that order.
        app.Do("click 1 1");
        app.Do("wait 1");                                     // the reloads and the voucher chain
        var shown = app.Show();
        Assert.Contains("row 1: \"五金\"", shown);             // still unpaid
        Assert.Contains("row 2: \"電料\"  \"大同電料行\"  \"2\"  \"10\"  \"" + PO + "\"", shown);   // first paid row
        // The paid flag is stored as 1.
        Assert.Equal(1L, app.Sql($"SELECT 出納 FROM 採購單控制表 WHERE 採購單號 = '{PO}'"));
        // There is one voucher, numbered for today with sequence 001, with one line of 0 income
        // and the 52,822 total as expense; the applicant is the logged-in person on both the line
        // and the header.
        Assert.Equal($"OE-{DateTime.Now:yyyyMMdd}-001|01|B-02-01-02|0.0|52822.0|王大明|王大明", Voucher(app));
        Assert.DoesNotContain("row 4:", shown);
        app.Do("click 2 1");                                  // undo from the paid list
        app.Do("wait 1");
        shown = app.Show();
        Assert.Contains("row 1: \"電料\"", shown);
        Assert.DoesNotContain("row 4:", shown);
        Assert.Equal(0L, app.Sql($"SELECT 出納 FROM 採購單控制表 WHERE 採購單號 = '{PO}'"));
        // Undo removes both the voucher line and its header.
        Assert.Null(Voucher(app));
        Assert.Equal(0L, app.Sql($"SELECT COUNT(*) FROM 財務收支控制表 WHERE 支付單號 LIKE 'OE-{DateTime.Now:yyyyMMdd}-%'"));
    }

    [Fact]
    public void UndoingTheSeededPaidOrderRemovesItsExpense()
    {
        using var app = Open();
        app.Do("click 3 1");                                  // HXI-PO20240502-002, paid 2024/05/10
        app.Do("wait 1");
        // Undoing the seeded paid order removes its voucher too, and no header with an empty
        // client is left.
        Assert.Equal(0L, app.Sql("SELECT COUNT(*) FROM 財務收支明細表 WHERE 明細 = 'HXI-PO20240502-002--貨款支出'"));
        Assert.Equal(0L, app.Sql("SELECT COUNT(*) FROM 財務收支控制表 WHERE 客戶 = ''"));
    }

    [Fact]
    public void OrderLinesShowTheWeightedAveragePriceAndRemark()
    {
        using var app = Open();
        // Column 0 opens the order's lines.
        app.Do("click 2 0");
        app.Do("wait 0.5");
        var shown = app.Show();
        Assert.Matches("shown: .*畫面2", shown);
        // (1,700 − 1,780) / 1,780 is about −4.5 %, shown as −5, which fits rounding down.
        Assert.Contains("row 4: \"01\"  \"自攻螺絲\"  \"M4x20、不鏽鋼、100\"  \"10\"  \"1,700\"  \"17,000\"  \"1,780\"  \"-5 % ↘\"  \"倉庫備品\"", shown);
        app.Do("click 4 1");
        Assert.Contains("備註s: \"倉庫備品\"", app.Show());
        app.Do("press 彈出面板關閉");
        app.Do("press 上一頁");
        // Back clears the lines.
        Assert.DoesNotContain("row 4:", app.Show());
    }

    [Fact]
    public void LanguageReloadsTheListsInIt()
    {
        using var app = Open();
        // The lists reload with English category names, and the reload adds no duplicate rows.
        app.Do("press setting_英");
        var shown = app.Show();
        Assert.Contains("row 1: \"Electrical\"", shown);
        Assert.Contains("row 3: \"Piping\"", shown);
        Assert.DoesNotContain("row 4:", shown);
        Assert.Contains("web view: https://help.example/2023/07/12/erp-app-28/", shown);
    }
}
