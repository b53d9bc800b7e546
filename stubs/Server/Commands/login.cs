// Commands of the login screens (login.cs, qr.cs): password, QR card.
namespace Server;

static partial class Commands
{
    // Password check: "登入失敗" for a wrong pair; anything else is success (the client does not read it).
    [Comm("登入")] static string 登入(Req q) =>
        q.Text("SELECT COALESCE((SELECT '登入成功' FROM 人員 WHERE 帳號 = @帳號 AND 密碼 = @密碼 AND 在職 = 1), '登入失敗')");

    // "帳號錯誤", or for the QR path (ID = the account's own card) the stored password that it sends to 讀取; else
    // "密碼錯誤" (the client shows that when the answer is not the typed password).
    [Comm("登入1")] static string 登入1(Req q) =>
        q.Text("SELECT COALESCE((SELECT CASE WHEN QR卡號 = @ID THEN 密碼 ELSE '密碼錯誤' END FROM 人員 WHERE 帳號 = @帳號 AND 在職 = 1), '帳號錯誤')");

    // A QR card's text ID → its account, or "登入失敗".
    [Comm("QR")] static string QR(Req q) =>
        q.Text("SELECT COALESCE((SELECT 帳號 FROM 人員 WHERE QR卡號 = @ID AND 帳號 IS NOT NULL AND 在職 = 1), '登入失敗')");
}
