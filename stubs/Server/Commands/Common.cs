// Commands that many screens call: maintenance flag, version, help-page counter, LINE/WhatsApp notices.
using System.Text.RegularExpressions;

namespace Server;

static partial class Commands
{
    // "系統更新" only while the stored maintenance flag is on (login shows its update panel, screens go back to login).
    [Comm("更新")] static string 更新(Req q) => q.Text("SELECT '系統更新' FROM 系統設定 WHERE 維護 = 1");

    // The current app version; '' or the app's own lets login go on.
    [Comm("版本號")] static string 版本號(Req q) => q.Text("SELECT 版本號 FROM 系統設定");

    // Help-page counter per person PB1, page PB2, year PB5, month PB6: [人員, 頁面, 次數, 顯示次數, 年, 月] or [].
    [Comm("說明顯示查詢")] static string 說明顯示查詢(Req q) =>
        q.Row("SELECT 人員, 頁面, 次數, 顯示次數, 年, 月 FROM 說明顯示 WHERE 人員 = @PB1 AND 頁面 = @PB2 AND 年 = @PB5 AND 月 = @PB6");

    [Comm("說明顯示新增")] static string 說明顯示新增(Req q) =>
        q.Exec("INSERT OR REPLACE INTO 說明顯示 (人員, 頁面, 次數, 顯示次數, 年, 月) VALUES (@PB1, @PB2, @PB3, @PB4, @PB5, @PB6)");

    [Comm("說明顯示修改")] static string 說明顯示修改(Req q) =>
        q.Exec("UPDATE 說明顯示 SET 次數 = @PB3, 顯示次數 = @PB4 WHERE 人員 = @PB1 AND 頁面 = @PB2 AND 年 = @PB5 AND 月 = @PB6");

    // Who gets notice PA9 among the people named PA10: [姓名, token, 語言, 電話1..3, LINE, WhatsApp, Message] or [].
    [Comm("LINE_搜尋符合通知對象")] static string LINE_搜尋符合通知對象(Req q) =>
        q.Row("SELECT 姓名, LINE權杖, 語言, 電話1, 電話2, 電話3, LINE, WhatsApp, Message FROM 通知對象 " +
              "WHERE 姓名 = @PA10 AND (代號 = @PA9 OR 代號 = '*') ORDER BY 代號 = '*'");

    // The text parts of notice PA9: [代號, 格式, A, B, C] or [].
    [Comm("LINE_通知內容")] static string LINE_通知內容(Req q) =>
        q.Row("SELECT 代號, 格式, A, B, C FROM 通知內容 WHERE 代號 = @PA9");

    // Stand-in of the LINE/WhatsApp/Message sender: stores the message, sends nothing.
    [Comm("LINE_發送內容")] static string LINE_發送內容(Req q) =>
        q.Exec("INSERT INTO LINE發送紀錄 (對象, 內容, 代碼, 語言, 管道) VALUES (@PA4, @PA5, @PA6, @PA7, @PA8)");

    // One condition of a list screen's filter: [WHERE|AND|OR] (( column [NOT] LIKE N'value' )).
    static readonly Regex FilterPart = new(@"\G\s*(WHERE|AND|OR)?\s*(\(*)\s*([\p{L}\p{N}_.]+)\s+(NOT\s+)?LIKE\s+N?'((?:[^']|'')*)'\s*(\)*)",
        RegexOptions.IgnoreCase);

    // The filter a screen sends (PA), read as conditions on the named columns only, each value bound as @F0, @F1…,
    // so no SQL of the caller's runs; anything else is refused.
    static (string Sql, (string, object)[] Values) Filter(string filter, params string[] columns)
    {
        filter ??= "";
        var sql = new System.Text.StringBuilder();
        var values = new List<(string, object)>();
        int end = 0;
        for (var m = FilterPart.Match(filter); m.Success; end = m.Index + m.Length, m = m.NextMatch())
        {
            if (!columns.Contains(m.Groups[3].Value)) throw new ArgumentException("PA filters an unknown column");
            var name = $"F{values.Count}";
            values.Add((name, m.Groups[5].Value.Replace("''", "'")));
            sql.Append($" {m.Groups[1].Value} {m.Groups[2].Value}{m.Groups[3].Value} {m.Groups[4].Value}LIKE @{name}{m.Groups[6].Value}");
        }
        if (filter.Substring(end).Trim() != "") throw new ArgumentException("PA is not a filter");
        return (sql.ToString(), values.ToArray());
    }
}
