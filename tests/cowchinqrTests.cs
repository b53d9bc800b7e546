/*
 * Drives the card scanner that opens from the attendance-detail screen. Scanner builds a logged-in
 * app whose camera already shows the given card, then opens the scanner and waits. A known card
 * jumps to that holder's month; an unknown card keeps the scanner open.
 */
using Xunit;

// Scenes 8/9: the card scanner opened from scene 10.
public class cowchinqrTests
{
    static App Scanner(string card)
    {
        var app = dacarTests.WithCard(card);
        app.Do("press 人事_考情明細");
        app.Do("press cameraopen");
        // Gives the scanner time to read the card before the caller captures the screen.
        app.Do("wait 0.3");
        return app;
    }

    [Fact]
    public void KnownCardOpensThatPersonsMonth()
    {
        using var app = Scanner("CARD002");
        var show = app.Show();
        Assert.Contains("== scene 10 cowchin", show);
        Assert.Contains("員工名稱_s: \"李主管\"", show);
        Assert.Contains("員工代碼_s: \"CARD002\"", show);
        // The month shown starts on the first day of the current month.
        Assert.Contains($"\"{DateTime.Now:yyyy/MM}/01\"", show);
    }

    [Fact]
    public void UnknownCardShowsItsMessageAndTheScannerStaysUntilLeft()
    {
        using var app = Scanner("NOBODY");
        var show = app.Show();
        Assert.Contains("== scene 8 cowchinqr", show);
        Assert.Contains("test: \"你使用的卡片沒有登記 無法查詢考勤明細表\"", show);
        app.Do("press setting_英");
        app.Do("wait 0.2");
        Assert.Contains("test: \"The card you used is not registered. Unable to access attendance details\"", app.Show());
        app.Do("rotate");
        Assert.Contains("== scene 8 cowchinqr (1000x1600 Portrait)", app.Show());
        app.Do("press exit_click");
        Assert.Contains("== scene 10 cowchin", app.Show());
    }
}
