// Commands of the main menu (Main.cs): the person's permission row.
namespace Server;

static partial class Commands
{
    // [人員, P1..P128, 級別, 部門] of the account 帳號 with password 密碼, or [] for a wrong pair.
    [Comm("讀取")] static string 讀取(Req q) =>
        q.Row("SELECT p.*, u.級別, u.部門 FROM 人員 u JOIN 權限 p ON p.人員 = u.姓名 WHERE u.帳號 = @帳號 AND u.密碼 = @密碼");
}
