// Scene 14 welnetro1: quotations by client (read only), with the same figures as scene 5.
using Xunit;

public class welnetro1Tests
{
    // rows 1-2 are the clients, then the contracts of the client picked, then the quotation's lines
    static App Open(int client)
    {
        var app = App.LoggedIn();
        app.Do("press 業務_合約報價單查詢");
        // The client row clicked decides which contracts fill the rows from row 3 onward.
        app.Do("click " + client);
        return app;
    }

    [Fact]
    public void ClientListsItsContractsAndAContractOpensItsQuotation()
    {
        using var app = Open(1);
        var s = app.Show();
        Assert.Contains("row 3: \"HX-TPC 20230301-001\"  \"變電所配電工程\"", s);
        Assert.Contains("row 4: \"HX-TPC 20230615-002\"  \"辦公大樓照明改善工程\"", s);
        app.Do("click 3");
        s = app.Show();
        Assert.Contains("合約編號號碼: \"HX-TPC 20230301-001\"", s);
        Assert.Contains("工程地點_地址: \"新北市板橋區文化路一段1號\"", s);
        // The detail rows use the same figures that scene 5 shows for this contract.
        Assert.Contains("\"變壓器\"  \"台\"  \"1\"  \"307,500\"  \"307,500\"  \"含吊裝\"  \"10 %\"  \"25000 RP\"", s);
        // In a section heading row the unit also sits in its own column.
        Assert.Contains("\"一\"  \"配電工程 Power Distribution Works\"  \"式\"  \"1\"  \"676,000\"  \"676,000\"", s);   // unit in its column
        Assert.Contains("總報價_錢: \"676,000\"", s);
        Assert.Contains("報價小計_錢: \"700,000\"", s);
        Assert.Contains("利潤比_錢: \"23%\"", s);
        // Opening a quotation also records its contract number in Main.Global's field.
        Assert.Equal("HX-TPC 20230301-001", Main.Global.合約編號);
    }

    [Fact]
    public void DetailsArePagedBySix()
    {
        using var app = Open(2);
        // Client 2's first contract has seven detail lines, so its details fill two pages.
        app.Do("click 3");
        Assert.Contains("\"偵煙探測器\"  \"個\"  \"40\"  \"業主提供\"", app.Show());
        app.Do("press 下一頁s");
        var s = app.Show();
        Assert.DoesNotContain("偵煙探測器", s);
        // With six lines per page, page two holds only the seventh line and the subtotal row.
        Assert.Contains("\"*\"  \"小計\"  \"408,000\"", s);
        app.Do("press 上一頁s");
        // Going back shows page one again, starting from its first line.
        Assert.Contains("\"消防管\"  \"米\"  \"500\"  \"576\"  \"288,000\"  \"20 %\"", app.Show());
    }

    [Fact]
    public void BackToTheClientsAndAnotherClientReplacesTheContracts()
    {
        using var app = Open(1);
        app.Do("click 3");
        app.Do("press 上一頁按鈕");
        // Each back press steps one screen back: first from quotation to contracts, then from
        // contracts to clients.
        Assert.Contains("畫面二", app.Show());
        app.Do("press 上一頁按鈕");
        Assert.Contains("畫面一", app.Show());
        app.Do("click 2");
        var s = app.Show();
        Assert.Contains("\"HX-FE 20230420-001\"  \"廠房消防管路工程\"  buttons 0", s);
        // Picking another client replaces the contract rows rather than adding to them.
        Assert.DoesNotContain("\"HX-TPC 20230615-002\"  \"辦公大樓照明改善工程\"", s);      // the first client's rows are gone
    }

    [Fact]
    public void EnglishShowsTheEnglishProjectName()
    {
        using var app = App.LoggedIn();
        app.Do("press 業務_合約報價單查詢");
        // The language is set before any client is picked, so the contract names and detail lines
        // load in English.
        app.Do("press setting_英");
        app.Do("click 2");
        Assert.Contains("row 3: \"HX-FE 20230420-001\"  \"Factory Fire Pipeline Works\"", app.Show());
        app.Do("click 3");
        Assert.Contains("\"Sprinkler head\"", app.Show());
    }
}
