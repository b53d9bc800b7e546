// Commands of scene 38 財務單最高主管審核: the top manager approves or voids the payment forms (財務單) awaiting him.
namespace Server;

static partial class Commands
{
    // Forms awaiting the top manager, all or of company PA (MIVETRO / VALMELOR), in the column order the screen reads:
    // [財務單號, 支付日期, 申請人, 支付單號, 公司, 會計科目, 金額, 申請內容, 幣別, 支付對象, 核准人, 核准時間, 付款方式,
    //  銀行帳號, 銀行名稱, 銀行支行, 備註, 檢查, 確認, 申請時間].
    [Comm("財務單最高主管審核清單")] static string 財務單最高主管審核清單(Req q) =>
        q.Rows("SELECT 財務單號, 支付日期, 申請人, 支付單號, 公司, 會計科目, 金額, 申請內容, 幣別, 支付對象, 核准人, 核准時間, " +
               "付款方式, 銀行帳號, 銀行名稱, 銀行支行, 備註, 檢查, 確認, 申請時間 FROM 財務單 " +
               "WHERE 狀態 = '待核' AND (COALESCE(@PA, '') = '' OR 公司 = @PA) ORDER BY 支付日期, 財務單號");

    // Account PA: [科目代號, name in PA1's language]; Chinese (繁/簡) reads 科目名稱.
    [Comm("財務單最高主管快科")] static string 財務單最高主管快科(Req q) =>
        q.Row("SELECT 科目代號, CASE @PA1 WHEN 'English' THEN 科目名稱英 WHEN 'Indonesian' THEN 科目名稱印 ELSE 科目名稱 END " +
              "FROM 會計科目 WHERE 科目代號 = @PA");

    // Decision of PA (the top manager) on the form with 支付單號 PA1.
    [Comm("財務單最高主管核准")] static string 財務單最高主管核准(Req q) =>
        q.Exec("UPDATE 財務單 SET 狀態 = '核准', 最高主管 = @PA, 最高主管時間 = strftime('%Y/%m/%d-%H:%M:%S', 'now', 'localtime') " +
               "WHERE 支付單號 = @PA1 AND 狀態 = '待核'");

    [Comm("財務單最高主管作廢")] static string 財務單最高主管作廢(Req q) =>
        q.Exec("UPDATE 財務單 SET 狀態 = '作廢', 最高主管 = @PA, 最高主管時間 = strftime('%Y/%m/%d-%H:%M:%S', 'now', 'localtime') " +
               "WHERE 支付單號 = @PA1 AND 狀態 = '待核'");
}
