// Commands of scenes 6/7 (dacar.cs): punching in and out with a QR card (ID = the card text, 人員.QR卡號).
namespace Server;

static partial class Commands
{
    // [姓名, "級別.職稱/English title"] of the card's person, [] for an unknown card
    [Comm("打卡人員資料讀取")] static string 打卡人員資料讀取(Req q) =>
        q.Row("SELECT 姓名, CAST(級別 AS INTEGER) || '.' || COALESCE(職稱, '') || '/' || COALESCE(職稱英, '') FROM 人員 WHERE QR卡號 = @ID AND 在職 = 1");

    // the six punch slots of the day ("HH:mm:ss" or ''), [] when the day has no record
    [Comm("打卡人員明細讀取")] static string 打卡人員明細讀取(Req q) =>
        q.Row("SELECT 第一, 第二, 第三, 第四, 第五, 第六 FROM 打卡紀錄 WHERE ID = @ID AND 日期 = @日期");

    // the day's record with its first punch (a record already there is kept)
    [Comm("打卡第一格")] static string 打卡第一格(Req q) =>
        q.Exec("INSERT INTO 打卡紀錄 (ID, 日期, 第一) VALUES (@ID, @日期, @時間) ON CONFLICT (ID, 日期) DO NOTHING");

    // one more punch into slot 第X次 (第一..第六) of the day's record, if that slot is still empty
    static readonly string[] 打卡格 = { "第一", "第二", "第三", "第四", "第五", "第六" };
    [Comm("打卡記錄寫入")] static string 打卡記錄寫入(Req q)
    {
        var slot = q["第X次"];
        if (Array.IndexOf(打卡格, slot) < 0) throw new ArgumentException("第X次: " + slot);
        return q.Exec($"INSERT INTO 打卡紀錄 (ID, 日期) VALUES (@ID, @日期) ON CONFLICT (ID, 日期) DO NOTHING; " +
                      $"UPDATE 打卡紀錄 SET {slot} = @時間 WHERE ID = @ID AND 日期 = @日期 AND {slot} = ''");
    }
}
