// Scene 31 倉儲領料出庫: approved documents not yet carried out, one opened with its lines and the truck and driver
// stored at approval, line remarks edited, then carried out.
using Xunit;

public class 倉儲領料出庫Tests
{
    // logged in, the screen opened from the menu: rows 1-2 drivers, 3-4 plates, 5-6 the approved documents 0503 and
    // 0508; WH-20240503-001 opened (its line is row 7)
    static App Opened()
    {
        var app = App.LoggedIn();
        app.Do("press 倉儲領料出庫");
        // Row 5 is the approved 0503 document. After the wait, its single line is listed as row 7.
        app.Do("click 5");
        app.Do("wait 0.5");
        return app;
    }

    [Fact]
    public void ApprovedDocumentsOpenWithTheirLinesTruckAndDriver()
    {
        using var app = Opened();
        var shown = app.Show();
        Assert.Contains("row 5: \"WH-20240503-001\"  \"變電所配電工程\"  \"中壢總倉\"", shown);
        Assert.Contains("row 6: \"WH-20240508-001\"", shown);
        Assert.DoesNotContain("WH-20240510-001", shown);     // not approved yet
        // Line columns are item, spec, two quantities, unit, project, warehouse, applicant and
        // movement type.
        Assert.Contains("row 7: \"PVC電管\"  \"管徑=1/2\\、長度=4m、厚度=1.2mm\"  \"0\"  \"10\"  \"支\"  \"變電所配電工程\"  \"中壢總倉\"  \"王大明\"  \"領料出庫\"", shown);
        Assert.Contains("領料單號s: \"WH-20240503-001\"", shown);
        // Truck and driver are the ones stored when the document was approved in scene 30.
        Assert.Contains("車牌號碼s: \"ABC-1234\"", shown);
        Assert.Contains("司機s: \"張國強\"", shown);
    }

    [Fact]
    public void CarryingOutStoresWhoWhenTruckDriverAndTheEditedRemark()
    {
        using var app = Opened();
        // Clicking a line opens its remark for editing. Closing the pop-up keeps the typed text
        // for the line.
        app.Do("click 7");
        Assert.Contains("彈出面板ss: input \"工地自取\"", app.Show());
        app.Do("type 彈出面板ss 改由貨車送達");
        app.Do("press 彈出面板關閉");
        // Driver row 2 replaces the stored driver, while the stored plate is kept.
        app.Do("press 司機選擇面板開起");
        app.Do("click 2");
        // 審核 carries the document out and reports it. After the pop-up is closed and the list
        // reloads, the document is gone and 0508 moves up to row 5.
        app.Do("press 審核");
        Assert.Contains("彈出面板s: \"單據 [WH-20240503-001] 出庫完成。\"", app.Show());
        app.Do("press 彈出面板關閉");
        app.Do("wait 0.5");
        var shown = app.Show();
        Assert.Contains("row 5: \"WH-20240508-001\"", shown);
        Assert.DoesNotContain("WH-20240503-001", shown);
        // Carrier, today's date and the edited remark go on each line. Plate and driver go on the
        // document's 倉儲明細執行單號 row.
        Assert.Equal($"王大明|{DateTime.Today:yyyy/MM/dd}|改由貨車送達",
            $"{app.Sql("SELECT 出庫人 || '|' || 出庫日期 || '|' || 備註 FROM 倉儲明細表 WHERE 執行單號 = 'WH-20240503-001'")}");
        Assert.Equal("ABC-1234|林文雄", $"{app.Sql("SELECT 車牌號碼 || '|' || 司機 FROM 倉儲明細執行單號 WHERE 執行單號 = 'WH-20240503-001'")}");
    }

    [Fact]
    public void BackClearsEnglishHelpPageAndExit()
    {
        using var app = Opened();
        // The first opening shows the help page and records one view of it.
        Assert.Contains("web view: https://help.example/2023/07/26/app-41/ (shown)", app.Show());
        Assert.Equal(1L, app.Sql("SELECT 次數 FROM 說明顯示 WHERE 人員 = '王大明' AND 頁面 = 'APP-41-42'"));
        // 上一頁 clears the opened document number and its lines.
        app.Do("press 上一頁");
        var shown = app.Show();
        Assert.DoesNotContain("領料單號s:", shown);
        Assert.DoesNotContain("row 7:", shown);
        app.Do("press 網頁面板關閉");
        // After switching to English, the reopened document shows English labels and item names.
        // Its movement reads "Produk Out" exactly as the screen prints it.
        app.Do("press setting_英");
        app.Do("click 5");
        app.Do("wait 0.5");
        shown = app.Show();
        Assert.Contains("車牌號碼: \"Plate No.\"", shown);
        Assert.Contains("row 7: \"PVC Conduit\"", shown);
        Assert.Contains("\"Produk Out\"", shown);
        Assert.Contains("web view: https://help.example/2023/07/26/app-42/ (hidden)", shown);
        app.Do("press exit_click");
        Assert.Contains("== scene 3 Main", app.Show());
    }
}
