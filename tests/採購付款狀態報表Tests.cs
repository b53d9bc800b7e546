// Scene 24 採購付款狀態報表: unpaid/paid purchase amounts (net of discount and tax) by supplier category, company and contract.
using Xunit;

public class 採購付款狀態報表Tests
{
    // rows: 1-2 chart-view client buttons, 3-4 table-view ones, 5-7 categories, 8-10 contracts, 11-13 companies
    static App Open()
    {
        var app = App.LoggedIn();
        app.Do("press 採購單付款狀態報表");
        return app;
    }

    [Fact]
    public void ReportSumsByCategoryContractAndCompanyWithChart()
    {
        using var app = Open();
        var shown = app.Show();
        Assert.Contains("row 5: \"電料\"  \"52,822\"  \"73.85%\"", shown);     // 49,000 − 2 % + 10 %
        // 17,000 plus 10 % is 18,700, and 18,700 / 71,522 gives 26.15 %.
        Assert.Contains("row 6: \"五金\"  \"18,700\"  \"26.15%\"", shown);
        Assert.Contains("row 7: \"管材\"  \"0\"  \"0.00%\"", shown);            // its only order is paid
        // The total is 52,822 + 18,700 + 0.
        Assert.Contains("彙總1合計: \"71,522\"", shown);
        // After the contract amount come its purchases and their share of it: 48,840 (44,000 plus
        // 11 %) is 20.14 % of 242,500, and the closing figures split those purchases into 0 unpaid
        // and 48,840 paid, all of it paid.
        Assert.Contains("row 8: \"HX-FE 20230420-001\"  \"242,500\"  \"48,840\"  \"20.14\"  \"0\"  \"0\"  \"48,840\"  \"100.00\"", shown);
        // 52,822 / 530,000 is 9.97 %, and all of it is still unpaid.
        Assert.Contains("row 9: \"HX-TPC 20230301-001\"  \"530,000\"  \"52,822\"  \"9.97\"  \"0\"  \"52,822\"  \"0\"  \"0.00\"", shown);
        Assert.Contains("text11: \"18,700\"", shown);                            // 無合約號採購
        Assert.Contains("row 11: \"大同電料行\"  \"52,822\"  \"73.85%\"", shown);
        // Every contract appears on the chart's x axis, whether or not it has purchases.
        Assert.Contains("bar: chart '' x=[HX-FE 20230420-001, HX-TPC 20230301-001, HX-TPC 20230615-002] 材料成本=[0, 1, 0]", shown);
    }

    [Fact]
    public void CategoryListsItsCompaniesAndBackListsAll()
    {
        using var app = Open();
        app.Do("click 6");                                    // 五金
        var shown = app.Show();
        // Only the category's own company is listed, now at 100 %.
        Assert.Contains("row 11: \"順發五金\"  \"18,700\"  \"100.00%\"", shown);
        Assert.DoesNotContain("row 12:", shown);
        Assert.Contains("表格上一頁", shown);
        // Clearing the company filter lists every company again, including the one with nothing
        // unpaid.
        app.Do("press 公司名清除");
        Assert.Contains("row 13: \"永信管材公司\"  \"0\"  \"0.00%\"", app.Show());
    }

    [Fact]
    public void ClientShowsItsContractsInTableAndChart()
    {
        using var app = Open();
        app.Do("click 4");                                    // table view: 遠東建設
        var shown = app.Show();
        // The client's table panel opens with that client's contracts, starting at row 14.
        Assert.Matches("shown: .*表格2", shown);
        Assert.Contains("row 14: \"HX-FE 20230420-001\"  \"242,500\"  \"48,840\"", shown);
        Assert.Contains("text26: \"48,840\"", shown);
        // Back empties the client table.
        app.Do("press 表格上頁");
        Assert.DoesNotContain("row 14:", app.Show());
        app.Do("press 表格轉圖表");
        app.Do("click 1");                                    // chart view: 台灣電力公司
        // The chart view lists only the two contracts of this client.
        Assert.Contains("bar: chart '' x=[HX-TPC 20230301-001, HX-TPC 20230615-002]", app.Show());
        app.Do("press 圖表上頁");
        // Back brings back the chart of all contracts.
        Assert.Contains("x=[HX-FE 20230420-001, HX-TPC 20230301-001, HX-TPC 20230615-002]", app.Show());
        app.Do("press 圖表轉表格1");
        // Switching back puts the table view first in the shown list.
        Assert.Matches("shown: 表格, ", app.Show());
    }

    [Fact]
    public void ContractShowsItsPurchaseLines()
    {
        using var app = Open();
        app.Do("click 9");                                    // HX-TPC 20230301-001
        // Waits for the contract's lines to load.
        app.Do("wait 0.5");
        var shown = app.Show();
        Assert.Matches("shown: .*表格3", shown);
        // (80 − 81) / 81 is about −1.2 %, shown as −2, which fits rounding down.
        Assert.Contains("row 14: \"01\"  \"HX-TPC 20230301-001\"  \"CV電纜\"  \"2.0mm²、3C、黑、600V\"  \"500\"  \"80\"  \"40,000\"  \"81\"  \"-2 % ↘\"", shown);
        Assert.Contains("row 15: \"02\"  \"HX-TPC 20230301-001\"  \"PVC電管\"", shown);
        Assert.DoesNotContain("row 16:", shown);                // the pending order's lines are not counted
        app.Do("press 明細關閉");
        // Closing the detail empties the lines.
        Assert.DoesNotContain("row 14:", app.Show());
    }

    [Fact]
    public void PaymentOnScene23MovesTheAmountToPaid()
    {
        using var app = App.LoggedIn();
        app.Do("press 採購單付款確認");
        app.Do("click 2 1");                                  // pay PGS-PO20240505-004 (no contract, 18,700)
        app.Do("wait 1");
        app.Do("press exit_click");
        app.Do("press 採購單付款狀態報表");
        var shown = app.Show();
        Assert.Contains("\"五金\"  \"0\"  \"0.00%\"", shown);
        Assert.Contains("text15: \"0\"", shown);                  // 無合約號採購: unpaid
        Assert.Contains("text16: \"18,700\"", shown);             // paid
    }
}
