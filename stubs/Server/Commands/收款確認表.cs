// Scene 22 收款確認表: a client's open contracts with their invoice instalments; confirming (or undoing) an amount or
// a tax instalment sets its flag and books (or removes) a finance voucher; a fully collected contract is closed.
// The finance-voucher commands are shared with scene 23 (採購單付款確認).
namespace Server;

static partial class Commands
{
    /// <summary>Contracts that are not void quotations (the billing screens 19, 21, 22, 25 list these).</summary>
    const string 有效合約 = "COALESCE(合約.報價狀態,'') <> '作廢'";

    // [0] 合約號 [1] 請款單號 [2] 期別 一..五 [3] 金額 [4] 請款日期 [5] 說明 [6] 稅額 [7] 收款核銷 [8] 稅額核銷 (0/1 numbers)
    const string 請款單欄位 = "SELECT 請款單.合約號, 請款單號, 期別, 金額, 請款日期, 說明, 稅額, 收款核銷, 稅額核銷 FROM 請款單";

    [Comm("收款請款清單")]
    static string 收款請款清單(Req q) => q.Rows(請款單欄位 + " ORDER BY 請款單.合約號, instr('一二三四五', 期別)");

    // 29 values a row: [0] 合約號 [1] 工程名稱 [2] 工程名稱英 [3] total to collect (incl. tax, with 追加減);
    // [4]-[7] not read; [8]-[28] are filled by the client from 收款請款清單.
    [Comm("未結案合約清單")]
    static string 未結案合約清單(Req q) => q.Rows(
        "SELECT 合約號, COALESCE(工程名稱, ''), COALESCE(工程名稱英, ''), COALESCE(含稅總價, 0) + COALESCE(追加減, 0), 甲方, 立約日期, 未稅總價, 追加減" +
        string.Concat(Enumerable.Repeat(", 0", 21)) +
        " FROM 合約 WHERE 甲方 = @PA AND COALESCE(結案,0) = 0 AND " + 有效合約 + " ORDER BY 合約號");

    [Comm("請款單核銷")]
    static string 請款單核銷(Req q) => q.Exec(
        "UPDATE 請款單 SET 收款核銷 = CASE WHEN @PA3 = 'True' THEN 1 ELSE 0 END WHERE 合約號 = @PA1 AND 期別 = @PA2");

    [Comm("請款單核銷1")]
    static string 請款單核銷1(Req q) => q.Exec(
        "UPDATE 請款單 SET 稅額核銷 = CASE WHEN @PA3 = 'True' THEN 1 ELSE 0 END WHERE 合約號 = @PA1 AND 期別 = @PA2");

    [Comm("合約結案")]
    static string 合約結案(Req q) => q.Exec("UPDATE 合約 SET 結案 = 1 WHERE 合約號 = @PA15");

    [Comm("查詢財務收支控制表支付單號")]
    static string 查詢財務收支控制表支付單號(Req q) =>
        q.Scalar("SELECT 1 FROM 財務收支控制表 WHERE 支付單號 = @PA4") != null ? "有" : "無";

    [Comm("新增財務收支控制表")]
    static string 新增財務收支控制表(Req q) => q.Exec(
        "INSERT INTO 財務收支控制表 (支付單號, 申請人, 申請日期, 客戶) VALUES (@PA4, @PA5, @PA6, COALESCE(@PA7,''))");

    [Comm("查詢流水號")]
    static string 查詢流水號(Req q) =>
        q.Scalar("SELECT 1 FROM 財務收支明細表 WHERE 流水號 = @PA8") != null ? "有" : "無";

    /// <summary>"n" when the voucher has no line yet, else its highest item number.</summary>
    [Comm("查詢財務收支明細表項次")]
    static string 查詢財務收支明細表項次(Req q) =>
        q.Scalar("SELECT MAX(CAST(項次 AS INTEGER)) FROM 財務收支明細表 WHERE 支付單號 = @PA4") is long n ? n.ToString() : "n";

    [Comm("新增財務收支明細表")]
    static string 新增財務收支明細表(Req q) => q.Exec(
        "INSERT INTO 財務收支明細表 (支付單號, 項次, 日期, 流水號, 會計科目, 收入, 支出, 明細, 申請人, 備註) VALUES " +
        "(@PA4, @PA13, @PA5, @PA8, @PA9, COALESCE(@PA10,0), COALESCE(@PA15,0), @PA11, @PA12, COALESCE(@PA14,''))");

    /// <summary>The voucher whose line has this 明細, "n" when there is none.</summary>
    [Comm("請款轉財務驗證")]
    static string 請款轉財務驗證(Req q)
    {
        string no = q.Text("SELECT 支付單號 FROM 財務收支明細表 WHERE 明細 = @PA11 ORDER BY 支付單號 DESC");
        return no == "" ? "n" : no;
    }

    [Comm("刪除財務收支控制表")]
    static string 刪除財務收支控制表(Req q) => q.Exec("DELETE FROM 財務收支控制表 WHERE 支付單號 = @PA4");

    [Comm("刪除財務收支明細表")]
    static string 刪除財務收支明細表(Req q) => q.Exec("DELETE FROM 財務收支明細表 WHERE 支付單號 = @PA4");
}
