// Scene 5 welnetro: quotations awaiting review, coefficients, release and void; and `test`, its older copy.
using Xunit;

public class welnetroTests
{
    /// <summary>
    /// These are the two quotations still awaiting review; C2 is shown first and C3 second.
    /// </summary>
    const string C2 = "HX-TPC 20230615-002", C3 = "HX-FE 20230420-001";

    static App Open()
    {
        var app = App.LoggedIn();
        app.Do("press 業務_合約報價單審核");
        return app;
    }

    /// <summary>
    /// Returns the names after "shown: " on the first such line, split at ", ". Tests use it to see
    /// which panels and arrows are visible.
    /// </summary>
    static string[] Shown(string show) =>
        show.Split('\n').First(l => l.StartsWith("shown: ")).Substring(7).Trim().Split(", ");

    /// <summary>
    /// Reads the quotation status of one contract; 待審 is the value before release or void.
    /// </summary>
    static string Status(App app, string contract) => (string)app.Sql($"SELECT 報價狀態 FROM 合約 WHERE 合約號 = '{contract}'");

    [Fact]
    public void OpensOnTheFirstPendingQuotationWithItsTotalsAndStepsThroughTheList()
    {
        using var app = Open();
        var s = app.Show();
        Assert.Contains($"合約編號s: \"{C2}\"", s);
        Assert.Contains("客戶名稱s: \"台灣電力公司\"", s);
        Assert.Contains("負責人s: \"林志強\"", s);
        Assert.Contains("\"LED燈具\"  \"盞\"  \"200\"  \"2,100\"  \"420,000\"", s);
        Assert.Contains("\"@\"  \"總計 Total\"  \"583,000\"", s);
        Assert.Contains("總報價_錢: \"515,200\"", s);
        Assert.Contains("報價小計_錢: \"530,000\"", s);
        Assert.Contains("預估利潤_錢: \"74,544\"", s);
        // On the first quotation of the list only the right arrow is shown; on the last, only the
        // left.
        Assert.Contains("右", Shown(s));
        Assert.DoesNotContain("左", Shown(s));
        Assert.Contains("web view: https://help.example/guide/app-51/ (shown)", s);    // first visit of the month

        app.Do("press 右按鈕");
        s = app.Show();
        Assert.Contains($"合約編號s: \"{C3}\"", s);
        Assert.Contains("總報價_錢: \"408,000\"", s);
        Assert.Contains("左", Shown(s));
        Assert.DoesNotContain("右", Shown(s));
        app.Do("press 左按鈕");
        Assert.Contains($"合約編號s: \"{C2}\"", app.Show());
    }

    [Fact]
    public void DetailPageAndPanelsSwitchAndDetailsPageBySix()
    {
        using var app = Open();
        app.Do("press 右按鈕");                               // 7 detail lines
        // The next-page button swaps the creation panel for the detail panel, and the
        // previous-page button swaps them back.
        app.Do("press 下一頁_click");
        var v = Shown(app.Show());
        Assert.Contains("面板_明細", v);
        Assert.DoesNotContain("面板_建立", v);
        app.Do("press 下一頁s");
        var s = app.Show();
        Assert.DoesNotContain("偵煙探測器", s);
        Assert.Contains("\"*\"  \"小計\"  \"408,000\"", s);
        app.Do("press 總價_click");                           // the summary table, hidden by the arrow
        Assert.Contains("報價", Shown(app.Show()));
        // A second press of the arrow hides the summary table again.
        app.Do("press 總價_click");
        Assert.DoesNotContain("報價", Shown(app.Show()));
        app.Do("press 上一頁_click");
        v = Shown(app.Show());
        Assert.Contains("面板_建立", v);
        Assert.DoesNotContain("面板_明細", v);
    }

    [Fact]
    public void AdjustedCoefficientRecomputesTotalsAndIsSavedForTheQueryScreen()
    {
        using var app = Open();
        Assert.Contains("row 1: \"工資利潤\"  \"%\"  input \"125\"", app.Show());
        // Row 1's input holds coefficient 5, which starts at 125; typing 140 recomputes the wage
        // total on screen at once.
        app.Do("type 1:0 140");
        Assert.Contains("預估工資總報價_錢: \"128,800\"", app.Show());
        // The table keeps 125 until the save button is pressed.
        Assert.Equal("125", app.Sql("SELECT 係數值 FROM 合約報價係數 WHERE 係數編號 = 5"));
        app.Do("press 調整係數_存檔");
        Assert.Equal("140", app.Sql("SELECT 係數值 FROM 合約報價係數 WHERE 係數編號 = 5"));
        // Saving writes only the edited value, so coefficient 6 keeps its 115.
        Assert.Equal("115", app.Sql("SELECT 係數值 FROM 合約報價係數 WHERE 係數編號 = 6"));

        app.Do("press exit_click");
        app.Do("press 業務_合約報價單查詢");
        app.Do("click 1");
        app.Do("click 4");                                  // 台灣電力公司, contract 2
        // The query screen reads the saved coefficient, so contract 2 shows the same recomputed
        // total there.
        Assert.Contains("預估工資總報價_錢: \"128,800\"", app.Show());
    }

    [Fact]
    public void ReleaseAlsoSendsUnsavedCoefficientsAndTheQuotationLeavesListAndTray()
    {
        using var app = Open();
        app.Do("type 1:0 140");
        app.Do("press 調整係數關閉_click");
        // Closing the coefficient panel keeps the typed 140 on screen without saving it.
        Assert.Equal("125", app.Sql("SELECT 係數值 FROM 合約報價係數 WHERE 係數編號 = 5"));
        app.Do("press 審核_click");
        Assert.Contains("彈跳文字: \"是否放行\"", app.Show());
        app.Do("press 是");
        var s = app.Show();
        Assert.Contains("彈跳文字: \"放行成功\"", s);
        // After a release the list moves on to the next pending quotation, C3.
        Assert.Contains($"合約編號s: \"{C3}\"", s);
        Assert.Equal("放行", Status(app, C2));
        // Releasing writes the coefficient that was typed but not saved.
        Assert.Equal("140", app.Sql("SELECT 係數值 FROM 合約報價係數 WHERE 係數編號 = 5"));
        app.Do("press exit_click");
        // The main tray counts one unapproved quotation, since only C3 is left pending.
        Assert.Contains("代辦2: \"合約報價單未核准: 1\"", app.Show());
    }

    [Fact]
    public void VoidAsksFirstAndNoLeavesTheQuotation()
    {
        using var app = Open();
        app.Do("press 作廢_click");
        Assert.Contains("彈跳文字: \"是否作廢\"", app.Show());
        app.Do("press 兩者否");
        Assert.DoesNotContain("彈跳面板", Shown(app.Show()));
        // The no button closes the popup and leaves the status unchanged.
        Assert.Equal("待審", Status(app, C2));
        app.Do("press 作廢_click");
        app.Do("press 是");
        Assert.Contains("彈跳文字: \"作廢成功\"", app.Show());
        Assert.Equal("作廢", Status(app, C2));

        app.Do("press exit_click");                          // a void quotation is no longer a contract to query
        app.Do("press 業務_合約報價單查詢");
        app.Do("click 1");
        Assert.DoesNotContain(C2, app.Show());
    }

    [Fact]
    public void OpenedFromTheTrayReleaseMovesOnAndAOneRowListHasNoArrows()
    {
        using var app = App.LoggedIn();
        app.Do("press 報價單未核准");
        // Row 2 of the tray list opens C3, the second pending quotation, so the left arrow is
        // shown.
        app.Do("click 2");
        var s = app.Show();
        Assert.Contains($"合約編號s: \"{C3}\"", s);
        Assert.Contains("左", Shown(s));
        app.Do("press 審核_click");
        app.Do("press 是");
        s = app.Show();
        Assert.Contains($"合約編號s: \"{C2}\"", s);            // the one left, not the released one's index
        Assert.DoesNotContain("右", Shown(s));
        // With one quotation left, neither arrow is shown.
        Assert.DoesNotContain("左", Shown(s));

        app.Do("press exit_click");
        app.Do("press 報價單未核准");
        app.Do("click 1");
        s = app.Show();
        Assert.Contains($"合約編號s: \"{C2}\"", s);
        // Reopening from the tray shows the single remaining quotation, again without a right
        // arrow.
        Assert.DoesNotContain("右", Shown(s));
    }

    [Fact]
    public void EnglishReloadShowsEnglishNamesAndLabels()
    {
        using var app = Open();
        app.Do("press setting_英");
        // The reload after the language switch is what brings the names and labels in English.
        app.Do("press 重新整理");
        var s = app.Show();
        Assert.Contains("工程名稱s: \"Office Building Lighting Upgrade\"", s);
        Assert.Contains("\"LED luminaire\"", s);
    }

    [Fact]
    public void OldCopyShowsTheSameQuotationAndReleasesUntilNoneIsLeft()
    {
        // Starts the older scene by name; it opens straight on the first pending quotation.
        using var app = new App("test");
        var s = app.Show();
        Assert.Contains($"合約編號號碼: \"{C2}\"", s);
        Assert.Contains("總報價_錢: \"515,200\"", s);
        Assert.Contains("\"LED燈具\"  \"盞\"  \"200\"  \"2,100\"  \"420,000\"", s);
        app.Do("press 放行面板開啟");
        s = app.Show();
        // Each press of the release button releases the contract on screen and moves on to the
        // next.
        Assert.Contains($"放行結果: \"合約{C2}放行成功!!\"", s);
        Assert.Contains($"合約編號號碼: \"{C3}\"", s);
        Assert.Equal("放行", Status(app, C2));
        app.Do("press 放行面板開啟");
        app.Do("wait 2.2");
        Assert.Contains("放行結果: \"目前沒有未審核的合約!!\"", app.Show());
        // After the last release and the 2.2 s wait, the screen reports that none is left, and no
        // pending quotation remains in the table.
        Assert.Equal(0L, app.Sql("SELECT COUNT(*) FROM 合約 WHERE 報價狀態 = '待審'"));
    }
}
