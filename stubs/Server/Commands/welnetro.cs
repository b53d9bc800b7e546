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
    // [9] 工資單價 [13] 材料單價 [18] 連結 [19] 規格 [32] 材料係數名 [33] 計算 (number, 0 = priced) [60] 工資利潤名 [61] 工資係數名.
    // [4]-[6] and [9]-[17] are priced here with the coefficients as the screens price them (scene 5/14 redo it, the old
    // test screen shows them): [9]/[13] RP coefficients named in [61]/[32]; [10] = [8]×[9]; [11] = [9]×labour % / 100;
    // [12] = [11]×[8]; [14] = [8]×[13]; [15] = [13]×material % / 100; [16] = [15]×[8]; [17] = [16]+[12]−[14]−[10];
    // [5] = [11]+[15]; [6] = [5]×[8]; a "*" row holds the sums of the rows above it.
    [Comm("報價明細")] static string 報價明細(Req q)
    {
        var coef = System.Text.Json.JsonDocument.Parse(q.Rows("SELECT 係數名稱, CAST(係數值 AS REAL), 單位 FROM 合約報價係數 WHERE 合約號 = @編號 ORDER BY 係數編號"))
            .RootElement.EnumerateArray().Select(r => (Name: r[0].GetString(), Value: r[1].GetDouble(), Unit: r[2].GetString())).ToList();
        double 工資利潤 = 0, 材料係數 = 0, 選擇係數 = 0;
        foreach (var c in coef)
        {
            if (c.Name == "工資利潤") 工資利潤 = c.Value;
            if (c.Name == "材料係數") { 材料係數 = c.Value; break; }
        }
        var rows = System.Text.Json.JsonDocument.Parse(q.Rows(
            "SELECT 項次, 標記, CASE WHEN @語言 IN ('English', 'Indonesian') AND 品名英 <> '' THEN 品名英 ELSE 品名 END, 單位, 備註, " +
            "數量, 工資單價, 材料單價, 連結, 規格, 材料係數名, 計算, 工資利潤名, 工資係數名 FROM 報價明細 WHERE 合約號 = @編號 ORDER BY 項次")).RootElement;
        var answer = new List<object[]>();
        var sum = new double[18];
        foreach (var r in rows.EnumerateArray())
        {
            var x = new object[62];
            for (int i = 0; i < x.Length; i++) x[i] = "";
            x[0] = r[0].GetInt64(); x[1] = r[1].GetString(); x[2] = r[2].GetString(); x[3] = r[3].GetString(); x[7] = r[4].GetString();
            x[18] = r[8].GetString(); x[19] = r[9].GetString(); x[32] = r[10].GetString(); x[33] = r[11].GetInt64();
            x[60] = r[12].GetString(); x[61] = r[13].GetString();
            double qty = r[5].GetDouble(), 工資 = r[6].GetDouble(), 材料 = r[7].GetDouble();
            bool priced = r[11].GetInt64() == 0;
            string 材料名 = (string)x[32], 利潤名 = (string)x[60], 工資名 = (string)x[61];
            foreach (var c in coef) if (c.Name == 工資名 && c.Unit == "RP") { 工資 = c.Value; break; }
            double v11 = 0;
            if (priced)
            {
                if (利潤名 == "") v11 = 工資 * 工資利潤 / 100;
                else foreach (var c in coef)
                    {
                        if (c.Name == 利潤名 && c.Unit == "%") v11 = 工資 * c.Value / 100;
                        else if (c.Name == 利潤名 && c.Unit == "RP") v11 = 工資 * 工資利潤 / 100;
                    }
            }
            foreach (var c in coef) if (c.Name == 材料名 && c.Unit == "RP") { 材料 = c.Value; break; }
            if (材料名 == "") 選擇係數 = 100;
            else foreach (var c in coef)
                {
                    if (c.Name == 材料名 && c.Unit == "%") { 選擇係數 = c.Value; break; }
                    if (c.Name == 材料名 && c.Unit == "RP") 選擇係數 = 材料係數;
                }
            double v15 = priced ? 材料 * 選擇係數 / 100 : 0;
            var v = new double[18];
            v[4] = qty; v[9] = 工資; v[10] = qty * 工資; v[11] = v11; v[12] = v11 * qty; v[13] = 材料; v[14] = qty * 材料;
            v[15] = v15; v[16] = v15 * qty; v[17] = v[16] + v[12] - v[14] - v[10];
            v[5] = priced ? v11 + v15 : 0; v[6] = v[5] * qty;
            if ((string)x[1] == "*")
            {
                foreach (int k in new[] { 6, 10, 12, 14, 16, 17 }) { v[k] = sum[k]; sum[k] = 0; }
            }
            else foreach (int k in new[] { 6, 10, 12, 14, 16, 17 }) sum[k] += v[k];
            for (int k = 4; k <= 17; k++) if (k != 7 && k != 8) x[k] = v[k];
            x[8] = qty;
            answer.Add(x);
        }
        var cells = string.Join(", ", Enumerable.Range(0, 62).Select(i => $"json_extract(value, '$[{i}]')"));
        return q.Rows($"SELECT {cells} FROM json_each(@報價明細) ORDER BY key",
            ("報價明細", System.Text.Json.JsonSerializer.Serialize(answer)));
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
