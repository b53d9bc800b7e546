// Scene 32 倉儲單據狀態看板: the 倉儲明細表 lines not yet carried out (scene 31) that match the WHERE fragment the
// screen sends (approval state through 審核人, movement type through 狀態: "領料未出庫" …), and a line's picture name.
namespace Server;

static partial class Commands
{
    // "header=value、header=value…" of the line's spec (empty values left out), as scenes 30, 31 and 33 label it
    static readonly string WhSpecText = string.Join(" || ", Enumerable.Range(1, 8).Select(i =>
        $"CASE WHEN COALESCE(s.規格{i}, '') <> '' THEN {(i > 1 ? "'、' || " : "")}COALESCE(h.欄{i}, '') || '=' || s.規格{i} ELSE '' END"));

    // Lines not yet carried out matching filter PA (" AND (倉儲明細表.審核人 LIKE N'')"…, on 審核人 and 狀態 only), names
    // and headers by PA1: [編號, 執行單號, 品名, 規格, 入庫數量, 出庫數量, 備註, 申請人, 料號, 申請日期, 審核人, 審核日期,
    // 使用地點, 合約號, 倉庫編號, A方, 倉庫, 料號 (picture key), 車牌號碼, 司機, 狀態].
    [Comm("倉儲單據狀態看板清單")] static string 倉儲單據狀態看板清單(Req q)
    {
        var filter = Filter(q["PA"], "倉儲明細表.審核人", "倉儲明細表.狀態");
        return q.Rows($"SELECT 倉儲明細表.編號, 倉儲明細表.執行單號, COALESCE({ByLang("m.品名", "@PA1")}, ''), {WhSpecText}, 倉儲明細表.入庫數量, " +
               "倉儲明細表.出庫數量, 倉儲明細表.備註, 倉儲明細表.申請人, 倉儲明細表.料號, 倉儲明細表.申請日期, 倉儲明細表.審核人, " +
               $"倉儲明細表.審核日期, {WhSite}, 倉儲明細表.合約號, 倉儲明細表.倉庫編號, 倉儲明細表.A方, 倉儲明細表.倉庫, 倉儲明細表.料號, " +
               "COALESCE(x.車牌號碼, ''), COALESCE(x.司機, ''), 倉儲明細表.狀態 FROM 倉儲明細表 " +
               "LEFT JOIN 物料規格 s ON s.料號 = 倉儲明細表.料號 LEFT JOIN 物料 m ON m.物料代號 = s.物料代號 " +
               "LEFT JOIN 物料規格抬頭 h ON h.抬頭代號 = m.抬頭代號 AND h.語言 = CASE WHEN @PA1 IN ('English', 'Indonesian') THEN @PA1 ELSE '繁體中文' END " +
               "LEFT JOIN 合約 c ON c.合約號 = 倉儲明細表.合約號 LEFT JOIN 倉儲明細執行單號 x ON x.執行單號 = 倉儲明細表.執行單號 " +
               "WHERE 倉儲明細表.出庫日期 = '' " + filter.Sql + " ORDER BY 倉儲明細表.執行單號, 倉儲明細表.編號", filter.Values);
    }

    // Picture name of 料號 PA2: [物料代號, 圖片版本] (the client shows its cached image/<[0]>_<[1]>.jpg).
    [Comm("倉儲圖檔")] static string 倉儲圖檔(Req q) =>
        q.Row("SELECT m.物料代號, COALESCE(m.圖片版本, '') FROM 物料規格 s JOIN 物料 m ON m.物料代號 = s.物料代號 WHERE s.料號 = @PA2");
}
