// Scene 12 chingo核准 (請購單審核): the requisitions of scene 11 awaiting approval, their lines, approve / urgent / void.
namespace Server;

static partial class Commands
{
    // Requisitions awaiting approval (審核人 ''; PA30 = the approver, every one is listed):
    // [請購單號, 申請人, 申請日期, 審核人, 倉庫, 需求日期, 合約號, 備註].
    [Comm("請購單未核准清單")] static string 請購單未核准清單(Req q) =>
        q.Rows("SELECT 請購單號, 申請人, 申請日期, 審核人, 倉庫, 需求日期, 合約號, 備註 FROM 請購單 " +
               "WHERE COALESCE(審核人, '') = '' ORDER BY 請購單號");

    // Lines of requisition PA20: [請購單號, 項次, name by PA16, 規格1, 備註, 數量, 單位, warehouse (header's, else line's),
    // 物料編號, 物料代號, 料號, 規格庫, 單價, 規格2..規格8, picture cache name 物料代號 _ 圖片版本].
    [Comm("請購單審核明細表")] static string 請購單審核明細表(Req q) =>
        q.Rows($"SELECT d.請購單號, d.項次, COALESCE({ByLang("m.品名", "@PA16")}, d.品名), COALESCE(s.規格1, ''), d.備註, d.數量, " +
               "COALESCE(m.單位, ''), COALESCE(NULLIF(h.倉庫, ''), d.倉庫), d.物料編號, d.物料代號, d.料號, d.規格庫, d.單價, " +
               "COALESCE(s.規格2, ''), COALESCE(s.規格3, ''), COALESCE(s.規格4, ''), COALESCE(s.規格5, ''), COALESCE(s.規格6, ''), " +
               "COALESCE(s.規格7, ''), COALESCE(s.規格8, ''), d.物料代號, COALESCE(m.圖片版本, '') " +
               "FROM 請購單明細 d LEFT JOIN 請購單 h ON h.請購單號 = d.請購單號 LEFT JOIN 物料 m ON m.物料代號 = d.物料代號 " +
               "LEFT JOIN 物料規格 s ON s.料號 = d.料號 WHERE d.請購單號 = @PA20 ORDER BY d.項次");

    // Approve (PA1 = approver) or void (PA1 = "作廢-" + name) requisition PA at time PA2.
    [Comm("請購單核准")] static string 請購單核准(Req q) =>
        q.Exec("UPDATE 請購單 SET 審核人 = @PA1, 審核日期 = @PA2 WHERE 請購單號 = @PA");

    // Urgent approval: flags the requisition; 加急存檔 keeps that state (the flag stays once set) and the urgent remark PA3.
    [Comm("加急核准")] static string 加急核准(Req q) => q.Exec("UPDATE 請購單 SET 加急 = 1 WHERE 請購單號 = @PA");

    [Comm("加急存檔")] static string 加急存檔(Req q) =>
        q.Exec("UPDATE 請購單 SET 加急 = 1, 加急備註 = COALESCE(@PA3, '') WHERE 請購單號 = @PA AND 審核人 <> ''");
}
