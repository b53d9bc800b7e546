// Commands of the login screens (login.cs, qr.cs): password, QR card.
namespace Server;

static partial class Commands
{
    // Password check: "登入失敗" for a wrong pair; anything else is success (the client does not read it).
    [Comm("登入")] static string 登入(Req q) =>
        q.Text("SELECT COALESCE((SELECT '登入成功' FROM 人員 WHERE 帳號 = @帳號 AND 密碼 = @密碼 AND 在職 = 1), '登入失敗')");

    // The account's stored password (the client compares it, and the QR path sends it to 讀取), or "帳號錯誤".
    [Comm("登入1")] static string 登入1(Req q) =>
        q.Text("SELECT COALESCE((SELECT 密碼 FROM 人員 WHERE 帳號 = @帳號 AND 在職 = 1), '帳號錯誤')");

    // A QR card's text ID → its account, or "登入失敗".
    [Comm("QR")] static string QR(Req q) =>
        q.Text("SELECT COALESCE((SELECT 帳號 FROM 人員 WHERE QR卡號 = @ID AND 帳號 IS NOT NULL AND 在職 = 1), '登入失敗')");
}
