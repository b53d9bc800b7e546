// Scene 16 主管指定沖銷: quotas (paid out, balance per holder), approved special-expense lines assigned to a holder
// and written off.
using Xunit;

public class 主管指定沖銷Tests
{
    // rows 1-4: paid out (1) and the three quotas; 5-6: the two lines of PC-20240103-001 (02 already assigned to 陳志明)
    static App Open()
    {
        var app = App.LoggedIn();
        app.Do("press 主管指定沖銷");
        return app;
    }

    [Fact]
    public void OpeningShowsPaidOutQuotaBalancesAndTheApprovedLines()
    {
        using var app = Open();
        var shown = app.Show();
        Assert.Contains("row 1: \"總經理室特支費\"  \"15,000\"", shown);
        // A quota row shows the amount, the balance and the holder; the balance is the amount
        // minus the amount paid out, 200,000 - 15,000 = 185,000.
        Assert.Contains("row 2: \"總經理室特支費\"  \"200,000\"  \"185,000\"  \"陳志明\"", shown);
        Assert.Contains("row 4: \"管理部特支費\"  \"20,000\"  \"20,000\"  \"李主管\"", shown);
        // Buttons 0 and 1 on a line are the holder picker and save, as the later tests click them.
        Assert.Contains("row 5: \"2024/01/03\"  \"王大明\"  \"台灣電力公司\"  \"交際費\"  \"30,000\"  \"工程慶功宴\"  \"陳志明\"  buttons 0,1", shown);
        Assert.Contains("row 6: \"2024/01/03\"  \"王大明\"  \"遠東建設\"  \"交通費\"  \"5,000\"  \"客戶接送\"  \"陳志明\"  \"陳志明\"", shown);
        // Only approved lines that have not been written off are listed.
        Assert.DoesNotContain("年終餐敘", shown);               // not approved yet
        Assert.DoesNotContain("驗收餐會", shown);               // written off
    }

    [Fact]
    public void OnlyHoldersWithEnoughQuotaAreOfferedAndPickingRecountsTheRemaining()
    {
        using var app = Open();
        app.Do("click 5 0");                                 // the 30,000 line
        var shown = app.Show();
        Assert.Contains("row 7: \"陳志明\"  \"5,000\"", shown);   // assigned per holder
        // The remaining amount per holder already subtracts that holder's assigned lines: 185,000
        // - 5,000 = 180,000.
        Assert.Contains("row 8: \"陳志明\"  \"180,000\"", shown); // remaining per holder
        Assert.Contains("row 11: buttons 0", shown);             // the panel: nobody, 陳志明, 王大明 (李主管 has 20,000)
        // The panel offers only holders whose remaining amount covers the 30,000 line.
        Assert.Contains("row 12: \"陳志明\"  buttons 0", shown);
        Assert.Contains("row 13: \"王大明\"  buttons 0", shown);
        Assert.DoesNotContain("row 14:", shown);
        app.Do("click 13");
        shown = app.Show();
        Assert.Contains("\"30,000\"  \"工程慶功宴\"  \"王大明\"  \"陳志明\"", shown);
        Assert.Contains("\"王大明\"  \"30,000\"", shown);
        Assert.Contains("\"王大明\"  \"70,000\"", shown);
        // Picking a holder changes only the screen. The line shows the new holder, that holder has
        // 30,000 assigned and 100,000 - 30,000 = 70,000 remaining, and the table keeps an empty
        // holder until the line is saved.
        Assert.Equal("", app.Sql("SELECT 指定人 FROM 特支費明細表 WHERE 流水號 = 'PC-20240103-001' AND 項次 = '01'"));
    }

    [Fact]
    public void WritingOffStoresTheHolderAndTheLineCountsAsPaidOut()
    {
        using var app = Open();
        app.Do("click 5 0");
        app.Do("click 13");                                  // 王大明
        app.Do("click 5 1");
        var shown = app.Show();
        Assert.Contains("彈跳面板字: \"儲存成功\"", shown);
        Assert.DoesNotContain("工程慶功宴", shown);
        // Saving stores the holder, sets 公帳 to True and removes the line from the list.
        Assert.Equal("王大明|True", app.Sql("SELECT 指定人 || '|' || 公帳 FROM 特支費明細表 WHERE 流水號 = 'PC-20240103-001' AND 項次 = '01'"));
        app.Do("press exit_click");
        app.Do("press 主管指定沖銷");
        shown = app.Show();
        Assert.Contains("row 2: \"業務部特支費\"  \"30,000\"", shown);
        // After reopening, the written-off 30,000 counts as paid out for that quota, leaving a
        // balance of 70,000.
        Assert.Contains("\"業務部特支費\"  \"100,000\"  \"70,000\"  \"王大明\"", shown);
    }

    [Fact]
    public void AWriteOffReloadsPaidOutAndBalancesSoTheHolderIsNoLongerOffered()
    {
        using var app = App.LoggedIn();
        // A 32,000 quota leaves 2,000 after the 30,000 write-off, which is below the 5,000 line.
        app.Sql("UPDATE 特支費額度 SET 額度 = 32000 WHERE 持有人 = '王大明'");
        app.Do("press 主管指定沖銷");
        app.Do("click 5 0");
        app.Do("click 13");                                  // 王大明
        app.Do("click 5 1");
        var shown = app.Show();
        Assert.Contains("\"業務部特支費\"  \"30,000\"", shown);
        Assert.Contains("\"業務部特支費\"  \"32,000\"  \"2,000\"  \"王大明\"", shown);
        Assert.Single(shown.Split('\n'), l => l.Contains("\"管理部特支費\""));   // each row drawn once
        app.Do("click 14 0");                                // the 5,000 line: 王大明 has 2,000 left
        // The holder's balance no longer covers the line, so that holder is not offered.
        Assert.DoesNotContain("\"王大明\"  buttons 0", app.Show());
    }

    [Fact]
    public void SavingALineWithoutHolderWritesNothingOff()
    {
        using var app = Open();
        app.Do("click 5 1");
        // Saving with no holder chosen shows the not-specified message and writes nothing off.
        Assert.Contains("彈跳面板字: \"未指定\"", app.Show());
        Assert.Equal(0L, app.Sql("SELECT COUNT(*) FROM 特支費明細表 WHERE 流水號 = 'PC-20240103-001' AND 公帳 = 'True'"));
        Assert.Equal("陳志明", app.Sql("SELECT 指定人 FROM 特支費明細表 WHERE 流水號 = 'PC-20240103-001' AND 項次 = '02'"));
    }

    [Fact]
    public void AfterALanguageChangeLinesAreCountedOnceAndTextsAreInThatLanguage()
    {
        using var app = Open();
        app.Do("press setting_英");
        app.Do("click 5 0");
        var shown = app.Show();
        Assert.Contains("\"遠東建設\"  \"Transportation\"", shown);
        Assert.Contains("row 7: \"陳志明\"  \"5,000\"", shown);
        // After the language switch, the assigned and remaining amounts stay at 5,000 and 180,000,
        // so each line is still counted once.
        Assert.Contains("row 8: \"陳志明\"  \"180,000\"", shown);
        app.Do("click 11");                                  // nobody
        app.Do("click 5 1");
        // The not-specified message comes in the language chosen.
        Assert.Contains("彈跳面板字: \"Not Specified\"", app.Show());
    }
}
