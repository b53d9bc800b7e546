// Scenes 25/27 合約結案控制表: stage lights, warranty countdown, remaining payment and the closing remark.
namespace Server;

static partial class Commands
{
    /// <summary>31 values a row: [0] 合約號 [1] 工程名稱 [2] 工程名稱英 [3] 含稅總價 [4] 合約工期 [5]-[9] amount billed
    /// in stage 一..五 [10]-[14] of it not collected [20] 驗收完成 (null = not accepted) [21] 保固月數 [23] null
    /// [25] 結案備註 [26] 甲方 [27] 含稅總價 [28] 追加減 [30] collected (amount + tax); the other cells are null.</summary>
    static string 合約結案清單列(Req q, string filter)
    {
        var cells = new string[31];
        for (int i = 0; i < cells.Length; i++) cells[i] = "NULL";
        cells[0] = "c.合約號"; cells[1] = "COALESCE(c.工程名稱, '')"; cells[2] = "COALESCE(c.工程名稱英, '')";
        cells[3] = "COALESCE(c.含稅總價, 0)"; cells[4] = "COALESCE(c.合約工期, 0)";
        string[] 期 = { "一", "二", "三", "四", "五" };
        for (int k = 0; k < 5; k++)
        {
            cells[5 + k] = $"(SELECT SUM(金額) FROM 請款單 r WHERE r.合約號 = c.合約號 AND r.期別 = '{期[k]}')";
            cells[10 + k] = $"(SELECT SUM(金額) FROM 請款單 r WHERE r.合約號 = c.合約號 AND r.期別 = '{期[k]}' AND COALESCE(r.收款核銷, 0) <> 1)";
        }
        cells[20] = "c.驗收完成"; cells[21] = "CASE WHEN c.驗收完成 IS NOT NULL THEN COALESCE(c.保固月數, 0) END";
        cells[25] = "c.結案備註"; cells[26] = "c.甲方"; cells[27] = "COALESCE(c.含稅總價, 0)"; cells[28] = "COALESCE(c.追加減, 0)";
        cells[30] = "(SELECT SUM(CASE WHEN 收款核銷 = 1 THEN 金額 ELSE 0 END + CASE WHEN 稅額核銷 = 1 THEN 稅額 ELSE 0 END)"
            + " FROM 請款單 r WHERE r.合約號 = c.合約號)";
        return q.Rows("SELECT " + string.Join(", ", cells) + " FROM 合約 c WHERE c.甲方 = @PA AND "
            + 有效合約.Replace("合約.", "c.") + filter + " ORDER BY c.合約號");
    }

    // 1 全部資料; 2 請款未結束; 3 請款已結束 (closed on scene 22).
    [Comm("合約結案清單1")] static string 合約結案清單1(Req q) => 合約結案清單列(q, "");
    [Comm("合約結案清單2")] static string 合約結案清單2(Req q) => 合約結案清單列(q, " AND COALESCE(c.結案, 0) = 0");
    [Comm("合約結案清單3")] static string 合約結案清單3(Req q) => 合約結案清單列(q, " AND COALESCE(c.結案, 0) = 1");

    [Comm("合約結案修改")]
    static string 合約結案修改(Req q) => q.Exec("UPDATE 合約 SET 結案備註 = @PA2 WHERE 合約號 = @PA1");
}
