// Scene 39 供應商資料修改: pending supplier bank/payee changes, approved into the supplier or rejected.
using Xunit;

public class 供應商資料修改Tests
{
    /// <summary>
    /// Logs in and opens the change list from the menu, where rows 1 and 2 are the pending changes
    /// of S002 and S003.
    /// </summary>
    static App Open()
    {
        var app = App.LoggedIn();
        app.Do("press 供應商修改");
        return app;
    }

    /// <summary>
    /// Joins the payee and three bank columns with '|' so one Assert.Equal checks all four at once.
    /// The code is pasted into the query as a literal, so it must be a plain supplier code.
    /// </summary>
    static object Supplier(App app, string code) =>
        app.Sql($"SELECT 支付對象||'|'||銀行名稱||'|'||銀行支行||'|'||銀行帳號 FROM 供應商 WHERE 供應商編號 = '{code}'");

    [Fact]
    public void ApprovingAChangeCopiesItIntoTheSupplier()
    {
        using var app = Open();
        var shown = app.Show();
        Assert.Contains("row 1: \"S002\"  \"永信管材公司\"", shown);
        Assert.Contains("row 2: \"S003\"  \"順發五金\"", shown);
        // Picking row 1 fills the old values and the proposed new values side by side for S002.
        app.Do("click 1");
        shown = app.Show();
        Assert.Contains("舊支付對象s: \"永信管材公司\"", shown);
        Assert.Contains("舊銀行支行s: \"板橋分行\"", shown);
        Assert.Contains("新支付對象s: \"永信管材股份有限公司\"", shown);
        Assert.Contains("新銀行帳號s: \"201-10-999888\"", shown);
        // Approval takes two steps. 審核_click only raises the 是否核準 question, and nothing is written
        // until 是 is pressed.
        app.Do("press 審核_click");
        Assert.Contains("彈跳文字: \"是否核準\"", app.Show());
        app.Do("press 是");
        shown = app.Show();
        Assert.Contains("彈跳文字: \"審核完成\"", shown);
        // The approved S002 change leaves the list and S003 moves up to row 1, so only pending
        // changes stay listed.
        Assert.Contains("row 1: \"S003\"", shown);
        Assert.DoesNotContain("row 2:", shown);
        Assert.Equal("永信管材股份有限公司|第一銀行|新板分行|201-10-999888", Supplier(app, "S002"));
        Assert.Equal("核准", app.Sql("SELECT 狀態 FROM 供應商資料修改 WHERE 供應商編號 = 'S002'"));
        // The pop-up is dismissed before leaving. The main screen's to-do line then counts one
        // pending change, down from the two seeded as 待審.
        app.Do("press 兩者否");
        app.Do("press exit_click");
        Assert.Contains("代辦1: \"供應商銀行資料修改 - 未審核: 1\"", app.Show());
    }

    [Fact]
    public void RejectingAChangeLeavesTheSupplierAsItWas()
    {
        using var app = App.LoggedIn();
        app.Do("press 供應商修改未核准");                        // the tray row opens that change
        app.Do("click 2");
        Assert.Contains("新支付對象s: \"順發五金有限公司\"", app.Show());
        // Rejecting also waits for 是 before anything is written.
        app.Do("press 作廢_click");
        app.Do("press 是");
        var shown = app.Show();
        Assert.Contains("彈跳文字: \"否決成功\"", shown);
        Assert.DoesNotContain("S003", shown);
        // The supplier keeps all four old values. Only the change row's 狀態 becomes 否決.
        Assert.Equal("林順發|土地銀行|中壢分行|055-00-334455", Supplier(app, "S003"));
        Assert.Equal("否決", app.Sql("SELECT 狀態 FROM 供應商資料修改 WHERE 供應商編號 = 'S003'"));
    }

    [Fact]
    public void AfterRejectingAnotherChangeTheTraysChangeIsNotFilledInAgain()
    {
        using var app = App.LoggedIn();
        app.Do("press 供應商修改未核准");
        app.Do("click 2");                                    // the tray opens S003's change
        // Picking row 1 replaces the S003 change the tray opened. After S002 is voided, the S003
        // values must not reappear in the fields.
        app.Do("click 1");
        app.Do("press 作廢_click");
        app.Do("press 是");
        Assert.Equal("否決", app.Sql("SELECT 狀態 FROM 供應商資料修改 WHERE 供應商編號 = 'S002'"));
        Assert.DoesNotContain("新支付對象s: \"順發五金有限公司\"", app.Show());
    }

    [Fact]
    public void NothingChosenAsksForAChoice()
    {
        using var app = Open();
        // With no row picked, 審核_click and 作廢_click each stop at 未選擇資料 and write nothing, so both
        // changes stay 待審.
        app.Do("press 審核_click");
        Assert.Contains("彈跳文字: \"未選擇資料\"", app.Show());
        app.Do("press 兩者否");
        app.Do("press 作廢_click");
        Assert.Contains("彈跳文字: \"未選擇資料\"", app.Show());
        Assert.Equal(2L, app.Sql("SELECT COUNT(*) FROM 供應商資料修改 WHERE 狀態 = '待審'"));
    }
}
