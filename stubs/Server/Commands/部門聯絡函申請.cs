// Commands of scene 35 (部門聯絡函申請): liaison letters (部門聯絡函, LI-yyyyMMdd-NNN) and the vehicle (車輛外出明細),
// going-out and leave (人員外出明細, 請假資料) records filed with them. Departments and people are those of scene 4.
namespace Server;

static partial class Commands
{
    [Comm("職務代理人下拉")] static string 職務代理人下拉(Req q) =>
        q.Column("SELECT 姓名 FROM 人員 WHERE 在職 = 1 ORDER BY 部門, 級別, rowid");

    // [車輛代號 (4 characters, sent back), ' 車型', ' 車牌']: the option text is the three joined
    [Comm("車輛下拉")] static string 車輛下拉(Req q) =>
        q.Rows("SELECT 車輛代號, ' ' || 車型, ' ' || 車牌 FROM 車輛 ORDER BY 車輛代號");

    // [department digit, supervisor] of personnel (管理部, 部門編號 3): preselected for vehicle, leave and going-out
    [Comm("讀取人事主管")] static string 讀取人事主管(Req q) =>
        q.Row("SELECT substr(d.部門, 1, 1), (SELECT 姓名 FROM 人員 WHERE 部門 = d.部門 AND 在職 = 1 ORDER BY 級別, rowid LIMIT 1) " +
              "FROM 部門 d WHERE d.部門編號 = 3");

    [Comm("部門下拉")] static string 部門下拉(Req q) => q.Column("SELECT 部門 FROM 部門 ORDER BY 部門編號");

    [Comm("人員下拉")] static string 人員下拉(Req q) =>
        q.Column("SELECT 姓名 FROM 人員 WHERE 部門 = @PA AND 在職 = 1 ORDER BY 級別, rowid");

    // PA: "" or the screen's WHERE filter (SQL Server N'..' literals), read on its columns only
    [Comm("部門聯絡函清單")] static string 部門聯絡函清單(Req q)
    {
        var where = Filter(q["PA"], "主題", "聯絡事項", "審核人", "申請核准", "申請部門");
        return q.Rows("SELECT 聯絡函單號, 申請部門, 申請人, 申請日期, 聯絡部門, 聯絡人, 主題, 聯絡事項, 擬辦, 建議 FROM 部門聯絡函 " +
                      where.Sql + " ORDER BY 聯絡函單號 DESC", where.Values);
    }

    [Comm("部門聯絡函單號驗證")] static string 部門聯絡函單號驗證(Req q) =>
        q.Text("SELECT CASE WHEN EXISTS (SELECT 1 FROM 部門聯絡函 WHERE 聯絡函單號 = @PA) THEN '有' ELSE '無' END");

    // the reserved, still empty letter: number, department, applicant, date
    [Comm("部門聯絡函單號新增")] static string 部門聯絡函單號新增(Req q) =>
        q.Exec("INSERT INTO 部門聯絡函 (聯絡函單號, 申請部門, 申請人, 申請日期) VALUES (@PA, @PA1, @PA2, @PA3)");

    // contact department (PA1; PA2 is the same), contact person, subject, body
    [Comm("部門聯絡函修改聯絡事項")] static string 部門聯絡函修改聯絡事項(Req q) =>
        q.Exec("UPDATE 部門聯絡函 SET 聯絡部門 = @PA1, 聯絡人 = @PA3, 主題 = @PA4, 聯絡事項 = @PA5 WHERE 聯絡函單號 = @PA");

    // a letter and what was filed with it
    [Comm("部門聯絡函刪除")] static string 部門聯絡函刪除(Req q) =>
        q.Exec("DELETE FROM 部門聯絡函 WHERE 聯絡函單號 = @PA; DELETE FROM 請假資料 WHERE 聯絡函單號 = @PA; " +
               "DELETE FROM 車輛外出明細 WHERE 聯絡函單號 = @PA; DELETE FROM 人員外出明細 WHERE 聯絡函單號 = @PA");

    // the department-level approval: approver (or "Lulus secara otomatis"), date, 建議
    [Comm("部門聯絡函部門主管外發審核")] static string 部門聯絡函部門主管外發審核(Req q) =>
        q.Exec("UPDATE 部門聯絡函 SET 審核人 = @PA1, 審核日期 = @PA2, 建議 = COALESCE(@PA3, '') WHERE 聯絡函單號 = @PA");

    [Comm("請假資料寫入")] static string 請假資料寫入(Req q) =>
        q.Exec("INSERT INTO 請假資料 (聯絡函單號, 姓名, 開始日期, 結束日期, 天數, 代理人) VALUES (@PA, @PA1, @PA2, @PA3, @PA4, COALESCE(@PA5, ''))");

    // the last id, or "n" when there is none (the screen counts on from it)
    [Comm("車輛外出最後一筆流水號")] static string 車輛外出最後一筆流水號(Req q) =>
        q.Text("SELECT COALESCE(MAX(編號), 'n') FROM 車輛外出明細");
    [Comm("人員外出最後一筆流水號")] static string 人員外出最後一筆流水號(Req q) =>
        q.Text("SELECT COALESCE(MAX(編號), 'n') FROM 人員外出明細");

    // id, car code, start, end (yyyyMMddHHmmss), place, letter
    [Comm("車輛外出明細新增")] static string 車輛外出明細新增(Req q) =>
        q.Exec("INSERT INTO 車輛外出明細 (編號, 車輛代號, 開始, 結束, 地點, 聯絡函單號) VALUES (@PA, @PA1, @PA2, @PA3, COALESCE(@PA4, ''), @PA5)");

    // id, login account, start, end, 外出/請假, letter, place
    [Comm("人員外出明細新增")] static string 人員外出明細新增(Req q) =>
        q.Exec("INSERT INTO 人員外出明細 (編號, 帳號, 開始, 結束, 類別, 聯絡函單號, 地點) VALUES (@PA, @PA1, @PA2, @PA3, @PA4, @PA5, COALESCE(@PA6, ''))");

    [Comm("車輛外出明細外發審核")] static string 車輛外出明細外發審核(Req q) =>
        q.Exec("UPDATE 車輛外出明細 SET 審核 = 1 WHERE 聯絡函單號 = @PA");
    [Comm("人員外出明細外發審核")] static string 人員外出明細外發審核(Req q) =>
        q.Exec("UPDATE 人員外出明細 SET 審核 = 1 WHERE 聯絡函單號 = @PA");
}
