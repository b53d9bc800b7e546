// Scene 18 採購二級核准: orders passed on by level one, final approval by a signer, or void.
using Xunit;

public class 採購二級核准Tests
{
    const string PO = "HXI-PO20240515-001";               // 72,000 + 11 % PPN, level one signed by 王大明

    /// <summary>
    /// Opens the level-two list, finds the order by its row text with the level-one helper, then
    /// waits for its lines.
    /// </summary>
    static App Open()
    {
        var app = App.LoggedIn();
        app.Do("press 採購二級核准");
        app.Do("click " + 採購一級核准Tests.Row(app, PO));
        app.Do("wait 0.5");
        return app;
    }

    [Fact]
    public void OrderShowsItsLinesTotalsAndSupplier()
    {
        using var app = Open();
        var shown = app.Show();
        Assert.Contains("== scene 18 採購二級核准", shown);
        Assert.Contains("簽名檔s: \"王大明\"", shown);
        Assert.Contains("選擇公司s: \"Contoso Works\"", shown);
        // (1,800 − 1,780) / 1,780 is about 1.1 %, shown as 1.
        Assert.Contains("row 4: \"01\"  \"HX-FE 20230420-001\"  \"自攻螺絲\"  \"M4x20、不鏽鋼、100\"  \"40\"  \"1,800\"  \"72,000\"  \"1,780\"  \"1 % ↗\"  \"不鏽鋼\"", shown);
        // The total is 72,000 plus 11 % PPN of 7,920, with no discount.
        Assert.Contains("總金額s: \"79,920\"", shown);
        Assert.Contains("供應商s: \"順發五金\"", shown);
        app.Do("click 4 0");
        Assert.Contains("bar: chart '' x=[順發五金] 0=[1700]", app.Show());   // every supplier's price of P0006
    }

    [Fact]
    public void ApprovalIsFinalAndShowsTheOrderForPayment()
    {
        using var app = Open();
        // A signer has to be chosen before approving.
        app.Do("click " + 採購一級核准Tests.Row(app, "李主管"));
        app.Do("press 核准");
        app.Do("wait 0.5");
        var shown = app.Show();
        Assert.Contains("備註s: \"核准成功\"", shown);
        Assert.DoesNotContain("row 3:", shown);
        // The expected string holds status, approver, signer and today's date; the approver is the
        // logged-in person and the signer is the one picked.
        Assert.Equal("已核准|王大明|李主管|" + DateTime.Now.ToString("yyyy/MM/dd"),
            app.Sql($"SELECT 狀態||'|'||二級核准人||'|'||二級簽名||'|'||核准日期 FROM 採購單控制表 WHERE 採購單號 = '{PO}'"));
        // Only the beginning of the code is matched.
        Assert.Matches("^[0-9A-J]2[0-9A-J]7[0-9A-J]0主管1", (string)app.Sql($"SELECT 二級核准碼 FROM 採購單控制表 WHERE 採購單號 = '{PO}'"));
        Assert.Equal("採購單 " + PO + " 待您核准", app.Sql("SELECT 內容 FROM LINE發送紀錄 WHERE 對象 = 'LINE-TOKEN-0005'"));
        app.Do("press 回首頁");
        // No order is left awaiting level two.
        Assert.Contains("代辦5: \"採購單未進行二級審核: 0\"", app.Show());
        app.Do("press 採購單付款確認");
        // The approved order now shows for payment with its subtotal, no discount and 7,920 tax.
        Assert.Contains("\"" + PO + "\"  \"72,000\"  \"0\"  \"7,920\"", app.Show());
    }

    [Fact]
    public void WithoutASignerNothingIsApproved()
    {
        using var app = App.LoggedIn();
        app.Sql("UPDATE 簽名檔 SET 人員 = '' WHERE 簽名人 = '王大明'");   // nobody preselected
        app.Do("press 採購單二未核准");                             // the tray row opens the order
        app.Do("click 1");
        app.Do("wait 0.5");
        Assert.Contains("採購單號s: \"" + PO + "\"", app.Show());
        // With no signer chosen, pressing approve changes nothing.
        app.Do("press 核准");
        Assert.DoesNotContain("核准成功", app.Show());
        Assert.Equal("二級未核准", app.Sql($"SELECT 狀態 FROM 採購單控制表 WHERE 採購單號 = '{PO}'"));
    }

    [Fact]
    public void AfterVoidingAnotherOrderTheTraysOrderIsNotOpenedAgain()
    {
        using var app = App.LoggedIn();
        // Moves another order to level two, so there is a second order that can be voided.
        app.Sql("UPDATE 採購單控制表 SET 狀態 = '二級未核准', 一級簽名 = '王大明' WHERE 採購單號 = 'PGS-PO20240512-002'");
        app.Do("press 採購單二未核准");
        app.Do("click 1");                                    // the tray opens PO
        app.Do("wait 0.5");
        app.Do("press 上一頁");
        app.Do("click " + 採購一級核准Tests.Row(app, "PGS-PO20240512-002"));
        app.Do("wait 0.5");
        app.Do("press 作廢");
        app.Do("wait 0.5");
        // The tray's order must not reopen after the void reloads the list.
        Assert.DoesNotContain("採購單號s: \"" + PO + "\"", app.Show());
    }

    [Fact]
    public void VoidTakesTheOrderOffTheList()
    {
        using var app = Open();
        app.Do("press 作廢");
        Assert.Contains("備註s: \"作廢成功\"", app.Show());
        // The voided order and its lines leave the list.
        Assert.DoesNotContain("row 3:", app.Show());
        Assert.Equal("作廢", app.Sql($"SELECT 狀態 FROM 採購單控制表 WHERE 採購單號 = '{PO}'"));
    }
}
