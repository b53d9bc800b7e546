// Scene 30 倉儲領料審核: warehouse documents awaiting approval (and those approved), one opened with its lines,
// approved with truck and driver, or voided.
using Xunit;

public class 倉儲領料審核Tests
{
    /// <summary>
    /// Joins one column expression over a document's lines in 編號 order, separated by spaces. Two
    /// lines with "王大明" give "王大明 王大明", and no line gives "" because a null result formats as
    /// empty.
    /// </summary>
    static string Doc(App app, string no, string cols) =>
        $"{app.Sql($"SELECT group_concat({cols}, ' ') FROM (SELECT * FROM 倉儲明細表 WHERE 執行單號 = '{no}' ORDER BY 編號)")}";

    // logged in, the screen opened from the menu: rows 1-2 drivers, 3-4 plates, 5-6 awaiting approval (0510, 0512),
    // 7-8 approved (0503, 0508)
    static App Start()
    {
        var app = App.LoggedIn();
        app.Do("press 倉儲領料審核");
        return app;
    }

    // a document of the lists opened: its lines follow from row 9
    static App Opened(int row)
    {
        var app = Start();
        app.Do("click " + row);
        app.Do("wait 0.5");
        return app;
    }

    [Fact]
    public void ListsShowPendingAndApprovedDocumentsAndOneOpensWithItsLines()
    {
        using var app = Start();
        var shown = app.Show();
        Assert.Contains("row 1: \"張國強\"", shown);
        Assert.Contains("row 4: \"XYZ-5678\"", shown);
        Assert.Contains("row 5: \"WH-20240510-001\"  \"變電所配電工程\"  \"中壢總倉\"", shown);
        Assert.Contains("row 6: \"WH-20240512-001\"  \"辦公大樓照明改善工程\"", shown);
        Assert.Contains("row 7: \"WH-20240503-001\"", shown);
        Assert.Contains("row 8: \"WH-20240508-001\"", shown);
        Assert.DoesNotContain("WH-20240506-001", shown);     // voided
        Assert.DoesNotContain("WH-20240501-001", shown);     // carried out
        app.Do("click 5");
        app.Do("wait 0.5");
        shown = app.Show();
        Assert.Contains("領料單號s: \"WH-20240510-001\"", shown);
        // Line columns are item, spec, two quantities, unit, project, warehouse, applicant and
        // movement type.
        Assert.Contains("row 9: \"PVC水管\"  \"管徑=1/2\\、長度=4m、厚度=1.5mm\"  \"0\"  \"20\"  \"支\"  \"變電所配電工程\"  \"中壢總倉\"  \"王大明\"  \"領料出庫\"", shown);
        Assert.Contains("row 10: \"CV電纜\"  \"線徑=2.0mm²、芯數=3C、顏色=黑、電壓=600V\"  \"0\"  \"100\"  \"米\"", shown);
        // Clicking a line shows its remark in a pop-up.
        app.Do("click 9");
        Assert.Contains("彈出面板s: \"急用\"", app.Show());
    }

    [Fact]
    public void ApprovingStoresApproverTruckAndDriverAndMovesTheDocument()
    {
        using var app = Opened(5);
        // Driver row 2 is 林文雄 and plate row 3 is ABC-1234, since rows 3-4 hold the plates.
        app.Do("press 司機選擇面板開起");
        app.Do("click 2");
        app.Do("press 車號選擇面板開起");
        app.Do("click 3");
        Assert.Contains("司機s: \"林文雄\"", app.Show());
        // Approval writes the approver and today's date on every line and stores truck and driver
        // once for the document. The document moves from the pending list to the end of the
        // approved list, row 8, and the opened lines are cleared.
        app.Do("press 審核");
        app.Do("wait 0.5");
        var shown = app.Show();
        Assert.Contains("彈出面板s: \"單據 [WH-20240510-001] 核准完成。\"", shown);
        Assert.Contains("row 5: \"WH-20240512-001\"", shown);
        Assert.Contains("row 8: \"WH-20240510-001\"", shown);   // now among the approved
        Assert.DoesNotContain("row 9:", shown);
        var today = DateTime.Today.ToString("yyyy/MM/dd");
        Assert.Equal($"王大明:{today} 王大明:{today}", Doc(app, "WH-20240510-001", "審核人 || ':' || 審核日期"));
        Assert.Equal("ABC-1234|林文雄", $"{app.Sql("SELECT 車牌號碼 || '|' || 司機 FROM 倉儲明細執行單號 WHERE 執行單號 = 'WH-20240510-001'")}");
    }

    [Fact]
    public void VoidingMarksTheLinesAndTheDocumentLeavesThePendingList()
    {
        using var app = Opened(6);
        // Voiding asks no confirmation. Each line's 審核人 becomes "作廢-" plus the user, and the
        // document leaves the lists, so 0510 and then 0503 move up to rows 5 and 6.
        app.Do("press 作廢");
        app.Do("wait 0.5");
        var shown = app.Show();
        Assert.Contains("彈出面板s: \"單據 [WH-20240512-001] 已作廢。\"", shown);
        Assert.DoesNotContain("WH-20240512-001\"  \"辦公", shown);
        Assert.Contains("row 5: \"WH-20240510-001\"", shown);
        Assert.Contains("row 6: \"WH-20240503-001\"", shown);
        Assert.Equal("作廢-王大明 作廢-王大明", Doc(app, "WH-20240512-001", "審核人"));
    }

    [Fact]
    public void AnApprovedDocumentIsNeitherApprovedNorVoidedAgain()
    {
        using var app = Start();
        // Turning the toggle on and pressing 切換 shows 畫面12, where row 7, the approved 0503, can
        // still be opened.
        app.Do("pick toggle on");
        app.Do("press 切換");
        Assert.Contains("畫面12", app.Show());
        app.Do("click 7");
        app.Do("wait 0.5");
        // Approving and voiding both refuse an approved document with the same message, and its
        // approver and date stay as seeded.
        app.Do("press 審核");
        Assert.Contains("彈出面板s: \"單據 [WH-20240503-001] 已核准過。\"", app.Show());
        app.Do("press 彈出面板關閉");
        app.Do("press 作廢");
        Assert.Contains("彈出面板s: \"單據 [WH-20240503-001] 已核准過。\"", app.Show());
        Assert.Equal("李主管:2024/05/03", Doc(app, "WH-20240503-001", "審核人 || ':' || 審核日期"));
    }

    [Fact]
    public void EnglishNamesTheMovementBackClearsHelpPageAndExit()
    {
        using var app = Start();
        var shown = app.Show();
        Assert.Contains("web view: https://help.example/erp-app-39/ (shown)", shown);
        // The first visit records one view of this help page for the user.
        Assert.Equal(1L, app.Sql("SELECT 次數 FROM 說明顯示 WHERE 人員 = '王大明' AND 頁面 = 'APP-39-40'"));
        app.Do("press 網頁面板關閉");
        app.Do("press setting_英");
        app.Do("click 5");
        app.Do("wait 0.5");
        shown = app.Show();
        // In English the movement label and the item's name and spec come out translated.
        Assert.Contains("出庫: \"Out\"", shown);
        Assert.Contains("row 9: \"PVC Water Pipe\"  \"Diameter=1/2\\、Length=4m、Thickness=1.5mm\"", shown);
        Assert.Contains("\"Produk Out\"", shown);
        Assert.Contains("web view: https://help.example/erp-app-40/ (hidden)", shown);
        // 上一頁 returns to 畫面1 and clears the opened document and its lines.
        app.Do("press 上一頁");
        shown = app.Show();
        Assert.DoesNotContain("領料單號s:", shown);
        Assert.DoesNotContain("row 9:", shown);
        Assert.Contains("畫面1,", shown);
        app.Do("press exit_click");
        Assert.Contains("== scene 3 Main", app.Show());
    }
}
