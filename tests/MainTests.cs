// Main menu (scene 3): category panels and screen buttons, to-do tray, permission gating, server switch, picture
// download, screenshot, news page, update check.
using UnityEngine.SceneManagement;
using UnityPlayer;
using Xunit;

public class MainTests
{
    // back on the menu, as every screen's exit button does it (the logged-in globals stay)
    static string Menu(App app) { SceneManager.LoadScene(3); return app.Do("wait 0"); }

    /// <summary>
    /// Takes the first line starting with "shown:", drops its seven-character prefix and splits the
    /// rest on ", "; for example "shown: 選單, 主業" gives [選單, 主業].
    /// </summary>
    static string[] Shown(string show) => show.Split('\n').First(l => l.StartsWith("shown:"))[7..].Split(", ");

    [Fact]
    public void PanelsOpenAndCloseEveryScreenButtonLoadsItsSceneAndClickLogsOut()
    {
        using var app = App.LoggedIn();
        app.Do("press 選單_關閉");
        Assert.DoesNotContain("選單", Shown(app.Show()));
        var panels = "業務按鈕 採購按鈕 工程按鈕 倉儲按鈕 財務按鈕 人事按鈕 資料庫按鈕 功能按鈕".Split(' ');
        for (int i = 0; i < 8; i++)
        {
            app.Do("press click" + (i + 1));
            // Filtering to 選單 and the eight panel names ignores unrelated panels, and Equal
            // requires both the order and that no other category panel is open.
            Assert.Equal(new[] { "選單", panels[i] }, Shown(app.Show()).Where(p => p == "選單" || panels.Contains(p)));
            app.Do("press 選單_關閉");
        }
        // The string alternates button name and scene number, and Chunk(2) pairs them, so "人事_打卡
        // 6" becomes ("人事_打卡", "6"); the last pair, click and 1, is the log-out back to login.
        foreach (var (method, scene) in ("業務_合約報價單審核 5 業務_合約報價單查詢 14 業務_合約結案控制表 25 業務_合約驗收控制表 26 " +
            "工程_合約結案控制表 27 工程_合約驗收控制表 28 工程_工程材料表 29 人事_打卡 6 請購單申請 11 請購單審核 12 採購單查詢 13 " +
            "特支費申請 15 主管指定沖銷 16 採購一級核准 17 採購二級核准 18 收款狀態報表 19 合約進度查詢 20 合約請款控制表 21 收款確認表 22 " +
            "採購單付款確認 23 採購單付款狀態報表 24 人事_考情明細 10 倉儲領料審核 30 倉儲領料出庫 31 倉儲單據狀態看板 32 盤盈盤損申請 33 " +
            "特支費審核 34 部門聯絡函申請 35 門禁 36 投訴信 37 財務最高主管審 38 供應商修改 39 人事_結構n 4 click 1")
            .Split(' ').Chunk(2).Select(p => (p[0], p[1])))
        {
            // The menu is reloaded before every press, so each button is pressed on scene 3 and
            // not on the scene the previous button opened.
            Menu(app);
            app.Do("press " + method);
            // The space after the number keeps scene 1 from matching scenes 10 to 19.
            Assert.Contains($"== scene {scene} ", app.Show());
        }
    }

    [Fact]
    public void TrayCountsItsListsAndARowOpensItsDocument()
    {
        using var app = App.LoggedIn();
        Assert.Contains("主業", Shown(app.Show()));
        int k = 0;
        foreach (var (list, scene, field) in new[] { ("供應商修改未核准", 39, "供應商編碼s"), ("報價單未核准", 5, "合約編號s"),
            ("請購單未核准", 12, "請購單號s"), ("採購單一未核准", 17, "採購單號s"), ("採購單二未核准", 18, "採購單號s"), ("支付單未核准", 38, "財務單號s") })
        {
            // The first list opens from the menu the login left, and later lists need Menu because
            // the previous row click moved to another scene.
            if (k > 0) Menu(app);
            app.Do("press 代辦紐");                               // the tray opens
            // Of the two tray panels, only 副業 may be shown once the tray is open.
            Assert.Equal(new[] { "副業" }, Shown(app.Show()).Where(p => p is "主業" or "副業"));
            var shown = app.Do("press " + list) + app.Show();
            var rows = shown.Split('\n').Where(l => l.StartsWith("row ")).ToList();
            Assert.NotEmpty(rows);
            var count = $"代辦{++k}: ";                           // the tray counts the rows its list shows
            // k follows the order of the lists, so the n-th list's count is on the 代辦n line;
            // TrimEnd drops the closing quote so the line ends in ": " and the number, e.g. ": 2"
            // for two rows.
            Assert.EndsWith(": " + rows.Count, shown.Split('\n').First(l => l.StartsWith(count)).TrimEnd('"'));
            var doc = rows[^1].Split('"')[1];                     // the last row's document (38 matches all three columns)
            // Rows are numbered from 1, so clicking rows.Count opens the last row.
            app.Do("click " + rows.Count);
            Assert.Contains($"== scene {scene} ", shown = app.Show());
            // The document read from the row must appear in the named field of the scene that
            // opened.
            Assert.Contains($"{field}: \"{doc}\"", shown);
        }
    }

    [Fact]
    public void PermissionFlagZeroHidesItsButtonAndARankAboveTwoTheSupplierReview()
    {
        using var app = new App();
        // Both updates run before LogIn, so the login reads the cleared P6 and P34 flags and rank
        // 03.
        app.Sql("UPDATE 權限 SET P6 = 0, P34 = 0 WHERE 人員 = '王大明'");
        app.Sql("UPDATE 人員 SET 級別 = '03' WHERE 姓名 = '王大明'");
        app.LogIn("user1", "1234");
        var shown = Shown(app.Show());
        Assert.DoesNotContain("採購_cb", shown);
        Assert.DoesNotContain("請購單核准_cb", shown);
        Assert.DoesNotContain("供應商管理銀行修改審核_cb", shown);
        // These buttons have flags that were not cleared; they stay visible, which shows that only
        // the zeroed ones are hidden.
        Assert.Contains("請購單申請_cb", shown);
        Assert.Contains("財務_cb", shown);
    }

    [Fact]
    public void APasswordWithAPlusSignLoadsTheMenu()
    {
        using var app = new App();
        app.Sql("UPDATE 人員 SET 密碼 = 'p+1' WHERE 帳號 = 'user1'");
        app.LogIn("user1", "p+1");
        var shown = Shown(app.Show());
        // The plus sign in the password is the case under test: the menu must finish loading, so
        // the main panel is shown and the loading panel is not.
        Assert.Contains("主畫面", shown);
        Assert.DoesNotContain("讀取畫面", shown);
    }

    [Fact]
    public void SixQuickTapsOpenTheServerSwitchWhichChangesAddressIconAndAsksTheTrayAgain()
    {
        using var app = App.LoggedIn();
        app.Do("press 選單_關閉");
        // Five presses must not open the switch; the sixth one does.
        for (int i = 0; i < 5; i++) app.Do("press OnButtonPress");
        Assert.DoesNotContain("選擇阿帕契", Shown(app.Show()));
        app.Do("press OnButtonPress");
        Assert.Contains("選擇阿帕契", Shown(app.Show()));
        // Clearing the pending payment slips just before the switch lets the 0 on 代辦6 show that
        // the switch asked the tray again.
        app.Sql("UPDATE 財務單 SET 狀態 = '核准' WHERE 狀態 = '待核'");
        app.Do("press 台灣阿帕契");
        var shown = app.Show();
        Assert.Contains("代辦6: \"財物支付單未核准: 0\"", shown);
        Assert.Equal(new[] { "伺服器圖2" }, Shown(shown).Where(p => p.StartsWith("伺服器圖") || p == "選擇阿帕契"));
        Assert.Equal(("tw", "http://203.0.113.20:8080/wp-content/themes/event-star/tab.php?"), (Main.Global.預設伺服器路徑, Main.Global.阿帕契路徑));
        app.Do("press 印尼阿帕契");
        Assert.Equal(new[] { "伺服器圖1" }, Shown(app.Show()).Where(p => p.StartsWith("伺服器圖")));
        Assert.Equal("id", Main.Global.預設伺服器路徑);
        // The address used for the id server depends on the 印尼內網 global, so the expected path is
        // built from it.
        Assert.Equal((Main.Global.印尼內網 ? "http://192.168.1.6" : "http://203.0.113.10") + "/erpweb/wp-content/themes/twentytwentyone/tab.php?", Main.Global.阿帕契路徑);
    }

    [Fact]
    public void PictureDownloadSavesEveryMaterialPictureAndCountsThem()
    {
        using var app = App.LoggedIn();
        app.Do("press click7");
        app.Do("press 圖下載");
        var shown = app.Show();
        // The expected total is every material with a non-empty picture, and the number of files
        // in the image folder must equal it.
        var n = (long)app.Sql("SELECT COUNT(*) FROM 物料 WHERE 圖片 <> ''");
        Assert.Contains($"圖片讀取: \"下載完成，總共下載{n}張圖片!!\"", shown);
        Assert.DoesNotContain("資料庫按鈕", Shown(shown));
        Assert.Equal(n, Directory.GetFiles(Path.Combine(app.Data, "image")).Length);
        // Each file is named after the material code and picture version, and its bytes must equal
        // the decoded base64 picture.
        Assert.Equal(Convert.FromBase64String((string)app.Sql("SELECT 圖片 FROM 物料 WHERE 物料代號 = 'M003'")),
            File.ReadAllBytes(Path.Combine(app.Data, "image", $"M003_{app.Sql("SELECT 圖片版本 FROM 物料 WHERE 物料代號 = 'M003'")}.jpg")));
    }

    [Fact]
    public void ScreenshotIsSavedInTheDataFolder()
    {
        using var app = App.LoggedIn();
        app.Do("press 截圖");
        // Single passes only when exactly one screenshot file exists, which the fresh data folder
        // allows.
        Assert.Single(Directory.GetFiles(app.Data, "screenshot_*.png"));
    }

    [Fact]
    public void NewsPageOpensOncePerVersionAndAfterSixQuickTaps()
    {
        using var app = App.LoggedIn();
        // The news page opens by itself at the first login of this version.
        Assert.Contains("web view: https://vendor.example/2023/05/30/erp-app/ (shown)", app.Show());
        app.Do("press 網頁面板關閉");
        Assert.Contains("(hidden)", app.Show());
        Assert.DoesNotContain("網頁面板", Shown(app.Show()));

        Player.Start("0");                                      // next start, same version: no page
        app.Do("wait 2.2");
        Assert.DoesNotContain("web view:", app.Show());
        // Six presses of the second hidden button open the page again, even though this version
        // has already been seen.
        for (int i = 0; i < 6; i++) app.Do("press OnButtonPress1");
        var shown = app.Show();
        Assert.Contains("web view: https://vendor.example/2023/05/30/erp-app", shown);
        Assert.Contains("(shown)", shown);
        Assert.Contains("網頁面板", Shown(shown));
    }

    [Fact]
    public void UpdateCheckAnsweringSystemUpdateGoesBackToLogin()
    {
        using var app = App.LoggedIn();
        // The flag is set after the login, so only a check made while on the menu can see it.
        app.Sql("UPDATE 系統設定 SET 維護 = 1");
        Menu(app);                                              // the check runs at start, then every 60 s
        Assert.Contains("== scene 1 login", app.Show());
    }
}
