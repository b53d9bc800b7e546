// Commands of scene 29 (工程材料表, engineering material list by client and contract).
namespace Server;

static partial class Commands
{
    // 35-cell rows, one per contract of client PA (of supervisor PA1 when sent; void quotations left out):
    // [0] 合約號 [1] 甲方 [5] 工程名稱 [6] 工程名稱英 [16] 合約工期 [24] 立約日期 [29] 驗收開始 [30] 驗收結果
    // [32] 驗收備註 [33] 驗收完成 [34] 保固月數; the other cells are null.
    [Comm("合約驗收清單4")] static string 合約驗收清單4(Req q)
    {
        var cells = new string[35];
        for (int i = 0; i < cells.Length; i++) cells[i] = "NULL";
        cells[0] = "合約號"; cells[1] = "甲方"; cells[5] = "工程名稱"; cells[6] = "工程名稱英"; cells[16] = "合約工期";
        cells[24] = "立約日期"; cells[29] = "驗收開始"; cells[30] = "驗收結果"; cells[32] = "驗收備註";
        cells[33] = "驗收完成"; cells[34] = "保固月數";
        return q.Rows("SELECT " + string.Join(", ", cells) + " FROM 合約 WHERE 甲方 = @PA AND 報價狀態 <> '作廢' " +
                      "AND (@PA1 IS NULL OR 工程主管 = @PA1) ORDER BY rowid");
    }

    // Material lines of contract PA2 (its quotation detail lines, subtotal rows left out):
    // [品名 (English for PA3 English/Indonesian), 規格, 單位, 數量].
    [Comm("合約驗收明細表")] static string 合約驗收明細表(Req q) =>
        q.Rows("SELECT CASE WHEN @PA3 IN ('English', 'Indonesian') AND 品名英 <> '' THEN 品名英 ELSE 品名 END, 規格, 單位, 數量 " +
               "FROM 報價明細 WHERE 合約號 = @PA2 AND 標記 <> '*' ORDER BY 項次");
}
