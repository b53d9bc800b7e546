// Commands of scene 36 門禁紀錄表: the door controllers' events (門禁紀錄) by door or by person. All read-only.
namespace Server;

static partial class Commands
{
    // Doors: [門禁編號, 名稱 (繁/簡), 名稱英, 名稱印].
    [Comm("門禁位置清單")] static string 門禁位置清單(Req q) =>
        q.Rows("SELECT 門禁編號, 名稱, 名稱英, 名稱印 FROM 門禁位置 ORDER BY 門禁編號");

    // Card holders: [姓名], everyone with a registered card (level "00")...
    [Comm("門禁人員清單")] static string 門禁人員清單(Req q) =>
        q.Rows("SELECT DISTINCT c.姓名 FROM 門禁卡 c ORDER BY c.rowid");

    // ...and for the other levels only those still employed.
    [Comm("門禁人員清單1")] static string 門禁人員清單1(Req q) =>
        q.Rows("SELECT DISTINCT c.姓名 FROM 門禁卡 c JOIN 人員 p ON p.姓名 = c.姓名 WHERE p.在職 = 1 ORDER BY c.rowid");

    // Events of door PA, newest first: [card holder ('' = unregistered card), 時間, 結果].
    [Comm("門禁查詢")] static string 門禁查詢(Req q) =>
        q.Rows("SELECT COALESCE(c.姓名, ''), e.時間, e.結果 FROM 門禁紀錄 e LEFT JOIN 門禁卡 c ON c.卡號 = e.卡號 " +
               "WHERE e.門禁編號 = @PA ORDER BY e.時間 DESC, e.編號 DESC");

    // Events of person PA, newest first: [door 名稱, 名稱英, 名稱印, 時間, 結果].
    [Comm("門禁查詢1")] static string 門禁查詢1(Req q) =>
        q.Rows("SELECT d.名稱, d.名稱英, d.名稱印, e.時間, e.結果 FROM 門禁紀錄 e JOIN 門禁卡 c ON c.卡號 = e.卡號 " +
               "JOIN 門禁位置 d ON d.門禁編號 = e.門禁編號 WHERE c.姓名 = @PA ORDER BY e.時間 DESC, e.編號 DESC");
}
