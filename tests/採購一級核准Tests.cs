// Scene 17 採購一級核准: orders awaiting level one; approve (final up to the 系統預設值 threshold, else on to level two) or void.
using System.Text.RegularExpressions;
using Xunit;

public class 採購一級核准Tests
{
    const string PO1 = "PGS-PO20240510-001", PO2 = "PGS-PO20240512-002";   // 32,000 and 66,000; threshold 50,000

    // the signers' and the orders' lists load side by side, so either may come first
    internal static string Row(App app, string text) =>
        Regex.Match(app.Show(), $"row (\\d+): \"{Regex.Escape(text)}\"").Groups[1].Value;

    /// <summary>
    /// Starts on the weighted average comparison and finds the order's row by its text, because the
    /// row number depends on load order; it then waits half a second for the lines to load.
    /// </summary>
    static App Open(string order)
    {
        var app = App.LoggedIn();
        app.Do("press 採購一級核准");
        app.Do("pick toggleA on");                            // 加權平均, as the scene starts
        app.Do("click " + Row(app, order));
        app.Do("wait 0.5");
        return app;
    }

    /// <summary>
    /// Reads one value from the order's control row; callers pass several columns joined with '|'
    /// so they can compare them in a single assertion.
    /// </summary>
    static object State(App app, string po, string column = "狀態") =>
        app.Sql($"SELECT {column} FROM 採購單控制表 WHERE 採購單號 = '{po}'");

    [Fact]
    public void OrderShowsLinesAgainstTheWeightedAverageTotalsAndSupplier()
    {
        using var app = Open("240510_HX-TPC 20230301-001");
        var shown = app.Show();
        Assert.Contains("== scene 17 採購一級核准", shown);
        Assert.Contains("簽名檔s: \"王大明\"", shown);                 // the signer of the logged-in person
        Assert.Contains("\"240510_HX-TPC 20230301-001\"  buttons 0", shown);   // an order with a contract
        Assert.Contains("\"" + PO2 + "\"  buttons 0", shown);
        Assert.Contains("採購單號s: \"" + PO1 + "\"", shown);
        // Line columns are item, contract, name, spec, quantity, price, amount, reference price
        // and difference; (85 − 81) / 81 is about 4.9 %, shown as 4, which fits rounding down.
        Assert.Contains("row 5: \"01\"  \"HX-TPC 20230301-001\"  \"CV電纜\"  \"2.0mm²、3C、黑、600V\"  \"200\"  \"85\"  \"17,000\"  \"81\"  \"4 % ↗\"  \"主幹線用\"", shown);
        Assert.Contains("PPNss: \"3,200\"", shown);
        // There is no discount here, so the total is 32,000 plus 10 % PPN of 3,200.
        Assert.Contains("總金額s: \"35,200\"", shown);
        Assert.Contains("供應商s: \"大同電料行\"", shown);
        Assert.Contains("電話s: \"02-25001234\"", shown);
    }

    [Fact]
    public void PriceHistoryRemarkAndLatestPriceComparison()
    {
        using var app = Open("240510_HX-TPC 20230301-001");
        // Column 0 of a line opens the price chart of its part, and column 1 opens its remark.
        app.Do("click 5 0");
        Assert.Contains("bar: chart '' x=[永信管材公司, 大同電料行] 0=[88, 80]", app.Show());   // every supplier's price of P0004
        app.Do("press 彈出面板關閉1");
        app.Do("click 5 1");
        Assert.Contains("備註s: \"主幹線用\"", app.Show());
        app.Do("press 彈出面板關閉");
        app.Do("pick toggleB on");
        app.Do("press toggleB_click");                        // both on: B stays, the lines reload
        app.Do("wait 0.5");
        var shown = app.Show();
        Assert.Contains("toggleA: toggle off", shown);
        // Against the latest price of 80, (85 − 80) / 80 = 6.25 %, shown as 6.
        Assert.Contains("row 5: \"01\"  \"HX-TPC 20230301-001\"  \"CV電纜\"  \"2.0mm²、3C、黑、600V\"  \"200\"  \"85\"  \"17,000\"  \"80\"  \"6 % ↗\"", shown);
        // The reload replaces the lines rather than adding a second set.
        Assert.DoesNotContain("row 7:", shown);
    }

    [Fact]
    public void LineOfAPartWithoutMasterOrPriceListStillDraws()
    {
        using var app = App.LoggedIn();
        // Adds a line straight into the order's table for a part that has no supplier price.
        app.Sql("INSERT INTO 採購單明細表 (採購單號, 項次, 料號, 品名, 數量, 單價, 金額) VALUES ('" + PO1 + "', '03', 'X999', '臨時料', 5, 100, 500)");
        app.Do("press 採購一級核准");
        app.Do("pick toggleB on");                            // 最近日期: X999 has no supplier price
        app.Do("click " + Row(app, "240510_HX-TPC 20230301-001"));
        app.Do("wait 0.5");
        var shown = app.Show();
        // With no price to compare, the reference is the line's own 100, which gives 0 % and a
        // flat arrow.
        Assert.Contains("\"03\"  \"臨時料\"  \"5\"  \"100\"  \"500\"  \"100\"  \"0 % →\"", shown);
        // The extra 500 raises the sum to 32,500; adding 10 % PPN of 3,250 gives a total of
        // 35,750.
        Assert.Contains("總金額s: \"35,750\"", shown);
        Assert.DoesNotMatch("shown: .*讀取面板", shown);         // the loading panel is off
    }

    [Fact]
    public void ApprovalUpToTheThresholdIsFinalAndUpdatesTheSupplierPrices()
    {
        using var app = Open("240510_HX-TPC 20230301-001");
        app.Do("type 手動單號 M-0601");
        app.Do("press 核准");
        app.Do("wait 0.5");
        var shown = app.Show();
        Assert.Contains("備註s: \"核准成功\"", shown);
        // An approved order leaves the list together with its lines.
        Assert.DoesNotContain("240510_", shown);
        Assert.DoesNotContain("row 4:", shown);               // its lines are gone with it
        // The expected string holds status, approver, signer, manual number and today's date, with
        // approver and signer both equal to the logged-in person's signer name.
        Assert.Equal("已核准|王大明|王大明|M-0601|" + DateTime.Now.ToString("yyyy/MM/dd"),
            State(app, PO1, "狀態||'|'||一級核准人||'|'||一級簽名||'|'||手工單號||'|'||核准日期"));
        // Only the shape of the approval code is checked against a pattern, not a fixed value.
        Assert.Matches("^[0-9A-J]2[0-9A-J]7[0-9A-J]0大明1[0-9A-J]3[0-9A-J]9[0-9A-J][0-9]+$", (string)State(app, PO1, "一級核准碼"));
        // Final approval writes each line's unit price and a date into the supplier's price rows,
        // and it does so for both parts of the order.
        Assert.Equal("85.0|20240510", app.Sql("SELECT 單價||'|'||日期 FROM 供應商商品 WHERE 供應商編號 = 'S001' AND 料號 = 'P0004'"));
        Assert.Equal("150.0|20240510", app.Sql("SELECT 單價||'|'||日期 FROM 供應商商品 WHERE 供應商編號 = 'S001' AND 料號 = 'P0005'"));
    }

    [Fact]
    public void ApprovalAboveTheThresholdGoesToLevelTwoWithTheChosenSigner()
    {
        using var app = Open(PO2);
        Assert.Contains("總金額s: \"68,970\"", app.Show());       // 66,000 − 5 % + 10 % PPN
        // Above the threshold, a level-two signer has to be picked from the signer list.
        app.Do("click " + Row(app, "李主管"));
        app.Do("type 手動單號 M-0602");
        app.Do("press 核准");
        app.Do("wait 0.5");
        // The order is passed on rather than approved: the status moves to level two and the
        // approval date stays empty.
        Assert.Equal("二級未核准|李主管|M-0602|", State(app, PO2, "狀態||'|'||一級簽名||'|'||手工單號||'|'||核准日期"));
        // The chosen signer's token gets a message that names the order.
        Assert.Equal("採購單 " + PO2 + " 待您核准", app.Sql("SELECT 內容 FROM LINE發送紀錄 WHERE 對象 = 'LINE-TOKEN-0005'"));
        // Supplier prices are also updated when an order passes to level two.
        Assert.Equal("120.0|20240512", app.Sql("SELECT 單價||'|'||日期 FROM 供應商商品 WHERE 供應商編號 = 'S002' AND 料號 = 'P0001'"));
    }

    [Fact]
    public void PhoneInIndonesianReadsTheServersDecimals()
    {
        var phone = System.Globalization.CultureInfo.CurrentCulture;
        System.Globalization.CultureInfo.CurrentCulture = new System.Globalization.CultureInfo("id-ID");   // ',' decimals, '.' groups
        // The culture is restored in the finally block, so later tests run under the original one.
        try
        {
            // The server's 0.05 discount must not be parsed with the Indonesian decimal comma, or
            // this total would not match.
            using var app = Open(PO2);
            Assert.Contains("總金額s: \"68,970\"", app.Show());       // the 0.05 discount read as 5 %
        }
        finally { System.Globalization.CultureInfo.CurrentCulture = phone; }
    }

    [Fact]
    public void ThresholdIsInclusiveAndAManualNumberIsRequired()
    {
        using var app = App.LoggedIn();
        // Sets the threshold equal to this order's 32,000 before tax, and the order still approves
        // as final, so the limit is inclusive and measured before tax; the 35,200 total with tax
        // would exceed it.
        app.Sql("UPDATE 系統預設值 SET 值 = '32000' WHERE 項目 = '採購二級核准基數'");
        app.Do("press 採購一級核准");
        app.Do("click " + Row(app, "240510_HX-TPC 20230301-001"));
        app.Do("wait 0.5");
        // Without a manual number the approval is refused with a prompt, and the status stays at
        // level one.
        app.Do("press 核准");
        Assert.Contains("備註s: \"請輸入手工單號\"", app.Show());
        Assert.Equal("一級未核准", State(app, PO1));
        // The prompt has to be closed before the retry.
        app.Do("press 彈出面板關閉");
        app.Do("type 手動單號 M-0601");
        app.Do("press 核准");
        Assert.Equal("已核准", State(app, PO1));
    }

    [Fact]
    public void VoidTakesTheOrderOffBothApprovalLists()
    {
        using var app = Open(PO2);
        app.Do("press 作廢");
        var shown = app.Show();
        Assert.Contains("備註s: \"作廢成功\"", shown);
        // Voiding removes the order from the list and records who voided it.
        Assert.DoesNotContain("\"" + PO2 + "\"  buttons", shown);
        Assert.Equal("作廢|王大明", State(app, PO2, "狀態||'|'||作廢人"));
        app.Do("press 回首頁");
        // Only the other order is still counted as awaiting level one on the home to-do list.
        Assert.Contains("代辦4: \"採購單未進行一級審核: 1\"", app.Show());
    }

    [Fact]
    public void AfterVoidingAnotherOrderTheTraysOrderIsNotOpenedAgain()
    {
        using var app = App.LoggedIn();
        app.Do("press 採購單一未核准");
        app.Do("click 2");                                    // the tray opens PO2
        app.Do("wait 0.5");
        app.Do("press 上一頁");
        // Voiding a different order reloads the list, and that reload must not open the tray's
        // order again.
        app.Do("click " + Row(app, "240510_HX-TPC 20230301-001"));
        app.Do("wait 0.5");
        app.Do("press 作廢");
        app.Do("wait 0.5");
        Assert.DoesNotContain("採購單號s: \"" + PO2 + "\"", app.Show());
    }

    [Fact]
    public void TrayRowOpensThatOrderAndLanguageRelabelsIt()
    {
        using var app = App.LoggedIn();
        app.Do("press 採購單一未核准");
        app.Do("click 2");
        app.Do("wait 0.5");
        Assert.Contains("採購單號s: \"" + PO2 + "\"", app.Show());
        // Switching to English relabels the fields and the line names, and changes the help page
        // shown.
        app.Do("press setting_英");
        app.Do("press 上一頁");
        app.Do("click " + Row(app, "240510_HX-TPC 20230301-001"));
        app.Do("wait 0.5");
        var shown = app.Show();
        Assert.Contains("採購單號: \"PO No.\"", shown);
        Assert.Contains("\"CV Cable\"", shown);
        Assert.Contains("web view: https://help.example/2023/06/14/erp-app-16/", shown);
        app.Do("press exit_click");
        Assert.Contains("== scene 3 Main", app.Show());
    }
}
