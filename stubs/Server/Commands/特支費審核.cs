// Commands of scene 34 特支費審核: approve or void the applications of scene 15 (特支費明細表 is in 特支費申請.cs).
namespace Server;

static partial class Commands
{
    // Applications awaiting a decision: [流水號, 申請時間, 申請人].
    [Comm("特支費未審清單")] static string 特支費未審清單(Req q) =>
        q.Rows("SELECT 流水號, 申請時間, 申請人 FROM 特支費控制表 WHERE COALESCE(審核人, '') = '' ORDER BY 流水號");

    // The decision on PA: PA1 approver, or '作廢-' + name for void; PA2 time.
    [Comm("特支費審核")] static string 特支費審核(Req q) =>
        q.Exec("UPDATE 特支費控制表 SET 審核人 = @PA1, 審核時間 = COALESCE(@PA2, '') WHERE 流水號 = @PA");
}
