// Scene 31 倉儲領料出庫: approved documents not yet carried out, their stored truck and driver, carrying a document
// out (who, when) and the line remarks edited there.
namespace Server;

static partial class Commands
{
    // approved, not yet carried out (the same documents as scene 30's second list)
    [Comm("倉儲領料出庫單據")] static string 倉儲領料出庫單據(Req q) => WhDocuments(q, WhApproved + " AND 倉儲明細表.出庫日期 = ''");

    // Truck and driver of document PA5: [車牌號碼, 司機].
    [Comm("倉儲領料查詢")] static string 倉儲領料查詢(Req q) =>
        q.Row("SELECT COALESCE(車牌號碼, ''), COALESCE(司機, '') FROM 倉儲明細執行單號 WHERE 執行單號 = @PA5");

    // Carries out the approved lines of document PA5: by PA6 on PA7.
    [Comm("倉儲領料出庫指定出庫")] static string 倉儲領料出庫指定出庫(Req q) =>
        q.Exec($"UPDATE 倉儲明細表 SET 出庫人 = @PA6, 出庫日期 = @PA7 WHERE 執行單號 = @PA5 AND {WhApproved} AND 出庫日期 = ''");

    [Comm("倉儲明細表備註修改")] static string 倉儲明細表備註修改(Req q) =>
        q.Exec("UPDATE 倉儲明細表 SET 備註 = COALESCE(@PA1, '') WHERE 編號 = @PA");
}
