// Scene 32 倉儲單據狀態看板: warehouse lines not yet carried out, by approval state (not approved / voided) or, once
// approved, by movement type; a line's remark and picture. Also the path of a count document through scenes 33, 30, 31.
using Xunit;

public class 倉儲單據狀態看板Tests
{
    /// <summary>
    /// Opens the board from the menu. With no toggle pressed it lists the four seeded lines
    /// awaiting approval, and the help page is shown on first visit.
    /// </summary>
    static App Start()
    {
        var app = App.LoggedIn();
        app.Do("press 倉儲單據狀態看板");
        return app;
    }

    [Fact]
    public void StartListsTheLinesAwaitingApprovalWithRemarkAndPicture()
    {
        using var app = Start();
        var shown = app.Show();
        // Columns are document number, item, spec, two quantities, applicant, date, project,
        // warehouse, remark and movement type. "buttons 0,1" are the row's clickable picture and
        // remark cells.
        Assert.Contains("row 1: \"WH-20240510-001\"  \"PVC水管\"  \"管徑=1/2\"、長度=4m、厚度=1.5mm\"  \"0\"  \"20\"  \"王大明\"  \"2024/05/10\"  \"變電所配電工程\"  \"中壢總倉\"  \"急用\"  \"領料出庫\"  buttons 0,1", shown);
        Assert.Contains("row 4: \"WH-20240512-001\"  \"自攻螺絲\"  \"尺寸=M4x20、材質=不鏽鋼、數量/盒=100\"  \"5\"  \"0\"  \"陳大文\"", shown);
        Assert.DoesNotContain("row 5:", shown);
        Assert.Contains("web view: https://help.example/2023/07/28/erp-app-43/ (shown)", shown);
        // Cell 1 of a row shows that line's remark in a pop-up.
        app.Do("click 1 1");
        Assert.Contains("彈出面板s: \"急用\"", app.Show());
        Assert.Equal("", app.Do("click 1 0"));                 // picture name asked, no error
    }

    [Fact]
    public void VoidedFromBothTogglesOffListsTheVoidedLinesAndNotApprovedFlipsBack()
    {
        using var app = Start();
        // With both approval toggles off, pressing 已作廢 turns it on and lists only voided lines.
        // Their approver column reads "作廢-" followed by the person who voided them.
        app.Do("press 已作廢_cb");
        var shown = app.Show();
        Assert.Contains("單據已作廢: toggle on", shown);
        Assert.Contains("row 1: \"WH-20240506-001\"  \"PVC水管\"  \"管徑=3/4\"、長度=4m、厚度=2.0mm\"  \"3\"  \"0\"  \"王大明\"  \"2024/05/06\"  \"作廢-李主管\"", shown);
        Assert.DoesNotContain("row 2:", shown);
        // Pressing 未審核 turns that toggle on, and the pending lines come back, so row 4 is 0512
        // again.
        app.Do("press 未審核_cb");
        shown = app.Show();
        Assert.Contains("單據未審核: toggle on", shown);
        Assert.Contains("row 4: \"WH-20240512-001\"", shown);
    }

    [Fact]
    public void ApprovedLinesByTypeCombine()
    {
        using var app = Start();
        // 未出庫領料 lists approved lines of that movement type not yet carried out, which here is only
        // 0503.
        app.Do("press 未出庫領料");
        var shown = app.Show();
        Assert.Contains("row 1: \"WH-20240503-001\"  \"PVC電管\"", shown);
        Assert.Contains("\"李主管\"  \"2024/05/03\"", shown);
        Assert.DoesNotContain("row 2:", shown);
        app.Do("press 未入庫驗收");
        shown = app.Show();
        Assert.Contains("row 2: \"WH-20240508-001\"  \"CV電纜\"", shown);
        Assert.Contains("\"指定入庫\"", shown);
        // Pressing a chosen type again removes it, leaving 0508 alone as row 1.
        app.Do("press 未出庫領料");
        shown = app.Show();
        Assert.Contains("row 1: \"WH-20240508-001\"", shown);
        Assert.DoesNotContain("row 2:", shown);
        app.Do("press 未入庫驗收");                            // no type: every approved line not carried out
        Assert.Contains("row 2: \"WH-20240508-001\"", app.Show());
    }

    [Fact]
    public void ACountDocumentIsListedApprovedAndCarriedOut()
    {
        using var app = App.LoggedIn();
        // The new count document is numbered from today's date with sequence 001, so no other
        // document of today may exist.
        var no = $"WH-{DateTime.Now:yyyyMMdd}-001";
        // These commands file a count request in scene 33 for one PVC水管 of the 1/2", 4m, 1.5mm
        // spec. They then return to the board, where it follows the four seeded pending lines as
        // row 5 with quantities 0 and 1.
        foreach (var c in new[] { "press 盤盈盤損申請", "press 有合約button", "click 1", "click 3", "pick 倉名下拉 中壢總倉",
                     "press 讀取倉儲", "press 購物", "press 管材", "click 5", "click 6", "click 11", "press 加1", "press 規格表格",
                     "press exit_click", "press 倉儲單據狀態看板" })
            app.Do(c);
        Assert.Contains($"row 5: \"{no}\"  \"PVC水管\"  \"管徑=1/2\"、長度=4m、厚度=1.5mm\"  \"0\"  \"1\"  \"王大明\"", app.Show());
        app.Do("press exit_click");
        app.Do("press 倉儲領料審核");
        app.Do("click 7");                                      // after 0510 and 0512
        app.Do("wait 0.5");
        // Approving it in scene 30 makes it an approved line not carried out, so the 未出庫盤損 filter
        // lists it as row 1.
        app.Do("press 審核");
        app.Do("press exit_click");
        app.Do("press 倉儲單據狀態看板");
        app.Do("press 未出庫盤損_cb");
        Assert.Contains($"row 1: \"{no}\"", app.Show());
        app.Do("press exit_click");
        app.Do("press 倉儲領料出庫");
        app.Do("click 7");                                      // after 0503 and 0508
        app.Do("wait 0.5");
        // Carrying it out in scene 31 empties the 未出庫盤損 list. The line's 狀態 becomes 盤損出庫, with the
        // user as carrier and today as the date.
        app.Do("press 審核");
        app.Do("wait 0.5");
        app.Do("press exit_click");
        app.Do("press 倉儲單據狀態看板");
        app.Do("press 未出庫盤損_cb");
        Assert.DoesNotContain("row 1:", app.Show());
        Assert.Equal($"盤損出庫|王大明|{DateTime.Today:yyyy/MM/dd}",
            $"{app.Sql($"SELECT 狀態 || '|' || 出庫人 || '|' || 出庫日期 FROM 倉儲明細表 WHERE 執行單號 = '{no}'")}");
    }

    [Fact]
    public void EnglishHelpPageAndExit()
    {
        using var app = Start();
        // Opening the board once records one view of this help page for the user in 說明顯示.
        Assert.Equal(1L, app.Sql("SELECT 次數 FROM 說明顯示 WHERE 人員 = '王大明' AND 頁面 = 'APP-43-44'"));
        app.Do("press 網頁面板關閉");
        // Switching to English swaps the labels and the help page, which stays hidden after being
        // closed. The rows keep their order.
        app.Do("press setting_英");
        var shown = app.Show();
        Assert.Contains("web view: https://help.example/2023/07/28/erp-app-44/ (hidden)", shown);
        Assert.Contains("單據已作廢s: \"Voided\"", shown);
        Assert.Contains("申請人: \"Applicant\"", shown);
        Assert.Contains("row 1: \"WH-20240510-001\"", shown);
        app.Do("press exit_click");
        Assert.Contains("== scene 3 Main", app.Show());
    }
}
