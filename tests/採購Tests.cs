// Scene 13 採購: approved purchase orders per company, with lines, totals, remarks and the supplier.
using Xunit;

public class 採購Tests
{
    [Fact]
    public void CompanyListsItsApprovedOrdersAndOneOpensWithLinesTotalsAndSupplier()
    {
        using var app = App.LoggedIn();
        app.Do("press 採購單查詢");
        app.Do("press PGS清單");
        var shown = app.Show();
        // The PGS list opens on the first company and shows only its approved orders.
        Assert.Contains("選擇公司s: \"Sample Company A\"", shown);
        Assert.Contains("row 1: \"PGS-PO20240501-003\"", shown);
        Assert.Contains("row 2: \"PGS-PO20240505-004\"", shown);
        Assert.DoesNotContain("row 3:", shown);              // pending and HXI orders are not listed
        app.Do("click 1");
        shown = app.Show();
        Assert.Contains("row 3: \"01\"  \"HX-TPC 20230301-001\"  \"CV電纜\"  \"2.0mm²、3C、黑、600V\"  \"500\"  \"80\"", shown);
        Assert.Contains("折扣ss: \"980\"", shown);          // 2 % of 49,000
        // After the 980 discount, 48,020 remains, and 10 % PPN of that is 4,802.
        Assert.Contains("PPNss: \"4,802\"", shown);
        // 48,020 plus 4,802 gives 52,822.
        Assert.Contains("總金額s: \"52,822\"", shown);
        Assert.Contains("地址s: \"台北市中山區民生東路100號\"", shown);
        app.Do("press 上一頁");
        // Back, then the other company's list; its first order has a single line, which sits in
        // row 2.
        app.Do("press HXI清單");
        app.Do("click 1");
        shown = app.Show();
        Assert.Contains("選擇公司s: \"Sample Company B\"", shown);
        Assert.Contains("row 2: \"01\"  \"HX-FE 20230420-001\"  \"PVC水管\"", shown);
        Assert.DoesNotContain("row 3:", shown);              // the first order's lines were cleared
        app.Do("press 回首頁");
        Assert.Contains("== scene 3 Main", app.Show());
    }

    [Fact]
    public void LineRemarkAndSimplifiedChineseNames()
    {
        using var app = App.LoggedIn();
        app.Do("press 採購單查詢");
        app.Do("press setting_簡");                           // sent as 簡體中文: the Chinese names
        app.Do("press PGS清單");
        // Row 2 is this company's second order, and row 3 is its first line; clicking that line
        // opens the line remark.
        app.Do("click 2");
        app.Do("click 3");
        var shown = app.Show();
        Assert.Contains("row 3: \"01\"  \"自攻螺絲\"", shown);
        Assert.Contains("備註s: \"倉庫備品\"", shown);
    }

    [Fact]
    public void OrderApprovedOnLevelOneIsListed()
    {
        using var app = App.LoggedIn();
        // Approving the pending order on level one should put it into this company's approved
        // list.
        app.Do("press 採購一級核准");
        app.Do("click 3");
        app.Do("wait 0.5");
        app.Do("type 手動單號 M-0601");
        app.Do("press 核准");
        app.Do("press 回首頁");
        app.Do("press 採購單查詢");
        app.Do("press PGS清單");
        // It follows the two orders already listed, so it appears as row 3.
        Assert.Contains("row 3: \"PGS-PO20240510-001\"", app.Show());
    }
}
