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

    [Fact]
    public void ClientShowsItsOpenContractsAmountsTaxesAndRemaining()
    {
        using var app = Open();
        var shown = app.Show();
        Assert.Contains("== scene 22 收款確認表", shown);
        Assert.Contains($"row 3: \"{C1}\"  \"變電所配電工程\"  \"210,000\"  \"140,000\"  \"210,000\"  \"105,000\"  \"35,000\"  \"0\"", shown);
        Assert.Contains("row 4: \"HX-TPC 20230615-002\"  \"辦公大樓照明改善工程\"  \"159,000\"  \"106,000\"  \"0\"  \"0\"  \"0\"  \"291,500\"", shown);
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
}
