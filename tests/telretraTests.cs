// Scene 11 telretra: a requisition started from a contract or an authorisation code, materials added by group,
// material and spec, lines reviewed and edited, then submitted or abandoned.
using Xunit;

public class telretraTests
{
    /// <summary>
    /// The first requisition number of today, CR-yyyyMMdd-001, is what a new requisition gets when
    /// none exists for today yet.
    /// </summary>
    static readonly string No = $"CR-{DateTime.Now:yyyyMMdd}-001";

    /// <summary>
    /// Selects the given expression, usually columns joined with '|', from the header row of
    /// requisition No, as text.
    /// </summary>
    static string Header(App app, string cols) => $"{app.Sql($"SELECT {cols} FROM 請購單 WHERE 請購單號 = '{No}'")}";
    /// <summary>
    /// Joins each line as item:part:quantity:remark in item order, separated by spaces. For
    /// example, two lines give "01:P0001:2: 02:P0002:1:", where the trailing colon is an empty
    /// remark.
    /// </summary>
    static string Lines(App app) =>
        $"{app.Sql($"SELECT group_concat(項次 || ':' || 料號 || ':' || 數量 || ':' || 備註, ' ') FROM (SELECT * FROM 請購單明細 WHERE 請購單號 = '{No}' ORDER BY 項次)")}";

    // logged in, the screen opened from the menu, a requisition started on contract HX-TPC 20230301-001
    // (rows 1-2 are the client buttons, 3-4 the contracts of 台灣電力公司)
    static App Open()
    {
        var app = App.LoggedIn();
        app.Do("press 請購單申請");
        app.Do("press 有合約button");
        app.Do("click 1");
        // Picking the contract row is the step that creates requisition No, so every test built on
        // Open starts with that header row.
        app.Do("click 3");
        return app;
    }

    // warehouse 中壢總倉 (the drop-down's change event is 讀取倉儲), category 管材, group PVC管 (row 5), material
    // PVC水管 (row 6): its spec rows are 11 and 12 under the three column headers (rows 8-10)
    static void ToSpecs(App app)
    {
        app.Do("pick 倉名下拉 中壢總倉");
        // Picking the warehouse does not load it by itself; the change-event button must be
        // pressed, or shopping is refused.
        app.Do("press 讀取倉儲");
        app.Do("press 購物");
        app.Do("press 管材");
        app.Do("click 5");
        app.Do("click 6");
    }

    // one line: 2 of spec P0001, then back to the line list on 畫面四 (line 01 is row 6)
    static App WithLine()
    {
        var app = Open();
        ToSpecs(app);
        app.Do("click 11");
        // Clicking spec row 11 twice raises its quantity to 2 before the spec table button adds it
        // as a line.
        app.Do("click 11");
        app.Do("press 規格表格");
        app.Do("press 上一頁");
        // Two back presses lead from the spec table to the line list.
        app.Do("press 上一頁");
        return app;
    }

    [Fact]
    public void AContractStartsTheNextFreeNumberWithItsParts()
    {
        using var app = App.LoggedIn();
        // Taking -001 for today forces the contract to create the next free number, -002.
        app.Sql($"INSERT INTO 請購單 (請購單號, 申請人, 申請日期) VALUES ('{No}', '陳志明', 'x')");
        app.Do("press 請購單申請");
        app.Do("press 有合約button");
        app.Do("click 1");
        Assert.Contains("row 3: \"HX-TPC 20230301-001\"  \"變電所配電工程\"", app.Show());
        app.Do("click 3");
        var next = $"CR-{DateTime.Now:yyyyMMdd}-002";
        var shown = app.Show();
        Assert.Contains($"彈出s: \"請購單 {next} 新增成功\"", shown);
        Assert.Contains("聲請人s: \"王大明\"", shown);
        // The applicant is the logged-in user, not the name on -001. The contract number is split
        // on its space and dashes into HX, TPC, 20230301 and 001. The need date is seven days
        // after today, and the reviewer and warehouse stay empty.
        Assert.Equal($"王大明|HX-TPC 20230301-001|HX|TPC|20230301|001|{DateTime.Today.AddDays(7):yyyy/MM/dd}||",
            $"{app.Sql($"SELECT 申請人||'|'||合約號||'|'||B方||'|'||A方||'|'||Dates||'|'||Nos||'|'||需求日期||'|'||審核人||'|'||倉庫 FROM 請購單 WHERE 請購單號 = '{next}'")}");
    }

    [Fact]
    public void AnAuthorisationCodeStartsOneAndAWrongCodeIsRefused()
    {
        using var app = App.LoggedIn();
        app.Do("press 請購單申請");
        app.Do("press 無合約button");
        app.Do("type 驗證碼 B9999");
        app.Do("press 驗證授權碼");
        var shown = app.Show();
        // A wrong code clears the input and leaves the first screen showing, and no requisition is
        // created.
        Assert.Contains("驗證碼: input \"\"", shown);
        Assert.Contains("畫面一", shown);
        Assert.Equal(0L, app.Sql($"SELECT COUNT(*) FROM 請購單 WHERE 請購單號 = '{No}'"));
        app.Do("press 無合約button");
        app.Do("type 驗證碼 A1234");
        app.Do("press 驗證授權碼");
        Assert.Contains($"請購單 {No} 新增成功", app.Show());
        // Without a contract, the authorisation code is stored as the contract number and both
        // party fields stay empty.
        Assert.Equal("A1234||", Header(app, "合約號||'|'||B方||'|'||A方"));
    }

    [Fact]
    public void MaterialsAreAddedOnceEachWithTheNextItemNumber()
    {
        using var app = Open();
        // Shopping before a warehouse is loaded only brings up a message asking for one.
        app.Do("press 購物");
        Assert.Contains("彈出s: \"請選擇倉名\"", app.Show());
        ToSpecs(app);
        var shown = app.Show();
        Assert.Contains("row 8: \"管徑\"", shown);
        // Each spec row shows its index, its spec values and a quantity input that starts at 0.
        Assert.Contains("row 11: \"1\"  \"1/2\"\"  \"4m\"  \"1.5mm\"  input \"0\"", shown);
        app.Do("click 11");
        app.Do("click 11");
        app.Do("press 規格表格");
        Assert.Contains("彈出s: \"物料新增成功\"", app.Show());
        // Adding a material also saves its image under the app's data folder.
        Assert.True(File.Exists(Path.Combine(app.Data, "image", "M001_1.jpg")));
        app.Do("click 6");                                  // the same material again: P0001 is skipped, P0002 added
        app.Do("type 11:0 5");
        app.Do("click 12");
        app.Do("press 規格表格");
        Assert.Contains("彈出s: \"物料新增成功\"", app.Show());
        Assert.Equal("01:P0001:2: 02:P0002:1:", Lines(app));
        // The second line takes the next item number, 02, and records the warehouse chosen for the
        // requisition.
        Assert.Equal("中壢總倉", $"{app.Sql($"SELECT 倉庫 FROM 請購單明細 WHERE 請購單號 = '{No}' AND 項次 = '02'")}");
    }

    [Fact]
    public void SavingAQuantityKeepsTheLineRemarkAndDeletingRenumbers()
    {
        using var app = WithLine();
        app.Sql($"UPDATE 請購單明細 SET 備註 = '急用' WHERE 請購單號 = '{No}'");
        // The remark and the second line are written straight into the tables; pressing shopping
        // then back reloads the list, so both appear.
        app.Sql($"INSERT INTO 請購單明細 (請購單號, 項次, 品名, 數量, 物料代號, 料號) VALUES ('{No}', '02', 'PVC水管', 4, 'M001', 'P0002')");
        app.Do("press 購物");
        app.Do("press 上一頁");
        Assert.Contains("row 6: \"01\"  \"PVC水管\"  \"1/2\"、4m、1.5mm\"  \"2\"  \"支\"  \"急用\"", app.Show());
        app.Do("click 6 0");                                // +
        // Column 0 adds one and column 2 saves, so the quantity becomes 2+1=3 and the remark
        // written earlier is kept.
        app.Do("click 6 2");                                // 更新
        Assert.Contains("彈出s: \"數量/備註修改成功\"", app.Show());
        Assert.Equal("01:P0001:3:急用 02:P0002:4:", Lines(app));
        app.Do("click 6 3");                                // 刪除 01: 02 becomes 01
        var shown = app.Show();
        Assert.Contains("彈出s: \"項次01刪除成功\"", shown);
        Assert.Contains("row 6: \"01\"  \"PVC水管\"  \"3/4\"、4m、2.0mm\"  \"4\"", shown);
        Assert.Equal("01:P0002:4:", Lines(app));
    }

    [Fact]
    public void SubmitStoresWarehouseDateAndRemarkAndNotifies()
    {
        using var app = Open();
        app.Do("press 申請完成按鈕");
        // Submitting with no lines is refused, and the popup must be closed before shopping.
        Assert.Contains("彈出s: \"清單無任何物料\"", app.Show());
        app.Do("press 關閉彈出視窗");
        ToSpecs(app);
        app.Do("click 12");
        app.Do("press 規格表格");
        app.Do("press 上一頁");
        app.Do("press 上一頁");
        app.Do("type 備註s 請週五前送達");
        // The remark has its own save button, separate from submitting.
        app.Do("press 備註修改");
        Assert.Contains("彈出s: \"備註修改成功\"", app.Show());
        app.Do("press 申請完成按鈕");
        Assert.Contains("彈出s: \"確認數量修改/加入備註後是否儲存\"", app.Show());
        // Submit asks for confirmation first; the Y button saves and returns to the main scene
        // within the 1 s wait.
        app.Do("press 申請完成按鈕Y");
        app.Do("wait 1");
        Assert.Contains("== scene 3 Main", app.Show());
        // The header receives the line's warehouse, a need date seven days ahead and the remark,
        // while the reviewer stays empty.
        Assert.Equal($"中壢總倉|{DateTime.Today.AddDays(7):yyyy/MM/dd}|請週五前送達|", Header(app, "倉庫||'|'||需求日期||'|'||備註||'|'||審核人"));
        Assert.Equal("01:P0002:1:", Lines(app));
        // Completing the requisition logs a notification naming the applicant in the send-log
        // table.
        Assert.NotEqual(0L, app.Sql("SELECT COUNT(*) FROM LINE發送紀錄 WHERE 內容 LIKE '%王大明%'"));
    }

    [Fact]
    public void AbandoningDeletesTheRequisitionAndItsLines()
    {
        using (var app = Open())
        {
            app.Do("press 上一頁");                          // no line list read: deleted at once
            app.Do("wait 0.5");
            Assert.Contains($"彈出s: \"請購單 {No} 刪除成功\"", app.Show());
            Assert.Equal(0L, app.Sql($"SELECT COUNT(*) FROM 請購單 WHERE 請購單號 = '{No}'"));
        }
        using (var app = WithLine())
        {
            app.Do("press 上一頁");
            Assert.Contains("彈出s: \"有讀取到清單是否要完成申請\"", app.Show());
            // Once the line list has been read, going back asks whether to complete the
            // requisition; N1 declines and deletes both the lines and the header.
            app.Do("press 申請完成按鈕N1");
            app.Do("wait 0.5");
            Assert.Equal(0L, app.Sql($"SELECT COUNT(*) FROM 請購單明細 WHERE 請購單號 = '{No}'"));
            Assert.Equal(0L, app.Sql($"SELECT COUNT(*) FROM 請購單 WHERE 請購單號 = '{No}'"));
        }
        using (var app = WithLine())
        {
            // Leaving through exit also deletes the unfinished requisition's lines on the way to
            // the main scene.
            app.Do("press exit_click");
            app.Do("wait 0.5");
            Assert.Contains("== scene 3 Main", app.Show());
            Assert.Equal(0L, app.Sql($"SELECT COUNT(*) FROM 請購單明細 WHERE 請購單號 = '{No}'"));
        }
    }

    [Fact]
    public void UpdateNoticeDeletesTheRequisitionAndItsLinesBeforeLeaving()
    {
        using var app = WithLine();
        // Setting the maintenance flag makes the next update check send the app back to login, and
        // the requisition is cleared before it leaves.
        app.Sql("UPDATE 系統設定 SET 維護 = 1");
        app.Do("wait 61");                                  // the update check runs each minute
        Assert.Contains("== scene 1 login", app.Show());
        Assert.Equal(0L, app.Sql($"SELECT COUNT(*) FROM 請購單明細 WHERE 請購單號 = '{No}'"));
    }

    [Fact]
    public void LanguageRelabelsAndNamesMaterialsInIt()
    {
        using var app = Open();
        // The language is switched before the materials are listed, so the group, material and
        // spec headers all load in English.
        app.Do("press setting_英");
        app.Do("pick 倉名下拉 中壢總倉");
        app.Do("press 讀取倉儲");
        app.Do("press 購物");
        app.Do("press 管材");
        app.Do("click 5");
        app.Do("click 6");
        var shown = app.Show();
        Assert.Contains("web view: https://help.example/guide/app-10/", shown);
        Assert.Contains("品名: \"Item Name\"", shown);
        Assert.Contains("row 5: \"PVC Pipe\"", shown);
        Assert.Contains("row 6: \"1\"  \"PVC Water Pipe\"", shown);
        Assert.Contains("row 8: \"Diameter\"", shown);
    }
}
