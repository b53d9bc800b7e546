// Scene 33 盤營盤損申請 (menu 盤盈盤損申請): a stock-count document started from a contract or an authorisation code,
// loss and gain lines counted against the stock, the lines reviewed and deleted, or the whole document voided.
using Xunit;

/// <summary>
/// Covers the stock-count adjustment screen. A document is started from a contract or from an
/// authorisation code. Lines are then built by picking a warehouse, a category, a group, a material
/// and a spec row, pressing the add buttons, and storing with 規格表格. Open, ToSpecs and WithLine are
/// layered: each assumes the screen state and row numbers the one before it leaves. Lines flattens
/// the stored lines in 編號 order for a compact comparison, and the rest of the tests cover the stock
/// cap, listing, remark edit, deletion, voiding, headers, help and exit.
/// </summary>
public class 盤營盤損申請Tests
{
    /// <summary>
    /// The day's first document number; AContractStartsTheNextFreeNumber reserves it beforehand so
    /// that 002 is taken.
    /// </summary>
    static readonly string No = $"WH-{DateTime.Now:yyyyMMdd}-001";

    /// <summary>
    /// Each line becomes 料號:狀態:in:out, separated by spaces in 編號 order; with no lines group_concat
    /// gives null, which the interpolation turns into an empty string.
    /// </summary>
    static string Lines(App app) =>
        $"{app.Sql($"SELECT group_concat(料號 || ':' || 狀態 || ':' || 入庫數量 || ':' || 出庫數量, ' ') FROM (SELECT * FROM 倉儲明細表 WHERE 執行單號 = '{No}' ORDER BY 編號)")}";

    // logged in, the screen opened from the menu, a document started on contract HX-TPC 20230301-001
    // (rows 1-2 are the client buttons, 3-4 the contracts of 台灣電力公司)
    static App Open()
    {
        var app = App.LoggedIn();
        app.Do("press 盤盈盤損申請");
        app.Do("press 有合約button");
        app.Do("click 1");
        // Row 3 is the first contract of the client picked on row 1, and clicking it creates the
        // document.
        app.Do("click 3");
        return app;
    }

    // warehouse 中壢總倉 (the drop-down's change event is 讀取倉儲), a category, its first group (row 5) and first material
    // (row 6): 管材 gives spec rows 11 P0001 and 12 P0002 under three headers, 電線 gives 11 P0004 under four
    static void ToSpecs(App app, string category)
    {
        app.Do("pick 倉名下拉 中壢總倉");
        app.Do("press 讀取倉儲");
        app.Do("press 購物");
        app.Do("press " + category);
        app.Do("click 5");
        app.Do("click 6");
    }

    // a loss of 2 of P0001, then back to the line list (the line is row 6)
    static App WithLine()
    {
        var app = Open();
        ToSpecs(app, "管材");
        app.Do("click 11");
        // Two presses of 加1 give a loss of 2, which is stored as in 0 and out 2.
        app.Do("press 加1");
        app.Do("press 加1");
        // 規格表格 stores the line; the two 上一頁 presses step back from the specs to the line list, and
        // the wait gives the list time to reload before it is read.
        app.Do("press 規格表格");
        app.Do("press 上一頁");
        app.Do("press 上一頁");
        app.Do("wait 0.5");
        return app;
    }

    [Fact]
    public void AContractStartsTheNextFreeNumber()
    {
        using var app = App.LoggedIn();
        // Registers 001 in the number table first, so the contract start below has to take 002.
        app.Sql($"INSERT INTO 倉儲明細執行單號 (執行單號) VALUES ('{No}')");
        app.Do("press 盤盈盤損申請");
        app.Do("press 有合約button");
        app.Do("click 1");
        Assert.Contains("row 3: toggle on  \"HX-TPC 20230301-001\"  \"變電所配電工程\"", app.Show());  // it has warehouse lines
        app.Do("click 3");
        var next = $"WH-{DateTime.Now:yyyyMMdd}-002";
        var shown = app.Show();
        Assert.Contains($"彈出s: \"單號 {next} 新增成功\"", shown);
        Assert.Contains("合約號和驗證碼: \"HX-TPC 20230301-001\"", shown);
        Assert.Contains("Dates: \"20230301\"", shown);
        Assert.Equal(1L, app.Sql($"SELECT COUNT(*) FROM 倉儲明細執行單號 WHERE 執行單號 = '{next}'"));
    }

    [Fact]
    public void AnAuthorisationCodeStartsOneOnceAndAWrongCodeIsRefused()
    {
        using var app = App.LoggedIn();
        app.Do("press 盤盈盤損申請");
        app.Do("press 無合約button");
        app.Do("type 驗證碼 B9999");
        app.Do("press 驗證授權碼");
        var shown = app.Show();
        // A wrong code clears the input and stays on 畫面一, and no document number is created for
        // today.
        Assert.Contains("驗證碼: input \"\"", shown);
        Assert.Contains("畫面一", shown);
        Assert.Equal(0L, app.Sql($"SELECT COUNT(*) FROM 倉儲明細執行單號 WHERE 執行單號 LIKE 'WH-{DateTime.Now:yyyyMMdd}%'"));
        app.Do("press 無合約button");
        app.Do("type 驗證碼 W5678");
        app.Do("press 驗證授權碼");
        shown = app.Show();
        Assert.Contains($"彈出s: \"單號 {No} 新增成功\"", shown);
        Assert.Contains("合約號和驗證碼: \"W5678\"", shown);
        // The code is now flagged as used, which is why the third attempt below is refused.
        Assert.Equal(1L, app.Sql("SELECT 已使用 FROM 授權碼 WHERE 授權碼 = 'W5678'"));
        app.Do("press 無合約button");                       // a used code is refused
        app.Do("type 驗證碼 W5678");
        app.Do("press 驗證授權碼");
        Assert.Contains("畫面一", app.Show());
        Assert.Equal(1L, app.Sql($"SELECT COUNT(*) FROM 倉儲明細執行單號 WHERE 執行單號 LIKE 'WH-{DateTime.Now:yyyyMMdd}%'"));
    }

    [Fact]
    public void LossAndGainLinesAreSavedOncePerItem()
    {
        using var app = Open();
        app.Do("press 購物");
        // With no warehouse picked, 購物 is refused with a prompt instead of opening the catalogue.
        Assert.Contains("彈出s: \"請選擇倉名\"", app.Show());
        ToSpecs(app, "管材");
        app.Do("press 規格表格");
        Assert.Contains("彈出s: \"未選擇料號!!\"", app.Show());
        app.Do("click 11");
        var shown = app.Show();
        Assert.Contains("料號s: \"P0001\"", shown);
        Assert.Contains("庫存量s: \"120\"", shown);
        Assert.Contains("最大庫存量s: \"200\"", shown);
        app.Do("press 加1");
        app.Do("press 加1");
        app.Do("press 規格表格");
        Assert.Contains("彈出s: \"物料新增成功\"", app.Show());
        // Click 6 reopens the material so P0001 can be picked again; the duplicate is then
        // refused, not merged or overwritten.
        app.Do("click 6");
        app.Do("click 11");
        app.Do("press 加2");
        app.Do("press 規格表格");
        Assert.Contains("彈出s: \"資料重複，如需修改，請刪除舊資料後重新新增\"", app.Show());
        // 加2 counts toward a gain, so P0002 is stored as in 1 and out 0, while the two 加1 presses
        // on P0001 gave out 2.
        app.Do("click 12");
        app.Do("press 加2");
        app.Do("press 規格表格");
        Assert.Equal("P0001:盤損出庫:0.0:2.0 P0002:盤盈入庫:1.0:0.0", Lines(app));
        // The blank 審核人 and 出庫日期 show the line is not yet reviewed; the warehouse number and the
        // client code come from the picked warehouse and contract.
        Assert.Equal("王大明|W01|中壢總倉|HX-TPC 20230301-001|TPC||",
            $"{app.Sql($"SELECT 申請人||'|'||倉庫編號||'|'||倉庫||'|'||合約號||'|'||A方||'|'||審核人||'|'||出庫日期 FROM 倉儲明細表 WHERE 執行單號 = '{No}' AND 料號 = 'P0002'")}");
    }

    [Fact]
    public void TheLossStopsAtTheStockAlsoFromAThousandUp()
    {
        using var app = Open();
        ToSpecs(app, "電線");
        app.Do("click 11");
        Assert.Contains("可盤損數s: \"1,200\"", app.Show());
        app.Do("type 可盤損s 1199");
        app.Do("press 加1");
        // Starting from 1199, one press reaches the stock of 1200 exactly; the loss limit is shown
        // with a thousands separator while the input holds plain digits.
        Assert.Contains("可盤損s: input \"1200\"", app.Show());
        app.Do("press 加1");
        var shown = app.Show();
        // At the stock the next press is refused with a message, and the value stays at 1200.
        Assert.Contains("彈出s: \"沒有庫存無法盤損\"", shown);
        Assert.Contains("可盤損s: input \"1200\"", shown);
        app.Do("type 可盤損s 1201");                           // typed past the stock (the field's end-edit)
        app.Do("press 加11");
        // A value typed above the stock is reset to 0 by the next press, not clamped down to the
        // stock.
        Assert.Contains("可盤損s: input \"0\"", app.Show());
    }

    [Fact]
    public void LinesAreListedWithSpecLabelsAndDeleted()
    {
        using var app = WithLine();
        // Row 6 shows in 0 and out 2 for the loss of 2, then the unit, a picture and three
        // buttons, of which 1 edits and 2 deletes.
        Assert.Contains("row 6: \"PVC水管\"  \"管徑=1/2\\、長度=4m、厚度=1.5mm\"  \"0\"  \"2\"  \"支\"  picture 2x2  buttons 0,1,2", app.Show());
        app.Sql($"UPDATE 倉儲明細表 SET 備註 = '盤點短少' WHERE 執行單號 = '{No}'");
        app.Do("click 6 1");                                   // 修改: the row's remark as held
        Assert.Contains("彈出s: \"備註修改成功\"", app.Show());
        // The edit writes back the remark as the screen held it, which was empty, so the value set
        // directly by the UPDATE is overwritten with an empty string.
        Assert.Equal("", $"{app.Sql($"SELECT 備註 FROM 倉儲明細表 WHERE 執行單號 = '{No}'")}");
        app.Do("click 6 2");
        // The wait lets the deletion and the reload finish before the list is read.
        app.Do("wait 0.5");
        var shown = app.Show();
        Assert.Contains("彈出s: \"刪除成功\"", shown);
        Assert.DoesNotContain("row 6:", shown);
        Assert.Equal("", Lines(app));
    }

    [Fact]
    public void VoidingDeletesTheDocumentAndItsLines()
    {
        using var app = WithLine();
        app.Do("press 作廢");
        Assert.Contains("彈出1s: \"確定要刪除該筆資料?\"", app.Show());
        // 作廢N keeps everything, so the line is still there.
        app.Do("press 作廢N");
        Assert.Equal(1L, app.Sql($"SELECT COUNT(*) FROM 倉儲明細表 WHERE 執行單號 = '{No}'"));
        app.Do("press 作廢");
        app.Do("press 作廢Y");
        var shown = app.Show();
        Assert.Contains("彈出s: \"刪除成功\"", shown);
        Assert.Contains("畫面一", shown);
        // The number field disappears as well, so the whole form is reset and not only the list.
        Assert.DoesNotContain("請購單號s:", shown);
        Assert.Equal(0L, app.Sql($"SELECT COUNT(*) FROM 倉儲明細表 WHERE 執行單號 = '{No}'"));
        Assert.Equal(0L, app.Sql($"SELECT COUNT(*) FROM 倉儲明細執行單號 WHERE 執行單號 = '{No}'"));
    }

    [Fact]
    public void InAndOutHeadersHelpPageLanguageAndExit()
    {
        using var app = App.LoggedIn();
        app.Do("press 盤盈盤損申請");
        var shown = app.Show();
        Assert.Contains("入庫: \"入庫\"", shown);
        Assert.Contains("出庫: \"出庫\"", shown);
        Assert.Contains("web view: https://help.example/guide/app-45/ (shown)", shown);
        // Showing the help page counts one view for this user and page in 說明顯示.
        Assert.Equal(1L, app.Sql("SELECT 次數 FROM 說明顯示 WHERE 人員 = '王大明' AND 頁面 = 'APP-45-46'"));
        app.Do("press 網頁面板關閉");
        app.Do("press setting_英");
        shown = app.Show();
        Assert.Contains("入庫: \"In\"", shown);
        Assert.Contains("出庫: \"Out\"", shown);
        // In English the other help page is loaded but stays hidden, because the panel was closed
        // before the switch.
        Assert.Contains("web view: https://help.example/guide/app-46/ (hidden)", shown);
        app.Do("press exit_click");
        Assert.Contains("== scene 3 Main", app.Show());
    }
}
