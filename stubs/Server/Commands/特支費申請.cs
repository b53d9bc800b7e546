// Commands of scene 15 特支費申請: the special-expense application (header 特支費控制表, lines 特支費明細表).
// 特支費明細表 is also scene 34's view of an application.
namespace Server;

static partial class Commands
{
    // Client names for the 畫面一 grid and the client panel.
    [Comm("特支費甲方讀取")] static string 特支費甲方讀取(Req q) =>
        q.Column("SELECT 客戶名稱 FROM 客戶 ORDER BY 排序, rowid");

    // [name in PA5's language, 品項代號]; 繁體中文 (and anything else) reads 名稱.
    [Comm("特支費品項")] static string 特支費品項(Req q) =>
        q.Rows("SELECT CASE @PA5 WHEN 'English' THEN 名稱英 WHEN 'Indonesian' THEN 名稱印 ELSE 名稱 END, 品項代號 " +
               "FROM 特支費品項 ORDER BY 排序, 品項代號");

    // "有" when the number PA is taken.
    [Comm("特支費流水號查詢")] static string 特支費流水號查詢(Req q) =>
        q.Scalar("SELECT 1 FROM 特支費控制表 WHERE 流水號 = @PA") != null ? "有" : "無";

    // The header: PA1 number, PA2 applicant, PA3 time, PA4 account code; awaiting approval.
    [Comm("特支費控制表新增")] static string 特支費控制表新增(Req q) =>
        q.Exec("INSERT INTO 特支費控制表 (流水號, 申請人, 申請時間, 指定會科) VALUES (@PA1, @PA2, @PA3, COALESCE(@PA4, ''))");

    // The last 項次 of application PA10 as a number, "n" when it has no lines.
    [Comm("特支費明細項次讀取")] static string 特支費明細項次讀取(Req q) =>
        q.Scalar("SELECT MAX(CAST(項次 AS INTEGER)) FROM 特支費明細表 WHERE 流水號 = @PA10") is long n ? n.ToString() : "n";

    // A line: PA6 number, PA7 purpose code, PA8 項次, PA9 client; amount 0, no remark.
    [Comm("特支費明細新增")] static string 特支費明細新增(Req q) =>
        q.Exec("INSERT OR REPLACE INTO 特支費明細表 (流水號, 項次, 用途, 客戶) VALUES (@PA6, @PA8, @PA7, COALESCE(@PA9, ''))");

    // Lines of PA11: [流水號, 項次, 客戶, purpose name in PA12's language, purpose code, 金額, 備註].
    [Comm("特支費明細表")] static string 特支費明細表(Req q) =>
        q.Rows("SELECT d.流水號, d.項次, d.客戶, " +
               "COALESCE(CASE @PA12 WHEN 'English' THEN p.名稱英 WHEN 'Indonesian' THEN p.名稱印 ELSE p.名稱 END, d.用途), " +
               "d.用途, d.金額, d.備註 FROM 特支費明細表 d LEFT JOIN 特支費品項 p ON p.品項代號 = d.用途 " +
               "WHERE d.流水號 = @PA11 ORDER BY d.項次");

    // Amount PA20 (as typed; empty counts 0) and remark PA21 of line PA15 of PA14.
    [Comm("特支費明細表金額備註更換")] static string 特支費明細表金額備註更換(Req q) =>
        q.Exec("UPDATE 特支費明細表 SET 金額 = COALESCE(NULLIF(@PA20, ''), 0), 備註 = COALESCE(@PA21, '') " +
               "WHERE 流水號 = @PA14 AND 項次 = @PA15");

    [Comm("特支費明細表單項刪除")] static string 特支費明細表單項刪除(Req q) =>
        q.Exec("DELETE FROM 特支費明細表 WHERE 流水號 = @PA16 AND 項次 = @PA17");

    // Line PA15 of PA14 becomes 項次 PA13.
    [Comm("特支費明細表項次更換")] static string 特支費明細表項次更換(Req q) =>
        q.Exec("UPDATE 特支費明細表 SET 項次 = @PA13 WHERE 流水號 = @PA14 AND 項次 = @PA15");

    [Comm("特支費明細表客戶更換")] static string 特支費明細表客戶更換(Req q) =>
        q.Exec("UPDATE 特支費明細表 SET 客戶 = @PA18 WHERE 流水號 = @PA14 AND 項次 = @PA15");

    [Comm("特支費明細表用途更換")] static string 特支費明細表用途更換(Req q) =>
        q.Exec("UPDATE 特支費明細表 SET 用途 = @PA19 WHERE 流水號 = @PA14 AND 項次 = @PA15");

    [Comm("特支費刪除")] static string 特支費刪除(Req q) =>
        q.Exec("DELETE FROM 特支費控制表 WHERE 流水號 = @PA14");

    [Comm("特支費明細刪除")] static string 特支費明細刪除(Req q) =>
        q.Exec("DELETE FROM 特支費明細表 WHERE 流水號 = @PA14");
}
