// Scene 30 倉儲領料審核: drivers and plates, the documents of 倉儲明細表 awaiting approval and those approved but not yet
// carried out (also scene 31's list), a document's lines with their spec labels (also scenes 31, 33), approve
// (approver, date; then truck and driver) and void.
namespace Server;

static partial class Commands
{
    // a 倉儲明細表 line that is approved and not voided (scene 32's filter values: '' = not approved, '作廢…' = voided)
    const string WhApproved = "倉儲明細表.審核人 <> '' AND 倉儲明細表.審核人 NOT LIKE '作廢%'";

    // where the goods are used: the contract's project name, else the contract number or authorisation code
    const string WhSite = "COALESCE(NULLIF(c.工程名稱, ''), 倉儲明細表.合約號)";

    // documents whose lines match `where`: [執行單號, 使用地點, 倉庫]
    static string WhDocuments(Req q, string where) =>
        q.Rows($"SELECT 倉儲明細表.執行單號, MIN({WhSite}), MIN(倉儲明細表.倉庫) FROM 倉儲明細表 " +
               $"LEFT JOIN 合約 c ON c.合約號 = 倉儲明細表.合約號 WHERE {where} GROUP BY 倉儲明細表.執行單號 ORDER BY 倉儲明細表.執行單號");

    [Comm("倉儲司機紀錄")] static string 倉儲司機紀錄(Req q) => q.Column("SELECT 司機 FROM 倉儲司機 ORDER BY rowid");

    [Comm("倉儲車號紀錄")] static string 倉儲車號紀錄(Req q) => q.Column("SELECT 車牌號碼 FROM 倉儲車號 ORDER BY rowid");

    // awaiting approval
    [Comm("倉儲領料申請單據")] static string 倉儲領料申請單據(Req q) => WhDocuments(q, "倉儲明細表.審核人 = ''");

    // approved, not yet carried out
    [Comm("倉儲領料申請單據1")] static string 倉儲領料申請單據1(Req q) => WhDocuments(q, WhApproved + " AND 倉儲明細表.出庫日期 = ''");

    // Lines of document PA, names by PA1: [編號, 品名, 抬頭代號, 入庫數量, 出庫數量, 單位, 備註, 料號, 物料編號, 料號 (spec
    // values key), 規格庫, 使用地點, 倉庫, 申請人, 狀態, picture cache name 物料代號 _ 圖片版本].
    [Comm("倉儲領料申請明細")] static string 倉儲領料申請明細(Req q) =>
        q.Rows($"SELECT 倉儲明細表.編號, {ByLang("m.品名", "@PA1")}, m.抬頭代號, 倉儲明細表.入庫數量, 倉儲明細表.出庫數量, m.單位, " +
               $"倉儲明細表.備註, 倉儲明細表.料號, m.物料編號, 倉儲明細表.料號, m.規格庫, {WhSite}, 倉儲明細表.倉庫, 倉儲明細表.申請人, " +
               "倉儲明細表.狀態, m.物料代號, COALESCE(m.圖片版本, '') FROM 倉儲明細表 JOIN 物料規格 s ON s.料號 = 倉儲明細表.料號 " +
               "JOIN 物料 m ON m.物料代號 = s.物料代號 LEFT JOIN 合約 c ON c.合約號 = 倉儲明細表.合約號 " +
               "WHERE 倉儲明細表.執行單號 = @PA ORDER BY 倉儲明細表.編號");

    // Spec headers PA2 (抬頭代號) in language PA3 (簡體中文 reads 繁體中文): [抬頭代號, 欄1..欄8].
    [Comm("規格庫抬頭讀取")] static string 規格庫抬頭讀取(Req q) =>
        q.Row("SELECT 抬頭代號, COALESCE(欄1, ''), COALESCE(欄2, ''), COALESCE(欄3, ''), COALESCE(欄4, ''), COALESCE(欄5, ''), " +
              "COALESCE(欄6, ''), COALESCE(欄7, ''), COALESCE(欄8, '') FROM 物料規格抬頭 WHERE 抬頭代號 = @PA2 " +
              "AND 語言 = CASE WHEN @PA3 IN ('English', 'Indonesian') THEN @PA3 ELSE '繁體中文' END");

    // Spec values of 料號 PA4: [料號, 規格1..規格8], "" for an empty one.
    [Comm("規格庫抬頭讀取1")] static string 規格庫抬頭讀取1(Req q) =>
        q.Row("SELECT 料號, COALESCE(規格1, ''), COALESCE(規格2, ''), COALESCE(規格3, ''), COALESCE(規格4, ''), COALESCE(規格5, ''), " +
              "COALESCE(規格6, ''), COALESCE(規格7, ''), COALESCE(規格8, '') FROM 物料規格 WHERE 料號 = @PA4");

    // Approves the lines of document PA5 that await approval: approver PA6, date PA7.
    [Comm("倉儲明細表審核1")] static string 倉儲明細表審核1(Req q) =>
        q.Exec("UPDATE 倉儲明細表 SET 審核人 = @PA6, 審核日期 = @PA7 WHERE 執行單號 = @PA5 AND 審核人 = '' AND COALESCE(@PA6, '') <> ''");

    // Truck PA8 and driver PA9 of document PA5 (either may be "").
    [Comm("倉儲明細表審核2")] static string 倉儲明細表審核2(Req q) =>
        q.Exec("INSERT INTO 倉儲明細執行單號 (執行單號, 車牌號碼, 司機) VALUES (@PA5, COALESCE(@PA8, ''), COALESCE(@PA9, '')) " +
               "ON CONFLICT (執行單號) DO UPDATE SET 車牌號碼 = excluded.車牌號碼, 司機 = excluded.司機");

    // Voids the lines of document PA5 that await approval: 審核人 '作廢-' + PA6, date PA7.
    [Comm("倉儲明細表作廢")] static string 倉儲明細表作廢(Req q) =>
        q.Exec("UPDATE 倉儲明細表 SET 審核人 = '作廢-' || COALESCE(@PA6, ''), 審核日期 = @PA7 WHERE 執行單號 = @PA5 AND 審核人 = ''");
}
