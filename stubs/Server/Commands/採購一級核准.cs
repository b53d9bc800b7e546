// Scene 17 採購一級核准: purchase orders awaiting level one (採購單控制表.狀態 '一級未核准'), signatures, price comparison.
// The header and line column layouts below are shared by scenes 13, 18, 23 and 24.
namespace Server;

static partial class Commands
{
    // PO header as the lists answer it: [0] 採購單號 [1] 供應商編號 [2] 需求日期 [3] 使用地點 [4] 申請人 [5] 申請日期
    // [6] 公司名稱 [7] 狀態 [8] 一級核准人 [9] 一級核准日期 [10] 手工單號 [11] 核准日期 [12] '' [13] 折扣 (fraction)
    // [14] '' [15] PPN (%) [16] 一級簽名 [17] 二級簽名 [18] 二級核准人 [19] total of the lines [20] 合約號
    const string 採購單表頭 = @"SELECT h.採購單號, h.供應商編號, h.需求日期, h.使用地點, h.申請人, h.申請日期,
        COALESCE(s.公司名稱, ''), h.狀態, h.一級核准人, h.一級核准日期, h.手工單號, h.核准日期, '', h.折扣, '', h.PPN,
        h.一級簽名, h.二級簽名, h.二級核准人,
        (SELECT COALESCE(SUM(d.金額), 0) FROM 採購單明細表 d WHERE d.採購單號 = h.採購單號), h.合約號
        FROM 採購單控制表 h LEFT JOIN 供應商 s ON s.供應商編號 = h.供應商編號 ";

    // PO lines: [0] 採購單號 [1] 項次 [2] 合約號 [3] 品名 (by PA2) [4] 規格1 [5] 備註 [6] 數量 [7] 單位 [8] 單價 [9] 金額
    // [10] 請購單號 [11] 供應商編號 [12] 料號 [13] 需求日期, then 規格2..8 at `spec`, then a 0 (comparison price, scene
    // 17/18/23/24 only; the weighted average until 加權平均/最近日期 replace it) and the picture cache name parts 物料代號, 圖片版本 as the last two columns.
    static string 採購單明細SQL(bool wide, string where) =>
        @"SELECT d.採購單號, d.項次, d.合約號,
          COALESCE(CASE @PA2 WHEN 'English' THEN NULLIF(m.品名英, '') WHEN 'Indonesian' THEN NULLIF(m.品名印, '') END,
                   m.品名, d.品名, ''),
          COALESCE(p.規格1, ''), d.備註, d.數量, COALESCE(m.單位, ''), d.單價, d.金額, d.請購單號, h.供應商編號, d.料號,
          h.需求日期, " + (wide ? "" : "'', '', '', ") + @"
          COALESCE(p.規格2, ''), COALESCE(p.規格3, ''), COALESCE(p.規格4, ''), COALESCE(p.規格5, ''),
          COALESCE(p.規格6, ''), COALESCE(p.規格7, ''), COALESCE(p.規格8, ''),
          " + (wide ? "'', '', '', COALESCE(" + 加權平均SQL("d.料號") + ", 0), '', '', " : "'', ") + @"COALESCE(m.物料代號, ''), COALESCE(m.圖片版本, '')
        FROM 採購單明細表 d JOIN 採購單控制表 h ON h.採購單號 = d.採購單號
        LEFT JOIN 物料規格 p ON p.料號 = d.料號 LEFT JOIN 物料 m ON m.物料代號 = p.物料代號
        WHERE " + where + " ORDER BY d.採購單號, d.項次";

    // Weighted average unit price of a part over every purchase order that is not void.
    static string 加權平均SQL(string part) => @"(SELECT ROUND(SUM(a.金額) / SUM(a.數量), 2) FROM 採購單明細表 a
        JOIN 採購單控制表 b ON b.採購單號 = a.採購單號 WHERE a.料號 = " + part + " AND b.狀態 <> '作廢' AND a.數量 > 0)";

    [Comm("系統預設值")] static string 系統預設值(Req q) =>
        q.Text("SELECT 值 FROM 系統預設值 WHERE 項目 = '採購二級核准基數'");

    [Comm("簽名檔清單")] static string 簽名檔清單(Req q) =>
        q.Rows("SELECT 簽名人, 人員 FROM 簽名檔 ORDER BY 排序, 簽名人");

    [Comm("簽名檔圖片")] static string 簽名檔圖片(Req q) =>
        q.Row("SELECT 圖片 FROM 簽名檔 WHERE 簽名人 = @PA4");

    [Comm("採購一級核准清單")] static string 採購一級核准清單(Req q) =>
        q.Rows(採購單表頭 + "WHERE h.狀態 = '一級未核准' ORDER BY h.採購單號");

    [Comm("採購一級明細表")] static string 採購一級明細表(Req q) =>
        q.Rows(採購單明細SQL(true, "d.採購單號 = @PA1"));

    // Always a row with a number in [1]: the scripts parse it without a check.
    [Comm("加權平均")] static string 加權平均(Req q) =>
        q.Row("SELECT @PA3, COALESCE(" + 加權平均SQL("@PA3") + ", 0)");

    // The price of the latest purchase (the supplier price list, written at level-one approval).
    [Comm("最近日期")] static string 最近日期(Req q) =>
        q.Row("SELECT @PA3, COALESCE((SELECT 單價 FROM 供應商商品 WHERE 料號 = @PA3 ORDER BY 日期 DESC LIMIT 1), "
              + 加權平均SQL("@PA3") + ", 0)");

    // Every supplier's last price of the part: [0] supplier name (x label), [1] code, [2] date, [3] price.
    [Comm("料號比對價格")] static string 料號比對價格(Req q) =>
        q.Rows(@"SELECT COALESCE(s.公司名稱, p.供應商編號), p.供應商編號, p.日期, p.單價 FROM 供應商商品 p
                 LEFT JOIN 供應商 s ON s.供應商編號 = p.供應商編號 WHERE p.料號 = @PA5 ORDER BY p.日期, p.供應商編號");

    [Comm("採購單一級核准需二級")] static string 採購單一級核准需二級(Req q) =>
        q.Exec(@"UPDATE 採購單控制表 SET 狀態 = '二級未核准', 一級核准人 = @PA7, 一級核准日期 = @PA8, 一級簽名 = @PA9,
                 手工單號 = @PA10 WHERE 採購單號 = @PA1 AND 狀態 = '一級未核准'");

    [Comm("採購單一級核准不需二級")] static string 採購單一級核准不需二級(Req q) =>
        q.Exec(@"UPDATE 採購單控制表 SET 狀態 = '已核准', 一級核准人 = @PA7, 一級核准日期 = @PA8, 一級簽名 = @PA9,
                 一級核准碼 = @PA10, 手工單號 = @PA11, 核准日期 = @PA8 WHERE 採購單號 = @PA1 AND 狀態 = '一級未核准'");

    [Comm("供應商商品查詢")] static string 供應商商品查詢(Req q) =>
        q.Text("SELECT CASE WHEN EXISTS (SELECT 1 FROM 供應商商品 WHERE 供應商編號 = @PA10 AND 料號 = @PA11) THEN 'y' ELSE 'n' END");

    [Comm("供應商商品新增")] static string 供應商商品新增(Req q) =>
        q.Exec("INSERT OR REPLACE INTO 供應商商品 (供應商編號, 料號, 單價, 日期) VALUES (@PA10, @PA11, CAST(@PA12 AS REAL), @PA13)");

    [Comm("供應商商品修改")] static string 供應商商品修改(Req q) =>
        q.Exec("UPDATE 供應商商品 SET 單價 = CAST(@PA12 AS REAL), 日期 = @PA13 WHERE 供應商編號 = @PA10 AND 料號 = @PA11");

    // Voids an order that is still awaiting approval (an approved one stays as it is).
    [Comm("採購單控制表作廢")] static string 採購單控制表作廢(Req q) =>
        q.Exec(@"UPDATE 採購單控制表 SET 狀態 = '作廢', 作廢人 = @PA6, 作廢日期 = strftime('%Y/%m/%d', 'now', 'localtime')
                 WHERE 採購單號 = @PA1 AND 狀態 IN ('一級未核准', '二級未核准')");
}
