// Scenes 26/28 合約驗收控制表: completing acceptance (sales), the site remark (engineering), the supervisor, the checks.
using Xunit;

public class 合約驗收控制表Tests
{
    // rows 1-3 are the supervisors, 4-5 the clients, then the contracts of the client picked
    static App Open(string menu, string filter = "t1", int client = 4)
    {
        var app = App.LoggedIn();
        app.Do("press " + menu);
        app.Do($"pick {filter} on");
        app.Do("click " + client);
        return app;
    }

    /// <summary>
    /// Contract 2 of 台灣電力公司. It is row 7 under 全部資料 and row 6 under t2, where contract 1 is not
    /// listed.
    /// </summary>
    const string C2 = "HX-TPC 20230615-002";

    [Fact]
    public void SalesCompletesAcceptanceAndTheContractMovesToFinished()
    {
        // t2 lists contracts whose acceptance is not finished.
        using var app = Open("業務_合約驗收控制表", "t2");
        Assert.Contains($"row 6: \"{C2}\"  \"辦公大樓照明改善工程\"  \"90\"  \"2023/06/15\"  \"2023/09/01\"  \"78\"", app.Show());
        app.Do("click 6");
        // The warranty of 12 months and the date from the year, month and day pickers are both
        // needed before 驗收完成按鈕.
        app.Do("pick 保固期限s 12");
        app.Do("press 選擇日期面板開啟");
        app.Do("pick 年 2023"); app.Do("pick 月 10"); app.Do("pick 日 15");
        app.Do("press 選擇日期面板確認");
        app.Do("type 備註s 驗收合格");
        app.Do("press 驗收完成按鈕");
        var shown = app.Show();
        Assert.Contains("彈出面板s: \"驗收完成\"", shown);
        // Only the text from the first row on is searched, so anything printed above the rows is
        // left out.
        Assert.DoesNotContain(C2, shown.Substring(shown.IndexOf("row 1:")));   // gone from 驗收未結束
        // Stored values are the completion date, result 1, warranty months and remark, with the
        // 90-day duration unchanged.
        Assert.Equal("2023/10/15|1|12|驗收合格|90", app.Sql($"SELECT 驗收完成||'|'||驗收結果||'|'||保固月數||'|'||驗收備註||'|'||合約工期 FROM 合約 WHERE 合約號 = '{C2}'"));
        // t3, the finished list, needs its click to reload and now shows the completion date and
        // warranty.
        app.Do("pick t3 on");
        app.Do("press t3_click");
        Assert.Contains($"\"{C2}\"  \"辦公大樓照明改善工程\"  \"90\"  \"2023/06/15\"  \"2023/09/01\"  \"78\"  \"2023/10/15\"  \"12\"", app.Show());
    }

    [Fact]
    public void DayPastTheEndOfANewlyPickedMonthBecomesItsLastDay()
    {
        using var app = Open("業務_合約驗收控制表", "t2");
        app.Do("click 6");
        app.Do("press 選擇日期面板開啟");
        // Day 31 is valid for October. When the month becomes November, the change event clamps
        // the day to 30, giving 2023/11/30.
        app.Do("pick 年 2023"); app.Do("pick 月 10"); app.Do("press UpdateDayDropdown"); app.Do("pick 日 31");
        app.Do("pick 月 11"); app.Do("press UpdateDayDropdown");   // the month's change event
        app.Do("press 選擇日期面板確認");
        Assert.Contains("驗收完成s: \"2023/11/30\"", app.Show());
    }

    [Fact]
    public void SalesChecksContractStartDateAndWarranty()
    {
        using var app = Open("業務_合約驗收控制表", client: 5);   // 遠東建設: acceptance not started
        // With no contract picked, both 驗收完成按鈕 and the date panel stop at 請選擇合約號.
        app.Do("press 驗收完成按鈕");
        Assert.Contains("彈出面板s: \"請選擇合約號\"", app.Show());
        app.Do("press 選擇日期面板開啟");
        Assert.Contains("彈出面板s: \"請選擇合約號\"", app.Show());
        app.Do("click 6");
        // 遠東建設's contract has no acceptance start yet, so completing it is refused.
        app.Do("press 驗收完成按鈕");
        Assert.Contains("彈出面板s: \"該合約還未開始驗收\"", app.Show());
        app.Do("press 上一頁");
        app.Do("click 4");
        app.Do("click 7");                                   // 台灣電力公司, contract 2: started, no warranty chosen
        // A started contract still needs a warranty term before it can be completed.
        app.Do("press 驗收完成按鈕");
        Assert.Contains("彈出面板s: \"請選擇保固期限\"", app.Show());
        app.Do("pick 年 2023"); app.Do("pick 月 08"); app.Do("pick 日 01");
        // A date before the acceptance start of 2023/09/01 is refused when the date is confirmed.
        app.Do("press 選擇日期面板確認");                     // before the start 2023/09/01
        Assert.Contains("彈出面板s: \"驗收完成日期不可能早於驗收開始日期\"", app.Show());
        // COUNT skips nulls, so 0 shows that none of the refused attempts wrote a completion date.
        Assert.Equal(0L, app.Sql($"SELECT COUNT(驗收完成) FROM 合約 WHERE 合約號 = '{C2}'"));
    }

    [Fact]
    public void EngineeringSavesTheSiteRemark()
    {
        using var app = Open("工程_合約驗收控制表");
        // On the engineering screen, row 7 is contract 2, whose remark field shows the site remark
        // label.
        app.Do("click 7");
        Assert.Contains("備註: \"工地驗收備註\"", app.Show());
        app.Do("type 備註s 現場 已清潔");
        app.Do("press 工地驗收完成按鈕");
        Assert.Contains("彈出面板s: \"工地驗收備註修改完成\"", app.Show());
        Assert.Equal("現場 已清潔", app.Sql($"SELECT 工地驗收備註 FROM 合約 WHERE 合約號 = '{C2}'"));
    }

    [Fact]
    public void SupervisorIsSavedForThePickedContract()
    {
        using var app = Open("業務_合約驗收控制表");
        app.Do("click 7");
        app.Do("click 1");                                   // 陳志明
        // The chosen supervisor shows in contract 2's row. Only that contract is written, so
        // contract 1 keeps 李主管.
        Assert.Contains("\"78\"  \"陳志明\"  buttons 0", app.Show());
        Assert.Equal("陳志明", app.Sql($"SELECT 工程主管 FROM 合約 WHERE 合約號 = '{C2}'"));
        Assert.Equal("李主管", app.Sql("SELECT 工程主管 FROM 合約 WHERE 合約號 = 'HX-TPC 20230301-001'"));
    }
}
