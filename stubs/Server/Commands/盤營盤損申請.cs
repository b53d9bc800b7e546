// Scene 33 盤營盤損申請 (menu 盤盈盤損申請): a stock-count document WH-yyyyMMdd-NNN, with a contract or an
// authorisation code, and its 盤損出庫 / 盤盈入庫 lines in 倉儲明細表 (approved on scene 30, carried out on 31, shown on 32).
namespace Server;

static partial class Commands
{
    // Open contracts of client PA: [合約號 "B-A D-N", 甲方, 工程地點, 立約日期, 工程主管, 工程名稱, 工程名稱英].
    [Comm("合約清單倉儲用")] static string 合約清單倉儲用(Req q) =>
        q.Rows("SELECT 合約號, 甲方, COALESCE(工程地點, ''), COALESCE(立約日期, ''), COALESCE(工程主管, ''), 工程名稱, 工程名稱英 " +
               "FROM 合約 WHERE 甲方 = @PA AND COALESCE(結案, 0) = 0 AND COALESCE(報價狀態, '') <> '作廢' ORDER BY 合約號");

    // Contracts that already have warehouse lines.
    [Comm("合約倉儲物料")] static string 合約倉儲物料(Req q) =>
        q.Column("SELECT DISTINCT 合約號 FROM 倉儲明細表 WHERE 合約號 <> '' ORDER BY 合約號");

    // The authorisation code PA is used up (授權碼驗證 no longer answers "有").
    [Comm("授權使用")] static string 授權使用(Req q) => q.Exec("UPDATE 授權碼 SET 已使用 = 1 WHERE 授權碼 = @PA");

    // "有" when document number PA is taken.
    [Comm("執行單號驗證")] static string 執行單號驗證(Req q) => q.Text("SELECT '有' FROM 倉儲明細執行單號 WHERE 執行單號 = @PA");

    [Comm("倉儲明細執行單號新增")] static string 倉儲明細執行單號新增(Req q) =>
        q.Exec("INSERT OR IGNORE INTO 倉儲明細執行單號 (執行單號) VALUES (@PA)");

    // Spec PA19 (料號): [料號, 最大庫存量, total in, total out] over the lines carried out (null when there are none).
    [Comm("物料狀況查詢")] static string 物料狀況查詢(Req q) =>
        q.Row("SELECT s.料號, COALESCE(s.最大庫存量, 0), (SELECT SUM(入庫數量) FROM 倉儲明細表 WHERE 料號 = s.料號 AND 出庫日期 <> ''), " +
              "(SELECT SUM(出庫數量) FROM 倉儲明細表 WHERE 料號 = s.料號 AND 出庫日期 <> '') FROM 物料規格 s WHERE s.料號 = @PA19");

    // "n" when 料號 PA1 is not on document PA yet.
    [Comm("倉儲明細表確認單據是否申請")] static string 倉儲明細表確認單據是否申請(Req q) =>
        q.Text("SELECT CASE WHEN EXISTS (SELECT 1 FROM 倉儲明細表 WHERE 執行單號 = @PA AND 料號 = @PA1) THEN 'y' ELSE 'n' END");

    // The highest line id ("WH" + 9 digits), "n" when there is none.
    [Comm("倉儲明細表最後一筆資料")] static string 倉儲明細表最後一筆資料(Req q) => q.Text("SELECT COALESCE(MAX(編號), 'n') FROM 倉儲明細表");

    // A line: PA id, PA1 document, PA2/PA3 warehouse (倉儲資料 [0], [1]), PA4 料號, PA5 quantity, PA6 applicant, PA7 date,
    // PA9 contract or authorisation code, PA10 B方, PA11 A方, PA12 Dates, PA13 Nos (PA8 repeats A方).
    static string WhCountLine(Req q, string state, string quantity) =>
        q.Exec($"INSERT INTO 倉儲明細表 (編號, 執行單號, 倉庫編號, 倉庫, 料號, {quantity}, 狀態, 申請人, 申請日期, 合約號, B方, A方, Dates, Nos) " +
               "VALUES (@PA, @PA1, COALESCE(@PA2, ''), COALESCE(@PA3, ''), @PA4, CAST(@PA5 AS REAL), @state, COALESCE(@PA6, ''), " +
               "COALESCE(@PA7, ''), COALESCE(@PA9, ''), COALESCE(@PA10, ''), COALESCE(@PA11, ''), COALESCE(@PA12, ''), COALESCE(@PA13, ''))",
               ("state", state));

    [Comm("倉儲明細表盤損出庫新增")] static string 倉儲明細表盤損出庫新增(Req q) => WhCountLine(q, "盤損出庫", "出庫數量");

    [Comm("倉儲明細表盤盈入庫新增")] static string 倉儲明細表盤盈入庫新增(Req q) => WhCountLine(q, "盤盈入庫", "入庫數量");

    // Lines of document PA, names by PA1: [編號, 品名, 入庫數量, 出庫數量, 單位, 備註, 料號, 狀態, 倉庫, 抬頭代號,
    // 規格1..規格8, 物料編號, picture cache name 物料代號 _ 圖片版本].
    [Comm("盤盈盤損申請明細")] static string 盤盈盤損申請明細(Req q) =>
        q.Rows($"SELECT d.編號, {ByLang("m.品名", "@PA1")}, d.入庫數量, d.出庫數量, m.單位, d.備註, d.料號, d.狀態, d.倉庫, m.抬頭代號, " +
               "COALESCE(s.規格1, ''), COALESCE(s.規格2, ''), COALESCE(s.規格3, ''), COALESCE(s.規格4, ''), COALESCE(s.規格5, ''), " +
               "COALESCE(s.規格6, ''), COALESCE(s.規格7, ''), COALESCE(s.規格8, ''), m.物料編號, m.物料代號, COALESCE(m.圖片版本, '') " +
               "FROM 倉儲明細表 d JOIN 物料規格 s ON s.料號 = d.料號 JOIN 物料 m ON m.物料代號 = s.物料代號 " +
               "WHERE d.執行單號 = @PA ORDER BY d.編號");

    [Comm("盤盈盤損申請明細單項備註修改")] static string 盤盈盤損申請明細單項備註修改(Req q) =>
        q.Exec("UPDATE 倉儲明細表 SET 備註 = COALESCE(@PA1, '') WHERE 編號 = @PA");

    [Comm("盤盈盤損申請明細單項刪除")] static string 盤盈盤損申請明細單項刪除(Req q) => q.Exec("DELETE FROM 倉儲明細表 WHERE 編號 = @PA");

    // Voiding a document on scene 33 deletes it: its number, then its lines.
    [Comm("倉儲明細執行單號刪除")] static string 倉儲明細執行單號刪除(Req q) => q.Exec("DELETE FROM 倉儲明細執行單號 WHERE 執行單號 = @PA");

    [Comm("倉儲明細表刪除")] static string 倉儲明細表刪除(Req q) => q.Exec("DELETE FROM 倉儲明細表 WHERE 執行單號 = @PA");
}
