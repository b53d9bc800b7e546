// Scene 38 財務單最高主管審核: payment forms awaiting the top manager, filtered, opened, approved or voided; also
// reached from Main's tray on one form.
using Xunit;

/// <summary>
/// Tests the top manager's review screen for payment forms. The list shows only undecided forms,
/// and toggles filter it by company, with at least one toggle kept on. Clicking a row opens the
/// form's details on a second page; approving or voiding asks a yes/no question first, then writes
/// 狀態 and the manager into 財務單 and records notices. Open turns on t1 after opening, as the scene
/// does. The tray test reaches the same screen from Main's to-do panel, and after an approval it
/// checks the reloaded list, the notices and the lower tray count.
/// </summary>
public class 財務單最高主管審核Tests
{
    // logged in, the screen opened from the menu with its first toggle on, as the scene has it
    static App Open()
    {
        var app = App.LoggedIn();
        app.Do("press 財務最高主管審");
        app.Do("pick t1 on");
        return app;
    }

    [Fact]
    public void AFormOpensWithItsDetailsAndAccount()
    {
        using var app = Open();
        var shown = app.Show();
        // Each row of an undecided form shows its number, a date, the applicant and an open
        // button.
        Assert.Contains("row 1: \"PAY-業務部-20240105-01\"  \"2024/01/10\"  \"王大明\"  buttons 0", shown);
        Assert.Contains("row 2: \"PAY-採購部-20240108-01\"  \"2024/01/15\"  \"王小明\"  buttons 0", shown);
        Assert.DoesNotContain("PAY-業務部-20231220-01", shown); // decided already
        app.Do("click 2");
        shown = app.Show();
        Assert.Contains("單位s: \"採購部\"", shown);
        // Amounts are shown with thousands separators.
        Assert.Contains("申請金額s: \"128,501\"", shown);
        Assert.Contains("會計科目1s: \"B-02-01-02\"", shown);
        Assert.Contains("會計科目s: \"應付帳款\"", shown);
        Assert.Contains("支付對象s: \"大成五金行\"", shown);
        Assert.Contains("銀行支行s: \"內湖分行\"", shown);
        Assert.Contains("核准人s: \"李主管\"", shown);
        // With a form open, the approve and void buttons and 頁面二 are shown; the regex allows other
        // panels between them.
        Assert.Matches("shown: 核准紐, 作廢紐, (.*, )?頁面二, ", shown);
        app.Do("press 上一頁");
        shown = app.Show();
        Assert.DoesNotContain("財務單號s:", shown);
        Assert.Matches("shown: (.*, )?頁面一, ", shown);
        Assert.DoesNotContain("核准紐", shown);
    }

    [Fact]
    public void TogglesFilterByCompanyAndOneStaysOn()
    {
        using var app = Open();
        app.Do("pick t2 on");
        // Picking a toggle only sets it; t2_click applies the filter and turns t1 off, so one
        // company is filtered at a time.
        app.Do("press t2_click");
        var shown = app.Show();
        Assert.Contains("t1: toggle off", shown);
        Assert.Contains("row 1: \"PAY-業務部-20240105-01\"", shown);   // MIVETRO
        Assert.DoesNotContain("row 2:", shown);
        app.Do("pick t2 off");
        app.Do("press t2_click");                            // the only one on cannot be turned off
        Assert.Contains("t2: toggle on", app.Show());
        app.Do("pick t3 on");
        app.Do("press t3_click");
        shown = app.Show();
        Assert.Contains("row 1: \"PAY-採購部-20240108-01\"", shown);   // VALMELOR
        Assert.DoesNotContain("row 2:", shown);
    }

    [Fact]
    public void EnglishShowsTheAccountNameInEnglish()
    {
        using var app = Open();
        app.Do("press setting_英");
        app.Do("click 1");
        var shown = app.Show();
        Assert.Contains("會計科目s: \"Special Expenses\"", shown);
        Assert.Contains("web view: https://guide.example/2024/01/17/erp-app-54/", shown);
    }
    [Fact]
    public void ATrayRowOpensItsFormOnceAndAnApprovedFormLeavesListAndTray()
    {
        using var app = App.LoggedIn();
        app.Do("press 代辦紐");
        app.Do("press 支付單未核准");
        app.Do("click 1");                                   // the tray row opens scene 38 on that form
        Assert.Contains("財務單號s: \"PAY-業務部-20240105-01\"", app.Show());
        app.Do("press 上一頁");
        // Row 2 of the full list, not the tray's form, is the one approved next.
        app.Do("click 2");
        app.Do("press 審核_click");
        Assert.Contains("彈跳文字: \"是否核准\"", app.Show());
        app.Do("press 是");
        var shown = app.Show();
        Assert.Contains("彈跳文字: \"放行成功\"", shown);
        Assert.DoesNotContain("財務單號s:", shown);             // the reloaded list does not open the tray's form again
        Assert.Contains("row 1: \"PAY-業務部-20240105-01\"", shown);
        Assert.DoesNotContain("PAY-採購部-20240108-01", shown);
        // The form number shown on screen differs from 支付單號, so the table is queried by the
        // latter.
        Assert.Equal("核准 王大明", app.Sql("SELECT 狀態 || ' ' || 最高主管 FROM 財務單 WHERE 支付單號 = 'OE-20240108-001'"));
        // CC211 to 陳志明 and SARI (both LINE)
        Assert.Equal("LINE-TOKEN-0003 財務單 PAY-採購部-20240108-01 已通過審核。",
            app.Sql("SELECT 對象 || ' ' || 內容 FROM LINE發送紀錄 ORDER BY 編號 LIMIT 1"));
        // Only the first and last notice records are read: the first by 編號 carries the form number
        // in its text.
        Assert.Equal("LINE-TOKEN-0101", app.Sql("SELECT 對象 FROM LINE發送紀錄 ORDER BY 編號 DESC LIMIT 1"));
        app.Do("press exit_click");
        // After exit the tray entry shows 1, the one form still unapproved.
        Assert.Contains("代辦6: \"財物支付單未核准: 1\"", app.Show());
    }

    [Fact]
    public void VoidingAsksFirstAndNoKeepsTheForm()
    {
        using var app = Open();
        app.Do("click 2");
        app.Do("press 作廢_click");
        Assert.Contains("彈跳文字: \"是否作廢\"", app.Show());
        // 否 closes the question and leaves the form open and unchanged.
        app.Do("press 否");
        var shown = app.Show();
        Assert.DoesNotContain("彈跳文字:", shown);
        Assert.Contains("財務單號s: \"PAY-採購部-20240108-01\"", shown);
        app.Do("press 作廢_click");
        app.Do("press 是");
        shown = app.Show();
        Assert.Contains("彈跳文字: \"作廢成功\"", shown);
        Assert.DoesNotContain("PAY-採購部-20240108-01", shown);
        // Voiding records the manager in the same way approval does, with a different status.
        Assert.Equal("作廢 王大明", app.Sql("SELECT 狀態 || ' ' || 最高主管 FROM 財務單 WHERE 支付單號 = 'OE-20240108-001'"));
        Assert.Equal("財務單 PAY-採購部-20240108-01 未通過審核，單據做廢。",
            app.Sql("SELECT 內容 FROM LINE發送紀錄 ORDER BY 編號 LIMIT 1"));
    }
}
