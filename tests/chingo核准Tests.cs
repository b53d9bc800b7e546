// Scene 12 chingo核准: the requisitions awaiting approval (seeded CR-20240510-001 and CR-20240512-001, or made on
// scene 11), stepped through with their lines, then approved, urgently approved or voided.
using Xunit;

/// <summary>
/// Every test starts from a logged-in app. The seeded requisitions are shown in queue order, so
/// scene 12 opens at the earlier one.
/// </summary>
public class chingo核准Tests
{
    /// <summary>
    /// Open presses the menu's 請購單審核 button, which leads to scene 12.
    /// </summary>
    static App Open()
    {
        var app = App.LoggedIn();
        app.Do("press 請購單審核");
        return app;
    }

    /// <summary>
    /// State joins approver and urgent flag with "|". A requisition with no approver and no urgency
    /// gives "|0"; an urgent approval gives the approver's name followed by "|1".
    /// </summary>
    static string State(App app, string no) => $"{app.Sql($"SELECT 審核人 || '|' || 加急 FROM 請購單 WHERE 請購單號 = '{no}'")}";

    [Fact]
    public void TheListStepsThroughRequisitionsWithLinesAndRemarks()
    {
        using var app = Open();
        var shown = app.Show();
        Assert.Contains("請購單號s: \"CR-20240510-001\"", shown);
        Assert.Contains("合約號s: \"HX-TPC 20230301-001\"", shown);
        Assert.Contains("需求日期s: \"2024/05/17\"", shown);
        Assert.Contains("指定倉庫s: \"中壢總倉\"", shown);
        // A line row holds item number, material, spec, quantity, unit and remark. Clicking row 1
        // shows that line's remark in the popup, while 控制表備註 shows the requisition's own remark.
        Assert.Contains("row 1: \"01\"  \"PVC水管\"  \"1/2\"、4m、1.5mm\"  \"20\"  \"支\"  \"急用\"", shown);
        Assert.Contains("row 2: \"02\"  \"CV電纜\"  \"2.0mm²、3C、黑、600V\"  \"100\"  \"米\"", shown);
        app.Do("click 1");
        Assert.Contains("彈跳面板字: \"急用\"", app.Show());
        app.Do("press 控制表備註");
        Assert.Contains("彈跳面板字: \"請於週五前送達\"", app.Show());
        app.Do("press 右按鈕");
        shown = app.Show();
        Assert.Contains("請購單號s: \"CR-20240512-001\"", shown);
        Assert.Contains("合約號s: \"A1234\"", shown);
        Assert.Contains("row 1: \"01\"  \"自攻螺絲\"  \"M4x20、不鏽鋼、100\"  \"5\"  \"盒\"", shown);
        var panels = shown.Split('\n').First(l => l.StartsWith("shown:"));
        Assert.Contains(" 左,", panels);                    // at the last of two: back arrow only
        Assert.DoesNotContain(" 右,", panels);
    }

    [Fact]
    public void ApproveUrgentAndVoidEachLeaveTheListAndTheTray()
    {
        using var app = Open();
        // Approving shows the success popup and moves on to the next requisition. It stores the
        // approver with urgent 0 and a date that starts with "20".
        app.Do("press 核准");
        var shown = app.Show();
        Assert.Contains("彈跳面板字: \"請購單核准成功\"", shown);
        Assert.Contains("請購單號s: \"CR-20240512-001\"", shown);
        Assert.Equal("王大明|0", State(app, "CR-20240510-001"));
        Assert.StartsWith("20", $"{app.Sql("SELECT 審核日期 FROM 請購單 WHERE 請購單號 = 'CR-20240510-001'")}");
        // The wait lets the urgent update reach the database before State reads it.
        app.Do("press 加急");
        app.Do("wait 0.5");
        Assert.Equal("王大明|1", State(app, "CR-20240512-001"));
        // Clearing the approver of a third requisition puts it back in the queue, so the menu tray
        // counts 1. Voiding it prefixes "作廢-" to the approver, and the count drops back to 0.
        app.Sql("UPDATE 請購單 SET 審核人 = '' WHERE 請購單號 = 'CR-20240502-001'");
        app.Do("press exit_click");
        Assert.Contains("代辦3: \"請購單未審核數量: 1\"", app.Show());
        app.Do("press 請購單審核");
        app.Do("press 作廢");
        Assert.Equal("作廢-王大明|0", State(app, "CR-20240502-001"));
        app.Do("press exit_click");
        Assert.Contains("代辦3: \"請購單未審核數量: 0\"", app.Show());
    }

    [Fact]
    public void PopupsSpeakTheChosenLanguage()
    {
        using var app = App.LoggedIn();
        app.Sql("UPDATE 請購單 SET 審核人 = '' WHERE 請購單號 = 'CR-20240502-001'");
        app.Do("press 請購單審核");
        // setting_簡, setting_英 and setting_印 change the popup language before each action. An
        // approval in English also opens a help web view.
        app.Do("press setting_簡");
        app.Do("press 作廢");
        Assert.Contains("彈跳面板字: \"请购单作废成功\"", app.Show());
        app.Do("press setting_英");
        app.Do("press 核准");
        var shown = app.Show();
        Assert.Contains("彈跳面板字: \"Purchase Order Approved\"", shown);
        Assert.Contains("web view: https://help.example/2023/06/14/erp-app-12/", shown);
        app.Do("press setting_印");
        app.Do("press 加急");
        Assert.Contains("彈跳面板字: \"Pesanan Pembelian Mendesak Disetujui\"", app.Show());
    }

    [Fact]
    public void TheUrgentRemarkBoxMustBeFilledBeforeItApprovesUrgentlyWithTheRemark()
    {
        using var app = Open();
        // While the remark box is empty the press changes nothing and State stays "|0". After
        // typing, the press approves urgently, stores the text in 加急備註 and hides the 加急上傳 panel.
        app.Do("press 備註加急上傳");
        Assert.Equal("|0", State(app, "CR-20240510-001"));
        app.Do("type 備註輸入 今日須到貨");
        app.Do("press 備註加急上傳");
        app.Do("wait 0.5");
        Assert.Equal("王大明|1", State(app, "CR-20240510-001"));
        Assert.Equal("今日須到貨", app.Sql("SELECT 加急備註 FROM 請購單 WHERE 請購單號 = 'CR-20240510-001'"));
        Assert.DoesNotContain("加急上傳", app.Show());
    }

    [Fact]
    public void ATrayRowOpensThatRequisition()
    {
        using var app = App.LoggedIn();
        // Row 2 of the unapproved tray opens scene 12 at that requisition rather than at the first
        // one in the queue.
        app.Do("press 請購單未核准");
        app.Do("click 2");
        var shown = app.Show();
        Assert.Contains("== scene 12 chingo核准", shown);
        Assert.Contains("請購單號s: \"CR-20240512-001\"", shown);
    }

    [Fact]
    public void ARequisitionSubmittedOnScene11IsApprovedHere()
    {
        using var app = App.LoggedIn();
        // Every pending seeded requisition (empty approver) is given an approver first. That
        // leaves only the newly submitted one in the queue, so it is the one shown.
        app.Sql("UPDATE 請購單 SET 審核人 = '李主管' WHERE 審核人 = ''");
        app.Do("press 請購單申請");
        app.Do("press 無合約button");
        app.Do("type 驗證碼 A1234");
        app.Do("press 驗證授權碼");
        app.Do("pick 倉名下拉 台北倉");
        app.Do("press 讀取倉儲");
        // The steps choose a warehouse, then a group, a material and a spec. They go back two
        // pages and confirm the submission.
        app.Do("press 購物");
        app.Do("press 電線");
        app.Do("click 3");                                  // group 電源線, then material CV電纜
        app.Do("click 4");
        app.Do("click 9");                                  // spec rows 9-10 under four column headers (rows 5-8)
        app.Do("press 規格表格");
        app.Do("press 上一頁");
        app.Do("press 上一頁");
        app.Do("press 申請完成按鈕");
        app.Do("press 申請完成按鈕Y");
        app.Do("wait 1");
        app.Do("press 請購單審核");
        var shown = app.Show();
        // The new number is built from today's date with serial 001, the first requisition of the
        // day.
        Assert.Contains($"請購單號s: \"CR-{DateTime.Now:yyyyMMdd}-001\"", shown);
        Assert.Contains("指定倉庫s: \"台北倉\"", shown);
        Assert.Contains("row 1: \"01\"  \"CV電纜\"  \"2.0mm²、3C、黑、600V\"  \"1\"  \"米\"", shown);
        app.Do("press 核准");
        Assert.Equal("王大明|0", State(app, $"CR-{DateTime.Now:yyyyMMdd}-001"));
    }
}
