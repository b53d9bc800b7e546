/*
 * Tests punching in at the kiosk. WithCard builds a logged-in app whose camera shows a QR code of
 * the card text, and can seed that card's row for today. Punch presses the punch button and
 * captures the screen. Slot reads one of the six time columns back. The scanner tests reuse
 * WithCard as their setup.
 */
using Xunit;

// Scenes 6/7: the punch kiosk. The camera keeps seeing the card, so 2 seconds after a punch the same card is read again.
public class dacarTests
{
    /// <summary>
    /// The same yyyy/MM/dd text both seeds rows and looks them up, so the seeded row is the one the
    /// punch finds.
    /// </summary>
    static readonly string Today = DateTime.Now.ToString("yyyy/MM/dd");

    // logged in as user1 with the camera seeing a card holding text; punches of the card's day set first
    internal static App WithCard(string text, string punches = null)
    {
        var app = new App(camera: QrCard.Png(text));
        app.LogIn("user1", "1234");
        // The punches text is spliced in verbatim as the six slot values, so it must hold six
        // comma-separated SQL literals; for example "'00:00:00', '', '', '', '', ''" seeds only
        // the first slot.
        if (punches != null) app.Sql($"INSERT INTO 打卡紀錄 (ID, 日期, 第一, 第二, 第三, 第四, 第五, 第六) VALUES ('{text}', '{Today}', {punches})");
        return app;
    }

    static string Punch(App app)
    {
        app.Do("press 人事_打卡");
        // Half a second lets the punch finish but comes well before the 2 s re-read, so Show still
        // reports the punch's own result.
        app.Do("wait 0.5");
        return app.Show();
    }

    /// <summary>
    /// Returns the single value of one slot column for the card's row today; an empty slot compares
    /// equal to "".
    /// </summary>
    static object Slot(App app, string card, string slot) => app.Sql($"SELECT {slot} FROM 打卡紀錄 WHERE ID = '{card}' AND 日期 = '{Today}'");

    [Fact]
    public void FirstPunchOfTheDayIsStoredAndTheSameCardAgainWithin40MinutesIsRefused()
    {
        using var app = WithCard("CARD001");
        var show = Punch(app);
        Assert.Contains("打卡人員_名稱: \"王大明\"", show);
        Assert.Contains("人員職稱_職稱: \"1.經理\"", show);
        var first = (string)Slot(app, "CARD001", "第一");
        Assert.Matches(@"^\d\d:\d\d:\d\d$", first);
        Assert.Contains($"上午上班_時間: \"{first}\"", show);
        Assert.Contains("test: \"打卡成功\"", show);              // the punch's own result is not overwritten at once
        // When the card is read again 2 s later, the stored punch is under 40 minutes old, so the
        // read is refused and the second slot stays empty.
        app.Do("wait 2");
        Assert.Contains("test: \"40分鐘內已打過卡\"", app.Show());
        Assert.Equal("", Slot(app, "CARD001", "第二"));
    }

    [Fact]
    public void PunchMoreThan40MinutesAfterTheLastFillsTheNextSlot()
    {
        // A first punch at 00:00:00 lies more than 40 minutes before the time of the test, so the
        // new punch goes into the second slot.
        using var app = WithCard("CARD002", "'00:00:00', '', '', '', '', ''");
        var show = Punch(app);
        Assert.Matches(@"^\d\d:\d\d:\d\d$", (string)Slot(app, "CARD002", "第二"));
        Assert.Equal("", Slot(app, "CARD002", "第三"));
        Assert.Contains("打卡人員_名稱: \"李主管\"", show);
        Assert.Contains("上午上班_時間: \"00:00:00\"", show);
    }

    [Fact]
    public void SeventhPunchOrASlotGapIsRefusedAndTheClockOutBoxFollowsTheFirstSlot()
    {
        // All six slots are full, so the punch is refused and nothing is overwritten. The
        // clock-out box still appears because the first slot is set.
        using var app = WithCard("CARD001", "'08:00:00', '09:00:00', '10:00:00', '11:00:00', '12:00:00', '13:00:00'");
        var show = Punch(app);
        Assert.Contains("test: \"今日打卡次數已滿\"", show);
        Assert.Contains("上午上班_時間: \"08:00:00\"", show);
        Assert.Contains("下午下班_時間:", show);
        Assert.Equal("13:00:00", Slot(app, "CARD001", "第六"));

        // Second slot set but first slot empty: this gap is refused like a full day, and the first
        // slot is not filled.
        using var gap = WithCard("CARD002", "'', '09:00:00', '', '', '', ''");
        show = Punch(gap);
        Assert.Contains("test: \"今日打卡次數已滿\"", show);
        Assert.DoesNotContain("下午下班_時間:", show);   // no first punch: no clock-out time
        Assert.Equal("", Slot(gap, "CARD002", "第一"));
    }

    [Fact]
    public void UnknownCardShowsItsMessageInTheChosenLanguageAndWritesNothing()
    {
        using var app = WithCard("NOBODY");
        var show = Punch(app);
        Assert.Contains("test: \"卡片未登記\"", show);
        Assert.DoesNotContain("打卡人員_名稱", show);
        app.Do("press setting_英");
        // A wait of 2.5 s covers the 2 s re-read, so the message checked is the one produced after
        // the language change.
        app.Do("wait 2.5");
        show = app.Show();
        Assert.Contains("標題: \"Attendance Clock-in\"", show);
        Assert.Contains("test: \"Card not registered\"", show);
        // The expected value is 0L because the boxed count must be a long to compare equal.
        Assert.Equal(0L, app.Sql("SELECT COUNT(*) FROM 打卡紀錄 WHERE ID = 'NOBODY'"));
    }

    [Fact]
    public void CameraSpeedTurningAndLeaving()
    {
        using var app = WithCard("CARD001");
        Punch(app);
        app.Do("press fps面板開啟");
        app.Do("press open24");
        // Only the first line starting with "shown:" lists the visible panels; after open24 is
        // pressed, the fps panel must be absent from it.
        Assert.DoesNotContain("fps面板", app.Show().Split('\n').First(l => l.StartsWith("shown:")));
        // Each rotation swaps between the portrait scene 7 and the landscape scene 6 versions of
        // the kiosk.
        app.Do("rotate");
        Assert.Contains("== scene 7 dacar (1000x1600 Portrait)", app.Show());
        app.Do("rotate");
        Assert.Contains("== scene 6 dacar (1600x1000 LandscapeLeft)", app.Show());
        app.Do("press exit_click");
        Assert.Contains("== scene 3 Main", app.Show());
    }
}
