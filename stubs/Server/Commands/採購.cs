// Scene 13 採購: approved purchase orders per company (PO numbers PGS-… / HXI-…), their lines and supplier.
namespace Server;

static partial class Commands
{
    [Comm("採購單核准清單1")] static string 採購單核准清單1(Req q) =>
        q.Rows(採購單表頭 + "WHERE h.狀態 = '已核准' AND h.採購單號 LIKE 'PGS%' ORDER BY h.採購單號");

    [Comm("採購單核准清單2")] static string 採購單核准清單2(Req q) =>
        q.Rows(採購單表頭 + "WHERE h.狀態 = '已核准' AND h.採購單號 LIKE 'HXI%' ORDER BY h.採購單號");

    // PA2 is the language as the script sends it (簡體中文 too: it reads the Chinese names).
    [Comm("採購單明細")] static string 採購單明細(Req q) =>
        q.Rows(採購單明細SQL(false, "d.採購單號 = @PA1"));

    [Comm("供應商資料")] static string 供應商資料(Req q) =>
        q.Row("SELECT 公司名稱, 地址, 電話, 傳真, 郵件 FROM 供應商 WHERE 供應商編號 = @PA");
}
