// Scene 23 採購單付款確認: approved purchase orders, unpaid (出納 0) and paid (出納 1); the cashier flag.
namespace Server;

static partial class Commands
{
    // Supplier category in the language PA (繁體中文 / English / Indonesian).
    const string 供應商類別語言 = @"COALESCE(CASE @PA WHEN 'English' THEN NULLIF(c.類別英, '') WHEN 'Indonesian' THEN NULLIF(c.類別印, '') END,
        s.類別, '')";

    // [0] category [1] supplier company [2] discount % [3] tax % [4] 採購單號 [5] total of the lines [6] '' [7] ''
    // [8] 需求日期 [9] 核准日期 [10] 使用地點
    static string 採購付款清單SQL(int 出納) => @"SELECT " + 供應商類別語言 + @", COALESCE(s.公司名稱, h.供應商編號),
          printf('%g', CAST(h.折扣 AS REAL) * 100), h.PPN, h.採購單號,
          (SELECT COALESCE(SUM(d.金額), 0) FROM 採購單明細表 d WHERE d.採購單號 = h.採購單號), '', '',
          h.需求日期, h.核准日期, h.使用地點
        FROM 採購單控制表 h LEFT JOIN 供應商 s ON s.供應商編號 = h.供應商編號 LEFT JOIN 供應商類別 c ON c.類別 = s.類別
        WHERE h.狀態 = '已核准' AND h.出納 = " + 出納 + " ORDER BY h.核准日期, h.採購單號";

    [Comm("採購未付款清單")] static string 採購未付款清單(Req q) => q.Rows(採購付款清單SQL(0));

    [Comm("採購已付款清單")] static string 採購已付款清單(Req q) => q.Rows(採購付款清單SQL(1));

    // PA1 "1" marks the approved order PA2 paid, "0" unpaid.
    [Comm("採購單控制表出納")] static string 採購單控制表出納(Req q) =>
        q.Exec(@"UPDATE 採購單控制表 SET 出納 = CASE WHEN @PA1 = '1' THEN 1 ELSE 0 END,
                 出納日期 = CASE WHEN @PA1 = '1' THEN strftime('%Y/%m/%d', 'now', 'localtime') ELSE '' END
                 WHERE 採購單號 = @PA2 AND 狀態 = '已核准'");
}
