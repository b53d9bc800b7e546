// Logging in (scenes 0-3, qr): password, QR card, saved account, demo account, maintenance, version, server switch.
using UnityPlayer;
using Xunit;

/// <summary>
/// Each test builds its own App in a using block, so it is disposed at the end of the test. Results
/// are read from the text that Do, Show and LogIn return, from Main.Global (which a login fills)
/// and from the data folder.
/// </summary>
public class LoginTests
{
    [Fact]
    public void RightPasswordOpensTheMenuWithThePermissionsAndSavesTheAccount()
    {
        using var app = new App();
        // LogIn returns the screen text after the attempt. A right pair moves to scene 3 and fills
        // Main.Global with the account's name, level and department number.
        var shown = app.LogIn("user1", "1234");
        Assert.Contains("== scene 3 Main", shown);
        Assert.Equal("王大明", Main.Global.人員);
        Assert.Equal("01", Main.Global.級別);
        Assert.Equal(1, Main.Global.部門編號);
        Assert.Contains("採購_cb", shown);          // a category the flags allow is shown
        // The account is written to PlayerPrefs.txt in the app's data folder. That saved entry is
        // what lets a later start skip the login screen, as the saved-account test checks.
        Assert.Contains("user1", File.ReadAllText(Path.Combine(app.Data, "PlayerPrefs.txt")));
    }

    [Fact]
    public void WrongPasswordSaysSoAndStays()
    {
        using var app = new App();
        var shown = app.LogIn("user1", "9999");
        Assert.Contains("== scene 1 login", shown);
        Assert.Contains("錯誤: \"密碼錯誤\"", shown);
        // the answer to that check, asked with the account alone, is not the stored password
        var server = Environment.GetEnvironmentVariable("ERP_SERVER");
        // The server's tab.php is called directly with comm 登入1 and the account alone, and must
        // answer with the same error text. ERP_SERVER must hold the server's base address, because
        // it is joined in front of the path.
        Assert.Equal("密碼錯誤", new HttpClient().GetStringAsync(server + "/tab.php?comm=登入1&帳號=user1&se=tw").Result);
    }

    [Fact]
    public void UnknownAccountSaysSo()
    {
        using var app = new App();
        Assert.Contains("錯誤: \"帳號錯誤\"", app.LogIn("nobody", "1234"));
    }

    [Fact]
    public void QrCardLogsIn()
    {
        // The camera option feeds a PNG of a QR card for the given code. Pressing qr_click starts
        // the scan, and the wait gives the scan and the scene change time to finish.
        using var app = new App(camera: QrCard.Png("CARD001"));
        app.Do("press qr_click");
        var shown = app.Do("wait 2.2") + app.Show();
        Assert.Contains("== scene 3 Main", shown);
        Assert.Equal("王大明", Main.Global.人員);
        // A card login must not save user1. The check passes when the prefs file is missing or
        // does not contain the account.
        Assert.False(File.Exists(Path.Combine(app.Data, "PlayerPrefs.txt")) && File.ReadAllText(Path.Combine(app.Data, "PlayerPrefs.txt")).Contains("user1"));
    }

    [Fact]
    public void QrScreenStartedByNameLogsTheCardIn()
    {
        // The player starts on the "qr" scene by name, with no press, and must still finish the
        // card login and load the menu.
        using var app = new App("qr", camera: QrCard.Png("CARD001"));
        var show = app.Do("wait 2.5") + app.Show();
        Assert.Contains("== scene 3 Main", show);
        Assert.Equal("王大明", Main.Global.人員);
        // the language as login leaves it: the menu loads in 繁體中文 with its captions
        Assert.DoesNotContain("Exception", show);
        Assert.Contains("採購: \"採購\"", show);
        Assert.Contains("代辦1: \"供應商銀行資料修改 - 未審核: 2\"", show);
        Assert.Matches("shown: .* 主畫面,", show);
        Assert.DoesNotContain(" 讀取畫面,", show);
    }

    [Fact]
    public void UnknownQrCardSaysLoginFailedAndStopsTheCamera()
    {
        // The card code is unknown. After the failure the camera flag in Main.Global must be
        // cleared, and the loading panel must not be listed on the first "shown:" line.
        using var app = new App(camera: QrCard.Png("CARD999"));
        app.Do("press qr_click");
        var shown = app.Do("wait 1") + app.Show();
        Assert.Contains("登入: \"登入失敗\"", shown);
        Assert.False(Main.Global.鏡頭啟動);
        Assert.DoesNotContain("讀取面板", shown.Split('\n').First(l => l.StartsWith("shown:")));
    }

    [Fact]
    public void SavedAccountGoesStraightToTheMenuNextTimeAndDeleteAccountForgetsIt()
    {
        using var app = new App();
        app.LogIn("user1", "1234");
        // Player.Start("0") restarts at scene 0 inside the same App. With the account saved, the
        // wait lets it go straight to scene 3 and set 快速登入.
        Assert.Contains("== scene 3 Main", Player.Start("0") + app.Do("wait 2.2") + app.Show());   // next start
        Assert.True(Main.Global.快速登入);

        var login = app.Do("press click") + app.Show();                     // Main's log out: fields filled, 快進 shown
        Assert.Contains("帳號: input \"user1\"", login);
        Assert.Contains("快進", login);
        // DeleteAccount reports its result in the 錯誤 text. After it, the next restart must stop at
        // scene 1 again.
        Assert.Contains("錯誤: \"刪除帳號密碼存取\"", app.Do("press DeleteAccount") + app.Show());
        Assert.Contains("== scene 1 login", Player.Start("0") + app.Do("wait 1") + app.Show());
    }

    [Fact]
    public void MaintenanceBlocksLogin()
    {
        using var app = new App();
        // Maintenance is set in the database before the restart, so the start-up check reads it.
        // The version comparison stays null and login shows the version-mismatch text.
        app.Sql("UPDATE 系統設定 SET 維護 = 1");
        Player.Start("0");
        Assert.Null(Main.Global.版本號比對);
        Assert.Contains("登入: \"版本不符合 無法登入\"", app.LogIn("user1", "1234"));
    }

    [Fact]
    public void AnotherVersionDownloadsTheAppAndBlocksLogin()
    {
        using var app = new App();
        // A database version that differs from the app's is shown at start-up, client-app.apk is
        // downloaded into the data folder, and login is refused.
        app.Sql("UPDATE 系統設定 SET 版本號 = '2.0.0'");
        var shown = Player.Start("0") + app.Do("wait 1.5") + app.Show();
        Assert.Contains("資料庫號: \"2.0.0\"", shown);
        Assert.True(File.Exists(Path.Combine(app.Data, "client-app.apk")));
        Assert.Contains("登入: \"版本不符合 無法登入\"", app.LogIn("user1", "1234"));
    }

    [Fact]
    public void DemoAccountOpensTheMenuWithTheChosenModules()
    {
        using var app = new App();
        // Six presses of OnButtonPress open the code panel, which the 驗證 caption confirms.
        for (int i = 0; i < 6; i++) app.Do("press OnButtonPress");
        Assert.Contains("驗證", app.Show());
        app.Do("type 驗證碼 YOUR_UNLOCK_CODE");
        app.Do("press 輸入驗證碼");
        // Once the code is accepted, the demo switch is turned on and only 採購 is picked. The demo
        // login must then set show2 and leave show1 false.
        app.Do("pick 展示帳號 on");
        app.Do("press 展示帳號開關");
        app.Do("pick 採購 on");
        app.Do("press exit_click");
        var shown = app.Do("press 展示帳號登入") + app.Show();
        Assert.Contains("== scene 3 Main", shown);
        Assert.Equal("陳示範", Main.Global.人員);
        Assert.True(Main.Global.show2);
        Assert.False(Main.Global.show1);
    }

    [Fact]
    public void WrongDemoCodeClosesThePanel()
    {
        using var app = new App();
        for (int i = 0; i < 6; i++) app.Do("press OnButtonPress");
        // After a wrong code, the typing panel must no longer be on the first "shown:" line.
        app.Do("type 驗證碼 1234");
        var shown = app.Do("press 輸入驗證碼") + app.Show();
        Assert.DoesNotContain("打字", shown.Split('\n').First(l => l.StartsWith("shown:")));
    }

    [Fact]
    public void ServerSwitchGoesToTheOtherServersTabPhpAndLoginStillWorks()
    {
        using var app = new App();
        Assert.Equal("id", Main.Global.預設伺服器路徑);      // the first probed address (LAN) answered
        // The switch moves the default server from id to tw and the Apache path to that server's
        // tab.php. The same account must still log in there.
        app.Do("press switch_click");
        Assert.Equal("tw", Main.Global.預設伺服器路徑);
        Assert.EndsWith("event-star/tab.php?", Main.Global.阿帕契路徑);
        Assert.Contains("== scene 3 Main", app.LogIn("user1", "1234"));
    }

    [Fact]
    public void LanguageChoiceRelabelsAndIsKeptForTheNextStart()
    {
        using var app = new App();
        // Picking English and pressing the switch relabels the captions. The choice must still
        // hold after a restart through Player.Start.
        app.Do("pick 系統語言_cb English");
        var shown = app.Do("press 切換系統語言") + app.Show();
        Assert.Equal("English", Main.Global.系統語言);
        Assert.Contains("系統語言_tb: \"System Language\"", shown);
        Player.Start("0");
        Assert.Equal("English", Main.Global.系統語言);
    }
}
