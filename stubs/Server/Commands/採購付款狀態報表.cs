// Scene 24 採購付款狀態報表: unpaid/paid purchase amounts by supplier category, company and contract.
namespace Server;

static partial class Commands
{
    const string 合約報表條件 = "COALESCE(報價狀態, '') <> '作廢'";

    [Comm("合約甲方")] static string 合約甲方(Req q) =>
        q.Column("SELECT DISTINCT 甲方 FROM 合約 WHERE " + 合約報表條件 + " ORDER BY 甲方");

    // One row per approved order and line contract: [0] category [1] company [2] discount % [3] tax % [4] 採購單號
    // [5] amount [6] 0 [7] 0 (the client writes discount and tax there) [8] 需求日期 [9] 核准日期 [10] 使用地點 [11] 合約號
    static string 採購付款清單1SQL(int 出納) => @"SELECT " + 供應商類別語言 + @", COALESCE(s.公司名稱, h.供應商編號),
          printf('%g', CAST(h.折扣 AS REAL) * 100), h.PPN, h.採購單號, SUM(d.金額), 0, 0,
          h.需求日期, h.核准日期, h.使用地點, d.合約號
        FROM 採購單控制表 h JOIN 採購單明細表 d ON d.採購單號 = h.採購單號
        LEFT JOIN 供應商 s ON s.供應商編號 = h.供應商編號 LEFT JOIN 供應商類別 c ON c.類別 = s.類別
        WHERE h.狀態 = '已核准' AND h.出納 = " + 出納 + @"
        GROUP BY h.採購單號, d.合約號 ORDER BY h.核准日期, h.採購單號, d.合約號";

    [Comm("採購未付款清單1")] static string 採購未付款清單1(Req q) => q.Rows(採購付款清單1SQL(0));

    [Comm("採購已付款清單1")] static string 採購已付款清單1(Req q) => q.Rows(採購付款清單1SQL(1));

    // [0] category [1] 0 [2] 0 (sum and % written by the client)
    [Comm("採購付款彙總1")] static string 採購付款彙總1(Req q) =>
        q.Rows("SELECT " + 供應商類別語言.Replace("s.類別", "c.類別") + ", 0, 0 FROM 供應商類別 c ORDER BY c.rowid");

    // Companies of the category PA1 (as 彙總1 shows it), or all when PA1 is "": [0] company [1] 0 [2] 0
    [Comm("採購付款彙總2")] static string 採購付款彙總2(Req q) =>
        q.Rows("SELECT s.公司名稱, 0, 0 FROM 供應商 s LEFT JOIN 供應商類別 c ON c.類別 = s.類別 WHERE COALESCE(@PA1, '') = '' OR "
               + 供應商類別語言 + " = @PA1 ORDER BY s.供應商編號");

    // One row per contract, 12 columns: [0] 合約號 [1] 工程名稱 [2] 立約日期 [3] 甲方 [4] 含稅總價 [5] 材料成本 [6]-[11] 0
    [Comm("採購付款彙總3")] static string 採購付款彙總3(Req q) =>
        q.Rows("SELECT 合約號, 工程名稱, 立約日期, 甲方, 含稅總價, 材料成本, 0, 0, 0, 0, 0, 0 FROM 合約 WHERE "
               + 合約報表條件 + " ORDER BY 合約號");

    // The lines of approved orders bought for contract PA1 (layout of 採購一級明細表).
    [Comm("採購一級明細表1")] static string 採購一級明細表1(Req q) =>
        q.Rows(採購單明細SQL(true, "d.合約號 = @PA1 AND h.狀態 = '已核准'"));
}
