// Scenes 26/28 合約驗收控制表: acceptance list, completing acceptance (sales), site remark (engineering), supervisor.
namespace Server;

static partial class Commands
{
    // Supervisors to assign: [[姓名],..].
    [Comm("執行主管下拉")]
    static string 執行主管下拉(Req q) => q.Rows("SELECT 姓名 FROM 人員 WHERE 級別 <= '02' AND 在職 = 1 ORDER BY 級別, rowid");

    /// <summary>Signed contracts of client PA: [0] 合約號 [1] 工程名稱 [2] 工程名稱英 [3] 合約工期 [4] 立約日期
    /// [5] 驗收開始 [6] 0 (the client's day count) [7] 驗收完成 [8] 驗收結果 [9] 保固月數 [10] 驗收備註
    /// [11] 工地驗收備註 [12] 工程主管 [13] null [14] 簽回 (1 or null); null = not set.</summary>
    static string 合約驗收清單列(Req q, string filter) => q.Rows(
        "SELECT 合約號, COALESCE(工程名稱, ''), COALESCE(工程名稱英, ''), COALESCE(合約工期, 0), 立約日期, 驗收開始, 0, 驗收完成, 驗收結果, 保固月數, " +
        "驗收備註, 工地驗收備註, 工程主管, NULL, CASE WHEN 簽回 = 1 THEN 1 END FROM 合約 WHERE 甲方 = @PA AND 立約日期 IS NOT NULL AND "
        + 有效合約 + filter + " ORDER BY 合約號");

    // 1 全部資料; 2 驗收未結束; 3 驗收已結束.
    [Comm("合約驗收清單1")] static string 合約驗收清單1(Req q) => 合約驗收清單列(q, "");
    [Comm("合約驗收清單2")] static string 合約驗收清單2(Req q) => 合約驗收清單列(q, " AND 驗收結果 IS NULL");
    [Comm("合約驗收清單3")] static string 合約驗收清單3(Req q) => 合約驗收清單列(q, " AND 驗收結果 IS NOT NULL");

    // PA3 completion date, PA4 "1", PA5 remark, PA6 warranty months, PA7 duration in days.
    [Comm("驗收修改")]
    static string 驗收修改(Req q) => q.Exec(
        "UPDATE 合約 SET 驗收完成 = @PA3, 驗收結果 = @PA4, 驗收備註 = @PA5, 保固月數 = CAST(@PA6 AS INTEGER), " +
        "合約工期 = CAST(ROUND(CAST(@PA7 AS REAL)) AS INTEGER) WHERE 合約號 = @PA1");

    [Comm("工地驗收修改")]
    static string 工地驗收修改(Req q) => q.Exec("UPDATE 合約 SET 工地驗收備註 = @PA8 WHERE 合約號 = @PA1");

    [Comm("驗收主管修改")]
    static string 驗收主管修改(Req q) => q.Exec("UPDATE 合約 SET 工程主管 = @PA2 WHERE 合約號 = @PA1");
}
