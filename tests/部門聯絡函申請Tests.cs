/*
 * Drives the liaison letter screen. Pressing 新增, or one of the request types, reserves a numbered
 * letter row at once; the form is then filled and saved through Save, and the writer answers
 * whether to approve it directly. The vehicle, leave and going-out forms fill the letter's subject
 * and body, and they add rows to 車輛外出明細, 請假資料 or 人員外出明細, which are checked after saving. Leaving a
 * letter with no content deletes the reserved row, while leaving one that has content asks first
 * whether to save it. Letter reads one SQL expression from the letter numbered No, and Type fills
 * the three date inputs that share a prefix.
 */
using Xunit;

// Scene 35: liaison letters with vehicle, leave and going-out requests.
public class 部門聯絡函申請Tests
{
    static readonly string No = $"LI-{DateTime.Now:yyyyMMdd}-001";   // the day's first letter (the seed's are older)
    /// <summary>
    /// Taken from the local date when the class is first used; the leave dates are built from it,
    /// so the range starts after today.
    /// </summary>
    static readonly DateTime Tomorrow = DateTime.Today.AddDays(1);

    static App Open()
    {
        var app = App.LoggedIn();
        app.Do("press 部門聯絡函申請");
        return app;
    }

    /// <summary>
    /// column is inserted as raw SQL, so callers can pass a concatenation or COUNT(*), and COUNT(*)
    /// reads 0 once the row is deleted.
    /// </summary>
    static object Letter(App app, string column) => app.Sql($"SELECT {column} FROM 部門聯絡函 WHERE 聯絡函單號 = '{No}'");

    // 申請完成 → "是否儲存" → yes; the notices are sent before the approval question
    static string Save(App app)
    {
        app.Do("press 申請完成");
        app.Do("press 本文是否按鈕");
        // Waits one second before returning the shown text, in which callers look for the approval
        // question.
        app.Do("wait 1");
        return app.Show();
    }

    static void Type(App app, string prefix, DateTime d)
    {
        // The year, month and day are typed separately, formatted as yyyy, MM and dd with leading
        // zeros.
        app.Do($"type {prefix}年 {d:yyyy}");
        app.Do($"type {prefix}月 {d:MM}");
        app.Do($"type {prefix}日 {d:dd}");
    }

    [Fact]
    public void GeneralLetterReservesANumberAndIsSavedAndApprovedByItsWriter()
    {
        using var app = Open();
        app.Do("press 新增");
        var show = app.Show();
        Assert.Contains($"聯絡函單號s: \"{No}\"", show);
        Assert.Contains("申請人s: \"王大明\"", show);
        // Reserving stores the applicant's department at once, before anything is saved.
        Assert.Equal("1業務部", Letter(app, "申請部門"));
        app.Do("pick 部門下拉 2採購部");
        // A picked department takes effect only after 部門改變, which refills the person list with
        // that department's staff.
        app.Do("press 部門改變");
        Assert.Contains("人員下拉: dropdown [0] of 王小明", app.Show());
        app.Do("type 主題 請採購電線");
        app.Do("type 事項 需要CV電纜100米");
        app.Do("type 建議 儘快");
        Assert.Contains("審核彈跳文字: \"主管帳號開立聯絡函，是否直接通過審核\"", Save(app));
        Assert.Equal(1L, app.Sql("SELECT COUNT(*) FROM LINE發送紀錄 WHERE 對象 = 'LINE-TOKEN-0004'"));   // 陳大文 told
        // 審核是 approves with the writer's own account, which is stored as 審核人.
        app.Do("press 審核是");
        Assert.Equal("2採購部|王小明|請採購電線|需要CV電纜100米|王大明|儘快",
            Letter(app, "聯絡部門 || '|' || 聯絡人 || '|' || 主題 || '|' || 聯絡事項 || '|' || 審核人 || '|' || 建議"));
        // Only the first 'shown:' line is checked, to confirm the screen is back on 畫面一.
        Assert.Contains("畫面一", app.Show().Split('\n').First(l => l.StartsWith("shown:")));
    }

    [Fact]
    public void SubjectAndItemsAreStoredAsTyped()
    {
        using var app = Open();
        app.Do("press 新增");
        app.Do("pick 部門下拉 2採購部");
        app.Do("press 部門改變");
        app.Do("type 主題 電線&電纜 #1");
        app.Do("type 事項 100% 需要");
        Save(app);
        // Special characters in the subject and the items are stored unchanged.
        Assert.Equal("電線&電纜 #1|100% 需要", Letter(app, "主題 || '|' || 聯絡事項"));
    }

    [Fact]
    public void BackFromAWrittenLetterOnAFreshScreenAsksToSaveIt()
    {
        using var app = Open();
        app.Do("press 新增");
        app.Do("type 主題 請採購電線");
        app.Do("type 事項 需要CV電纜100米");
        app.Do("press 上一頁");
        Assert.Contains("本文彈跳文字: \"讀取到有內容是否儲存\"", app.Show());
        // The letter row is kept while the question is open.
        Assert.Equal(1L, Letter(app, "COUNT(*)"));
    }

    [Fact]
    public void EmptySubjectOrBodyIsNotSavedAndAbandonedLettersAreDeleted()
    {
        using var app = Open();
        app.Do("press 新增");
        app.Do("type 主題 只有主題");
        app.Do("press 申請完成");
        Assert.Contains("本文彈跳文字: \"聯絡函主題或事項未填寫\"", app.Show());
        // The refused save writes nothing, so the stored subject is still blank.
        Assert.Equal("", Letter(app, "主題"));
        app.Do("type 事項 內容");
        app.Do("press 上一頁");
        Assert.Contains("本文彈跳文字: \"讀取到有內容是否儲存\"", app.Show());
        // 刪除1 answers the question by deleting the letter, so no letter with today's 申請日期 remains.
        app.Do("press 刪除1");
        Assert.Equal(0L, app.Sql("SELECT COUNT(*) FROM 部門聯絡函 WHERE 申請日期 = strftime('%Y/%m/%d', 'now', 'localtime')"));
        app.Do("press 新增");
        app.Do("press 上一頁");   // nothing typed: deleted without asking
        app.Do("press 派車");
        // Leaving from the vehicle form also removes its reserved letter, so today still has none.
        app.Do("press exit_click");
        Assert.Contains("== scene 3 Main", app.Show());
        Assert.Equal(0L, app.Sql("SELECT COUNT(*) FROM 部門聯絡函 WHERE 申請日期 = strftime('%Y/%m/%d', 'now', 'localtime')"));
    }

    [Fact]
    public void VehicleRequestChecksItsFieldsAndFilesTheCarUse()
    {
        using var app = Open();
        app.Do("press 派車");
        app.Do("press 派車完成");
        Assert.Contains("彈跳文字: \"未輸入用途或地點\"", app.Show());
        app.Do("press 彈跳視窗關閉");
        app.Do("type 派車用途 工地載料");
        app.Do("type 地點s 桃園工地");
        // Hour 24 is refused as an invalid time, while 23 is accepted below.
        app.Do("type 車結時 24");
        app.Do("press 派車完成");
        Assert.Contains("彈跳文字: \"無效的日期時間輸入\"", app.Show());
        app.Do("press 彈跳視窗關閉");
        app.Do("type 車結時 23");
        app.Do("pick 司機 on");
        app.Do("pick 車輛下拉 1");
        app.Do("press 部門改變");   // the scene's dropdown event after 派車 picked personnel
        app.Do("press 派車完成");
        var show = app.Show();
        Assert.Contains("主題: input \"車輛使用申請車輛使用申請\"", show);   // the translator stand-in echoes
        Assert.Contains("需要公司派遣司機", show);
        // After the driver option and the vehicle are picked, the contact list is refilled from
        // another department.
        Assert.Contains("人員下拉: dropdown [0] of 陳大文", show);
        Save(app);
        app.Do("press 審核是");
        Assert.Equal("3管理部|陳大文", Letter(app, "聯絡部門 || '|' || 聯絡人"));
        // The end time is compared on its first 10 characters: the date plus the hour 23.
        Assert.Equal($"C002|桃園工地|1|{DateTime.Now:yyyyMMdd}23",
            app.Sql($"SELECT 車輛代號 || '|' || 地點 || '|' || 審核 || '|' || substr(結束, 1, 10) FROM 車輛外出明細 WHERE 聯絡函單號 = '{No}'"));
    }

    [Fact]
    public void LeaveRequestCountsBothEndsRefusesBadDatesAndFilesTheLeave()
    {
        using var app = Open();
        app.Do("press 請假");
        // An empty leave form already counts one day.
        Assert.Contains("天數: \"1\"", app.Show());
        app.Do("press 請假完成");
        Assert.Contains("彈跳文字: \"未輸入內容\"", app.Show());
        app.Do("press 彈跳視窗關閉");
        app.Do("type 請假內容 看醫生");
        Type(app, "假結", DateTime.Today);
        app.Do("press 日期格式");
        // Ending tomorrow counts 1 and the day after counts 2, so both ends are counted and the
        // start is tomorrow; an end of today falls before the start and is refused.
        Assert.Contains("天數: \"開始日期不可少於結束日期\"", app.Show());
        app.Do("press 請假完成");
        Assert.Contains("彈跳文字: \"無效的日期輸入\"", app.Show());
        app.Do("press 彈跳視窗關閉");
        Type(app, "假結", Tomorrow);
        app.Do("press 日期格式");
        Assert.Contains("天數: \"1\"", app.Show());
        Type(app, "假結", Tomorrow.AddDays(1));
        app.Do("press 日期格式");
        Assert.Contains("天數: \"2\"", app.Show());
        app.Do("press 請假完成");
        Assert.Contains("主題: input \"請假申請請假申請\"", app.Show());
        Save(app);
        // Answering no still stores an approver text, not an empty value.
        app.Do("press 審核否");
        Assert.Equal("Lulus secara otomatis", Letter(app, "審核人"));
        Assert.Equal($"王大明|{Tomorrow:yyyy/MM/dd}|{Tomorrow.AddDays(1):yyyy/MM/dd}|2|陳志明",
            app.Sql($"SELECT 姓名 || '|' || 開始日期 || '|' || 結束日期 || '|' || 天數 || '|' || 代理人 FROM 請假資料 WHERE 聯絡函單號 = '{No}'"));
        // The outing row starts at 08:00 on the first leave day with 審核 0, since the letter was
        // not approved.
        Assert.Equal($"user1|請假|{Tomorrow:yyyyMMdd}080000|0",
            app.Sql($"SELECT 帳號 || '|' || 類別 || '|' || 開始 || '|' || 審核 FROM 人員外出明細 WHERE 聯絡函單號 = '{No}'"));
    }

    [Fact]
    public void GoingOutRequestIsFiledAndApproved()
    {
        using var app = Open();
        app.Do("press 外出");
        app.Do("press 外出完成");
        Assert.Contains("彈跳文字: \"未輸入內容或地點\"", app.Show());
        app.Do("press 彈跳視窗關閉");
        app.Do("type 外出內容 拜訪客戶");
        app.Do("type 地點ss 台電總部");
        app.Do("press 外出完成");
        Assert.Contains("主題: input \"外出申請外出申請\"", app.Show());
        Save(app);
        app.Do("press 審核是");
        // 編號 holds the first generated id, which shows the seed has no outing rows.
        Assert.Equal("外出|台電總部|1|IB00000001",
            app.Sql($"SELECT 類別 || '|' || 地點 || '|' || 審核 || '|' || 編號 FROM 人員外出明細 WHERE 聯絡函單號 = '{No}'"));
        Assert.Equal("王大明", Letter(app, "審核人"));
    }

    [Fact]
    public void ExitFromTheGoingOutFormDeletesItsReservedLetter()
    {
        using var app = Open();
        app.Do("press 外出");
        // Opening the going-out form reserves a letter row before anything is typed.
        Assert.Equal(1L, Letter(app, "COUNT(*)"));
        app.Do("press exit_click");
        Assert.Contains("== scene 3 Main", app.Show());
        Assert.Equal(0L, Letter(app, "COUNT(*)"));
    }

    [Fact]
    public void TranslateSendsEachFilledField()
    {
        using var app = Open();
        app.Do("press 新增");
        app.Do("type 主題 abc");
        app.Do("type 事項 x");
        app.Do("press 翻譯");
        var show = app.Show();
        Assert.Contains("主題: input \"abcabc\"", show);
        // Each filled field is sent; the blank 建議 stays blank, and a multi-line result keeps its
        // newline.
        Assert.Contains("事項: input \"x\\nx\"", show);
        Assert.Contains("建議: input \"\"", show);
    }

    [Fact]
    public void BrowseLettersByStateAndOpenOne()
    {
        using var app = Open();
        app.Do("press 查詢");
        // Four letters are listed when no state toggle is on.
        Assert.Equal(4, app.Show().Split('\n').Count(l => l.StartsWith("row ")));   // no state picked: all
        app.Do("pick t1 on");
        app.Do("press 清單");
        var rows = app.Show().Split('\n').Where(l => l.StartsWith("row ")).ToList();
        // Splitting the row on quotes puts the quoted cells at odd indices, so index 13 is the
        // seventh cell, the subject.
        Assert.Equal("請協助報價", Assert.Single(rows).Split('"')[13]);
        app.Do("pick t1 off");
        app.Do("pick t4 on");
        app.Do("press 清單");
        Assert.Contains("\"付款申請\"", Assert.Single(app.Show().Split('\n').Where(l => l.StartsWith("row "))));
        app.Do("click 1");
        var show = app.Show();
        Assert.Contains("主題: input \"付款申請\"", show);
        Assert.Contains("聯絡人s: \"陳志明\"", show);
        app.Do("press 上一頁");
        // Going back from an opened letter returns to the browse list on 畫面五, not to the start
        // page.
        Assert.Contains("畫面五", app.Show().Split('\n').First(l => l.StartsWith("shown:")));
    }

    [Fact]
    public void HelpPageAndLanguage()
    {
        using var app = Open();
        Assert.Contains("web view: https://guide.example/2023/11/15/app-49/ (shown)", app.Show());
        app.Do("press setting_英");
        var show = app.Show();
        Assert.Contains("一般s: \"General\"", show);
        Assert.Contains("web view: https://guide.example/2023/11/15/app-50/ (shown)", show);
        app.Do("press 網頁面板關閉");
        // Closing the panel hides the page without unloading it.
        Assert.Contains("app-50/ (hidden)", app.Show());
    }
}
