// Scene 21 合約請款控制表: billed and remaining per contract of a client, and the billed amount of each stage.
namespace Server;

static partial class Commands
{
    /// <summary>Billing rows of client PA: [0] 合約號 [1] 工程名稱 [2] 工程名稱英 [3] 工程總價 (含稅) [4] 追加減
    /// [6] billed (amount + tax) [10]-[14] billed in stage 一..五 (null = not billed) [16] 簽回 (1 or null).</summary>
    static string 請款清單列(Req q, string filter)
    {
        var cells = new string[17];
        for (int i = 0; i < cells.Length; i++) cells[i] = "NULL";
        cells[0] = "c.合約號"; cells[1] = "COALESCE(c.工程名稱, '')"; cells[2] = "COALESCE(c.工程名稱英, '')";
        cells[3] = "COALESCE(c.含稅總價, 0)"; cells[4] = "COALESCE(c.追加減, 0)";
        cells[6] = "(SELECT COALESCE(SUM(金額 + 稅額), 0) FROM 請款單 r WHERE r.合約號 = c.合約號)";
        string[] 期 = { "一", "二", "三", "四", "五" };
        for (int k = 0; k < 5; k++)
            cells[10 + k] = $"(SELECT SUM(金額 + 稅額) FROM 請款單 r WHERE r.合約號 = c.合約號 AND r.期別 = '{期[k]}')";
        cells[16] = "CASE WHEN c.簽回 = 1 THEN 1 END";
        return q.Rows("SELECT " + string.Join(", ", cells) + " FROM 合約 c WHERE c.甲方 = @PA AND "
            + 有效合約.Replace("合約.", "c.") + filter + " ORDER BY c.合約號");
    }

    // 1 全部資料; 2 請款已結束 (closed on scene 22 when all is collected); 3 請款未結束.
    [Comm("請款清單1")] static string 請款清單1(Req q) => 請款清單列(q, "");
    [Comm("請款清單2")] static string 請款清單2(Req q) => 請款清單列(q, " AND COALESCE(c.結案, 0) = 1");
    [Comm("請款清單3")] static string 請款清單3(Req q) => 請款清單列(q, " AND COALESCE(c.結案, 0) = 0");
}
