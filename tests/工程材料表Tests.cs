// Scene 29 工程材料表: a client's contracts (optionally one supervisor's), a contract's dates and material lines.
using Xunit;

public class 工程材料表Tests
{
    // rows 1-3 are the supervisors, 4-5 the clients, then the contracts of the client picked, then the material lines
    static App Open(int client)
    {
        var app = App.LoggedIn();
        app.Do("press 工程_工程材料表");
        // Clicking a client row loads that client's contracts from row 6, so the argument must be
        // 4 or 5.
        app.Do("click " + client);
        return app;
    }

    [Fact]
    public void ClientListsContractsAndAnAcceptedContractShowsItsDatesAndMaterials()
    {
        using var app = Open(4);
        var s = app.Show();
        // The accepted contract shows a toggle and the open one shows no buttons; the columns are
        // contract number, name, contract days and signing date.
        Assert.Contains("row 6: \"HX-TPC 20230301-001\"  \"變電所配電工程\"  \"120\"  \"2023/03/01\"  toggle on", s);
        Assert.Contains("row 7: \"HX-TPC 20230615-002\"  \"辦公大樓照明改善工程\"  \"90\"  \"2023/06/15\"  buttons 0", s);
        // The day figures fit signing on 2023/03/01 and acceptance starting on 2023/06/20, which
        // is 111 days; 120 contract days minus 111 gives the difference of 9.
        app.Do("click 6");
        s = app.Show();
        foreach (var f in new[] { "合約編號s: \"HX-TPC 20230301-001\"", "客戶名稱s: \"台灣電力公司\"", "備註s: \"驗收合格\"",
                                  "工程名稱s: \"變電所配電工程\"", "立約日期s: \"2023/03/01\"", "驗收開始s: \"2023/06/20\"",
                                  "驗收完成s: \"2023/07/10\"", "工程天數s: \"111\"", "合約工期s: \"120\"", "日期差異s: \"9\"",
                                  "保固期限s: \"12\"", "t1: toggle on" })
            Assert.Contains(f, s);
        Assert.Contains("row 8: \"配電盤\"  \"480V 800A\"  \"組\"  \"2\"", s);
        Assert.Contains("row 10: \"變壓器\"  \"500kVA\"  \"台\"  \"1\"", s);
        // Material rows carry only name, spec, unit and quantity, and no subtotal appears anywhere
        // on the screen.
        Assert.DoesNotContain("小計", s);
    }

    [Fact]
    public void ContractNotYetAcceptedCountsToToday()
    {
        using var app = Open(4);
        app.Do("click 7");
        var s = app.Show();
        var today = DateTime.Today.ToString("yyyy/MM/dd");
        // With no acceptance completion date, the field shows today's date.
        Assert.Contains($"驗收完成s: \"{today}\"", s);
        // 78 days matches signing on 2023/06/15 and acceptance starting on 2023/09/01, and 90
        // contract days minus 78 gives 12.
        Assert.Contains("工程天數s: \"78\"", s);
        Assert.Contains("日期差異s: \"12\"", s);
        Assert.Contains("t1: toggle off", s);
        // The warranty field is absent while the contract is not accepted.
        Assert.DoesNotContain("保固期限s:", s);
        // Two back presses return from the contract to the client list, so the other client can be
        // picked.
        app.Do("press 上一頁");
        app.Do("press 上一頁");
        app.Do("click 5");
        app.Do("click 6");                                   // 遠東建設: acceptance not started
        s = app.Show();
        Assert.Contains($"驗收開始s: \"{today}\"", s);
        // With acceptance not started, the start field shows today and the day count runs from
        // signing to today, so this expected value changes from day to day.
        Assert.Contains($"工程天數s: \"{(DateTime.Today - new DateTime(2023, 4, 20)).Days}\"", s);
        Assert.Contains("\"偵煙探測器\"  \"光電式\"  \"個\"  \"40\"", s);
    }

    [Fact]
    public void SupervisorFilterAsksOnlyThatSupervisorsContracts()
    {
        using var app = Open(4);
        app.Do("press 主管選擇面板開起");
        Assert.Contains("選擇主管面板", app.Show());
        app.Do("click 1");                                   // 陳志明 supervises none
        var s = app.Show();
        Assert.Contains("選擇主管s: \"陳志明\"", s);
        Assert.DoesNotContain("選擇主管面板", s);
        // Filtering by a supervisor with no contracts leaves no contract rows at all.
        Assert.DoesNotContain("HX-TPC", s);
        app.Do("press buttonPrefab0");                       // the "(none)" entry: every contract again
        Assert.Contains("\"HX-TPC 20230615-002\"  \"辦公大樓照明改善工程\"", app.Show());
        app.Do("click 3");                                   // 李主管
        s = app.Show();
        // Both contracts of the first client come back, so this supervisor covers both.
        Assert.Contains("\"HX-TPC 20230301-001\"  \"變電所配電工程\"", s);
        Assert.Contains("\"HX-TPC 20230615-002\"  \"辦公大樓照明改善工程\"", s);
    }

    [Fact]
    public void DataPanelTogglesAndBackClearsEachLevel()
    {
        using var app = Open(4);
        app.Do("click 6");
        app.Do("press 合約資料開關");
        // Only the first line that starts with "shown:" is checked; one press of the switch drops
        // the data panel from it, and a second press brings it back.
        Assert.DoesNotContain("合約資料", app.Show().Split('\n').First(l => l.StartsWith("shown:")));
        app.Do("press 合約資料開關");
        Assert.Contains("合約資料", app.Show().Split('\n').First(l => l.StartsWith("shown:")));
        // The first back press clears the contract fields and materials but keeps the client's
        // contract list; the second clears that list too.
        app.Do("press 上一頁");
        var s = app.Show();
        Assert.Contains("畫面2", s);
        Assert.DoesNotContain("合約編號s:", s);
        Assert.DoesNotContain("配電盤", s);
        Assert.Contains("\"HX-TPC 20230301-001\"", s);
        app.Do("press 上一頁");
        s = app.Show();
        Assert.Contains("畫面1", s);
        Assert.DoesNotContain("HX-TPC", s);
    }

    [Fact]
    public void EnglishShowsEnglishNamesAndMaterials()
    {
        using var app = App.LoggedIn();
        app.Do("press 工程_工程材料表");
        // The language is set before a client is picked, so the list loads with English names;
        // units such as 組 keep their stored text.
        app.Do("press setting_英");
        app.Do("click 4");
        Assert.Contains("row 6: \"HX-TPC 20230301-001\"  \"Substation Power Distribution Works\"", app.Show());
        app.Do("click 6");
        var s = app.Show();
        Assert.Contains("工程名稱s: \"Substation Power Distribution Works\"", s);
        Assert.Contains("\"Distribution panel\"  \"480V 800A\"  \"組\"  \"2\"", s);
    }
}
