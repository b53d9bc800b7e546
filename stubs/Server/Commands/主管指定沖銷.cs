// Commands of scene 16 主管指定沖銷: quotas (特支費額度), what was paid out of them, and the lines of approved
// special-expense applications that a manager assigns to a quota holder (指定人) and writes off (公帳).
namespace Server;

static partial class Commands
{
    // Paid out per quota: [額度名稱, sum of the written-off lines assigned to its holder].
    [Comm("已出納")] static string 已出納(Req q) =>
        q.Rows("SELECT a.額度名稱, SUM(d.金額) FROM 特支費額度 a JOIN 特支費明細表 d ON d.指定人 = a.持有人 AND d.公帳 = 'True' " +
               "GROUP BY a.額度名稱 ORDER BY a.rowid");

    // Quotas: [額度名稱, 年度, 起, 迄, 額度, 部門, 指定會科, 備註, 0 (the client writes the balance here), 持有人].
    [Comm("彙總表")] static string 彙總表(Req q) =>
        q.Rows("SELECT 額度名稱, 年度, 起, 迄, 額度, 部門, 指定會科, 備註, 0, 持有人 FROM 特支費額度 ORDER BY rowid");

    // Lines of approved applications not yet written off: [流水號, 項次, 申請時間, 申請人, 客戶,
    // purpose in PA's language, 金額, 備註, 指定人, 審核人].
    [Comm("高特支費明細")] static string 高特支費明細(Req q) =>
        q.Rows("SELECT d.流水號, d.項次, h.申請時間, h.申請人, d.客戶, " +
               "COALESCE(CASE @PA WHEN 'English' THEN p.名稱英 WHEN 'Indonesian' THEN p.名稱印 ELSE p.名稱 END, d.用途), " +
               "d.金額, d.備註, COALESCE(d.指定人, ''), h.審核人 " +
               "FROM 特支費明細表 d JOIN 特支費控制表 h ON h.流水號 = d.流水號 LEFT JOIN 特支費品項 p ON p.品項代號 = d.用途 " +
               "WHERE COALESCE(h.審核人, '') <> '' AND h.審核人 NOT LIKE '作廢-%' AND COALESCE(d.公帳, '') <> 'True' " +
               "ORDER BY d.流水號, d.項次");

    // Holder PA3 ('' = none) of line PA2 of PA1.
    [Comm("特支費特別指定")] static string 特支費特別指定(Req q) =>
        q.Exec("UPDATE 特支費明細表 SET 指定人 = COALESCE(@PA3, '') WHERE 流水號 = @PA1 AND 項次 = @PA2");

    // Write-off flag PA4 ('True') of line PA2 of PA1.
    [Comm("特支費公帳")] static string 特支費公帳(Req q) =>
        q.Exec("UPDATE 特支費明細表 SET 公帳 = @PA4 WHERE 流水號 = @PA1 AND 項次 = @PA2");
}
