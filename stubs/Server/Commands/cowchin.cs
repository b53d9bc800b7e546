// Commands of scene 10 (cowchin.cs): the attendance report. Punches are those of scenes 6/7 (打卡紀錄, ID = the card
// text = the employee code), holidays 假日, leave 請假資料 (scene 35). Times "HH:mm:ss", '' for an empty slot;
// the overtime and holiday flags are numbers (the screen compares them with 1 and 0).
namespace Server;

static partial class Commands
{
    [Comm("群組清單")] static string 群組清單(Req q) => q.Column("SELECT 組別 FROM 組別 ORDER BY 排序, 組別");

    // years with punches, this year first
    [Comm("年份")] static string 年份(Req q) =>
        q.Column("SELECT strftime('%Y', 'now', 'localtime') AS y UNION SELECT substr(日期, 1, 4) FROM 打卡紀錄 ORDER BY y DESC");

    // [員工名稱, 員工代碼, 員工崗位, 部門名稱]
    [Comm("考勤明細人員讀取")] static string 考勤明細人員讀取(Req q) =>
        q.Row("SELECT p.姓名, p.QR卡號, CAST(p.級別 AS INTEGER) || '.' || COALESCE(p.職稱, ''), COALESCE(d.部門名稱, p.部門) " +
              "FROM 人員 p LEFT JOIN 部門 d ON d.部門 = p.部門 WHERE p.QR卡號 = @ID");

    static string 星期(string day) => $"'星期' || substr('日一二三四五六', CAST(strftime('%w', replace({day}, '/', '-')) AS INTEGER) + 1, 1)";

    // one row a person for the day 日期: [部門, "級別.職稱 English", 姓名, 星期, 日期, slots 1-6, 加班, 假日, 假別,
    // 備註, 員工代碼]; 考勤查找表 by level (級別 '' = all), 考勤查找表1 by group (PA '' = all)
    static string 考勤一日(Req q, string where) => q.Rows(
        "SELECT COALESCE(d.部門名稱, p.部門), CAST(p.級別 AS INTEGER) || '.' || COALESCE(p.職稱, '') || ' ' || COALESCE(p.職稱英, ''), p.姓名, " +
        星期("@日期") + ", @日期, COALESCE(k.第一, ''), COALESCE(k.第二, ''), COALESCE(k.第三, ''), COALESCE(k.第四, ''), " +
        "COALESCE(k.第五, ''), COALESCE(k.第六, ''), COALESCE(k.加班, 0), EXISTS (SELECT 1 FROM 假日 WHERE 日期 = @日期), " +
        "COALESCE((SELECT 假別 FROM 請假資料 l WHERE l.姓名 = p.姓名 AND @日期 BETWEEN l.開始日期 AND l.結束日期 LIMIT 1), ''), " +
        "COALESCE(k.備註, ''), p.QR卡號 " +
        "FROM 人員 p LEFT JOIN 部門 d ON d.部門 = p.部門 LEFT JOIN 打卡紀錄 k ON k.ID = p.QR卡號 AND k.日期 = @日期 " +
        "WHERE p.在職 = 1 AND p.QR卡號 IS NOT NULL AND " + where + " ORDER BY p.部門, p.級別, p.rowid");

    [Comm("考勤查找表")] static string 考勤查找表(Req q) =>
        考勤一日(q, "(COALESCE(@級別, '') = '' OR CAST(p.級別 AS INTEGER) = CAST(@級別 AS INTEGER))");

    [Comm("考勤查找表1")] static string 考勤查找表1(Req q) => 考勤一日(q, "(COALESCE(@PA, '') = '' OR p.組別 = @PA)");

    // one row a day of the month 日期 (yyyy/MM) for the employee ID: [星期, 日期, slots 1-6, 加班, 假日, ID, 備註, 假別]
    [Comm("考勤明細表")] static string 考勤明細表(Req q) => q.Rows(
        "WITH RECURSIVE m(n) AS (SELECT 1 UNION ALL SELECT n + 1 FROM m WHERE n < " +
        "CAST(strftime('%d', date(replace(@日期, '/', '-') || '-01', '+1 month', '-1 day')) AS INTEGER)), " +
        "days(日) AS (SELECT @日期 || '/' || printf('%02d', n) FROM m) " +
        "SELECT " + 星期("days.日") + ", days.日, COALESCE(k.第一, ''), COALESCE(k.第二, ''), COALESCE(k.第三, ''), " +
        "COALESCE(k.第四, ''), COALESCE(k.第五, ''), COALESCE(k.第六, ''), COALESCE(k.加班, 0), " +
        "EXISTS (SELECT 1 FROM 假日 h WHERE h.日期 = days.日), @ID, COALESCE(k.備註, ''), " +
        "COALESCE((SELECT l.假別 FROM 請假資料 l JOIN 人員 p ON p.姓名 = l.姓名 WHERE p.QR卡號 = @ID " +
        "AND days.日 BETWEEN l.開始日期 AND l.結束日期 LIMIT 1), '') " +
        "FROM days LEFT JOIN 打卡紀錄 k ON k.ID = @ID AND k.日期 = days.日 ORDER BY days.日");
}
