// Commands of scene 20 (合約執行進度, contract progress board). 甲方 is also read by scenes 21, 22, 25-29.
namespace Server;

static partial class Commands
{
    // Client names: ["台灣電力公司",..].
    [Comm("甲方")] static string 甲方(Req q) =>
        q.Column("SELECT 客戶名稱 FROM 客戶 ORDER BY 排序, rowid");

    // One 36-cell row per contract of client PA (void quotations left out): [0] 合約號 [1] 工程名稱 [2] 工程名稱英
    // [4]-[8] amount invoiced in stage 一..五 (請款單.金額) [9]-[13] of it not yet collected (收款核銷 <> 1)
    // [22] signed back ('1' or null) [31] 驗收完成 [32] 保固月數 [35] 工程主管; the other cells are null.
    [Comm("合約清單查詢")] static string 合約清單查詢(Req q)
    {
        var cells = new string[36];
        for (int i = 0; i < cells.Length; i++) cells[i] = "NULL";
        cells[0] = "c.合約號"; cells[1] = "c.工程名稱"; cells[2] = "c.工程名稱英"; cells[3] = "''";
        string[] 期 = { "一", "二", "三", "四", "五" };
        for (int k = 0; k < 5; k++)
        {
            cells[4 + k] = $"(SELECT IFNULL(SUM(金額), 0) FROM 請款單 r WHERE r.合約號 = c.合約號 AND r.期別 = '{期[k]}')";
            cells[9 + k] = $"(SELECT IFNULL(SUM(金額), 0) FROM 請款單 r WHERE r.合約號 = c.合約號 AND r.期別 = '{期[k]}' AND IFNULL(r.收款核銷, 0) <> 1)";
        }
        cells[22] = "CASE WHEN c.簽回 = 1 THEN '1' END";
        cells[31] = "c.驗收完成"; cells[32] = "c.保固月數"; cells[35] = "c.工程主管";
        return q.Rows("SELECT " + string.Join(", ", cells) + " FROM 合約 c WHERE c.甲方 = @PA AND c.報價狀態 <> '作廢' ORDER BY c.rowid");
    }
}
