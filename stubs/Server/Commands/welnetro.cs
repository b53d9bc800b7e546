// Commands of scene 5 (welnetro, contract quotation review); 合約內容 / 合約報價係數 / 報價內容 / 報價明細 are also
// read by scene 14 (welnetro1). Tables 合約, 客戶, 合約報價係數, 報價內容, 報價明細.
namespace Server;

static partial class Commands
{
    // Contracts whose quotation is still pending (neither released nor void): [[合約號],..].
    [Comm("審核清單")] static string 審核清單(Req q) =>
        q.Rows("SELECT 合約號 FROM 合約 WHERE 報價狀態 = '待審' ORDER BY rowid");

    // Header of contract 字: [合約號, 客戶, 客戶負責人, 工程地點, 客戶地址, 工程名稱, 工程名稱英, 公司名稱, 公司負責人, 公司地址].
    [Comm("合約內容")] static string 合約內容(Req q) =>
        q.Row("SELECT c.合約號, c.甲方, k.負責人, c.工程地點, k.地址, c.工程名稱, c.工程名稱英, c.公司名稱, c.公司負責人, c.公司地址 " +
              "FROM 合約 c LEFT JOIN 客戶 k ON k.客戶名稱 = c.甲方 WHERE c.合約號 = @字");

    // Coefficients of contract 編號: [合約號, 係數編號, 名稱, 值 (text), 單位 "%"/"RP"], in id order (工資利潤 before 材料係數).
    [Comm("合約報價係數")] static string 合約報價係數(Req q) =>
        q.Rows("SELECT 合約號, 係數編號, 係數名稱, 係數值, 單位 FROM 合約報價係數 WHERE 合約號 = @編號 ORDER BY 係數編號");

    // Summary lines: [項次, 標記, 說明, 單位, 數量, 單價, 金額, 備註, 連結] (numbers as numeric text).
    [Comm("報價內容")] static string 報價內容(Req q) =>
        q.Rows("SELECT 項次, 標記, 說明, 單位, 數量, 單價, 金額, 備註, 連結 FROM 報價內容 WHERE 合約號 = @編號 ORDER BY 項次");

    // Detail lines, 62 cells each: [0] 項次 [1] 標記 [2] 品名 (English for 語言 English/Indonesian) [3] 單位 [7] 備註 [8] 數量
    // [9] 工資單價 [13] 材料單價 [18] 連結 [19] 規格 [32] 材料係數名 [33] 計算 (number, 0 = priced) [60] 工資利潤名 [61] 工資係數名;
    // the cells the client recomputes are 0.
    [Comm("報價明細")] static string 報價明細(Req q)
    {
        var cells = new string[62];
        for (int i = 0; i < cells.Length; i++) cells[i] = i is >= 4 and <= 17 ? "0" : "''";
        cells[0] = "項次"; cells[1] = "標記";
        cells[2] = "CASE WHEN @語言 IN ('English', 'Indonesian') AND 品名英 <> '' THEN 品名英 ELSE 品名 END";
        cells[3] = "單位"; cells[7] = "備註"; cells[8] = "數量"; cells[9] = "工資單價"; cells[13] = "材料單價";
        cells[18] = "連結"; cells[19] = "規格"; cells[32] = "材料係數名"; cells[33] = "計算";
        cells[60] = "工資利潤名"; cells[61] = "工資係數名";
        return q.Rows("SELECT " + string.Join(", ", cells) + " FROM 報價明細 WHERE 合約號 = @編號 ORDER BY 項次");
    }

    // Saves coefficient PA4 of contract PA3 with value PA1.
    [Comm("合約係數修改")] static string 合約係數修改(Req q) =>
        q.Exec("UPDATE 合約報價係數 SET 係數值 = @PA1 WHERE 係數編號 = @PA4 AND 合約號 = @PA3");

    // Releases / voids the pending quotation of contract 編號; either way it leaves 審核清單.
    [Comm("報價放行")] static string 報價放行(Req q) =>
        q.Exec("UPDATE 合約 SET 報價狀態 = '放行' WHERE 合約號 = @編號 AND 報價狀態 = '待審'");

    [Comm("報價作廢")] static string 報價作廢(Req q) =>
        q.Exec("UPDATE 合約 SET 報價狀態 = '作廢' WHERE 合約號 = @編號 AND 報價狀態 = '待審'");
}
