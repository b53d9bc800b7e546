// Scene 39 供應商資料修改: pending supplier bank/payee changes (供應商資料修改.狀態 '待審'), approve or reject.
namespace Server;

static partial class Commands
{
    // [0] 供應商編號 [1] 公司名稱 [2]-[5] current payee, bank, branch, account [6]-[9] requested ones
    [Comm("供應商資料主管審核清單")] static string 供應商資料主管審核清單(Req q) =>
        q.Rows(@"SELECT s.供應商編號, s.公司名稱, s.支付對象, s.銀行名稱, s.銀行支行, s.銀行帳號,
                 r.支付對象, r.銀行名稱, r.銀行支行, r.銀行帳號
                 FROM 供應商資料修改 r JOIN 供應商 s ON s.供應商編號 = r.供應商編號
                 WHERE r.狀態 = '待審' ORDER BY r.rowid");

    [Comm("供應商資料主管審核修改")] static string 供應商資料主管審核修改(Req q) =>
        q.Exec(@"UPDATE 供應商 SET 支付對象 = @PA1, 銀行名稱 = @PA2, 銀行支行 = @PA3, 銀行帳號 = @PA4
                 WHERE 供應商編號 = @PA AND EXISTS (SELECT 1 FROM 供應商資料修改 WHERE 供應商編號 = @PA AND 狀態 = '待審');
                 UPDATE 供應商資料修改 SET 狀態 = '核准', 審核日期 = strftime('%Y/%m/%d', 'now', 'localtime')
                 WHERE 供應商編號 = @PA AND 狀態 = '待審'");

    [Comm("供應商資料主管審核否決")] static string 供應商資料主管審核否決(Req q) =>
        q.Exec(@"UPDATE 供應商資料修改 SET 狀態 = '否決', 審核日期 = strftime('%Y/%m/%d', 'now', 'localtime')
                 WHERE 供應商編號 = @PA AND 狀態 = '待審'");
}
