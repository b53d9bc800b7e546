// Scene 19 收款報表: the collection-status report. The client sums everything; the server gives the invoices, the
// contracts and the clients.
namespace Server;

static partial class Commands
{
    // Same layout as 收款請款清單; [7]/[8] collected flags are the numbers 0/1 (the report counts only == 1).
    [Comm("請款清單")]
    static string 請款清單(Req q) => q.Rows(請款單欄位 + " ORDER BY 請款單.合約號, instr('一二三四五', 期別)");

    // 14 values: [0] 合約號 [1] 含稅總價 [2] 未稅總價 [3]-[12] filled by the client [13] 甲方.
    [Comm("合約彙總")]
    static string 合約彙總(Req q) => q.Rows(
        "SELECT 合約號, COALESCE(含稅總價, 0), COALESCE(未稅總價, 0)" + string.Concat(Enumerable.Repeat(", 0", 10)) +
        ", 甲方 FROM 合約 WHERE " + 有效合約 + " ORDER BY 合約號");

    // 16 values: [0] client (with contracts); [1]-[15] filled by the client.
    [Comm("合約報表計算")]
    static string 合約報表計算(Req q) => q.Rows(
        "SELECT 客戶名稱" + string.Concat(Enumerable.Repeat(", 0", 15)) + " FROM 客戶 WHERE EXISTS " +
        "(SELECT 1 FROM 合約 WHERE 合約.甲方 = 客戶.客戶名稱 AND " + 有效合約 + ") ORDER BY 排序, 客戶.rowid");
}
