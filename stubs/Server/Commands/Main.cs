// Commands of the main menu (Main.cs): the person's permission row, the to-do tray lists and the picture download.
namespace Server;

static partial class Commands
{
    // [人員, P1..P128, 級別, 部門] of the account 帳號 with password 密碼, or [] for a wrong pair.
    [Comm("讀取")] static string 讀取(Req q) =>
        q.Row("SELECT p.*, u.級別, u.部門 FROM 人員 u JOIN 權限 p ON p.人員 = u.姓名 WHERE u.帳號 = @帳號 AND u.密碼 = @密碼");

    // The to-do tray: objects whose keys are the grid's headers; [0] (and [1], [2]) are what the approval screen
    // matches when a row is tapped. Each lists what that screen's own list shows as pending.

    // Scene 39: [供應商編號, 公司名稱] of pending bank/payee changes (as 供應商資料主管審核清單).
    [Comm("主頁供應商修改未核准")] static string 主頁供應商修改未核准(Req q) =>
        q.Objects("SELECT s.供應商編號, s.公司名稱 FROM 供應商資料修改 r JOIN 供應商 s ON s.供應商編號 = r.供應商編號 " +
                  "WHERE r.狀態 = '待審' ORDER BY r.rowid");

    // Scene 5: pending quotations (as 審核清單); [2] shown for Chinese, [3] otherwise.
    [Comm("主頁報價單未核准")] static string 主頁報價單未核准(Req q) =>
        q.Objects("SELECT 合約號, 甲方 AS 客戶, 工程名稱, 工程名稱英 AS \"Project\" FROM 合約 WHERE 報價狀態 = '待審' ORDER BY rowid");

    // Scene 12: requisitions awaiting approval (as 請購單未核准清單); [3] shown for Chinese, [4] otherwise.
    [Comm("主頁請購單未核准")] static string 主頁請購單未核准(Req q) =>
        q.Objects("SELECT r.請購單號, r.申請人, r.申請日期, c.工程名稱, c.工程名稱英 AS \"Project\" FROM 請購單 r " +
                  "LEFT JOIN 合約 c ON c.合約號 = r.合約號 WHERE COALESCE(r.審核人, '') = '' ORDER BY r.請購單號");

    // Scene 17 / 18: purchase orders awaiting level one / level two (as 採購一級核准清單 / 採購二級核准清單).
    [Comm("主頁採購單一未核准")] static string 主頁採購單一未核准(Req q) =>
        q.Objects("SELECT h.採購單號, s.公司名稱 AS 供應商, h.申請日期 FROM 採購單控制表 h " +
                  "LEFT JOIN 供應商 s ON s.供應商編號 = h.供應商編號 WHERE h.狀態 = '一級未核准' ORDER BY h.採購單號");

    [Comm("主頁採購單二未核准")] static string 主頁採購單二未核准(Req q) =>
        q.Objects("SELECT h.採購單號, s.公司名稱 AS 供應商, h.申請日期 FROM 採購單控制表 h " +
                  "LEFT JOIN 供應商 s ON s.供應商編號 = h.供應商編號 WHERE h.狀態 = '二級未核准' ORDER BY h.採購單號");

    // Scene 38: [財務單號, 支付日期, 申請人] of the finance forms awaiting the top manager (as 財務單最高主管審核清單).
    [Comm("主頁支付單未核准")] static string 主頁支付單未核准(Req q) =>
        q.Objects("SELECT 財務單號, 支付日期, 申請人 FROM 財務單 WHERE 狀態 = '待核' ORDER BY 支付日期, 財務單號");

    // 圖下載: every material picture, [物料代號, 圖片版本, base64] (saved by the client as image/<[0]>_<[1]>.jpg,
    // the name the material screens look for).
    [Comm("圖片下載")] static string 圖片下載(Req q) =>
        q.Rows("SELECT 物料代號, 圖片版本, 圖片 FROM 物料 WHERE COALESCE(圖片, '') <> '' ORDER BY 物料代號");
}
