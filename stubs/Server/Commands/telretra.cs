// Scene 11 telretra (請購單申請): clients and contracts to start from, warehouses, authorisation codes, the material
// catalogue (groups, materials, spec columns, specs, pictures; also read by scenes 30-33) and the requisition
// header/lines that scene 12 approves.
namespace Server;

static partial class Commands
{
    // A name column by language (PA11/PA13/PA16 = 繁體中文 / English / Indonesian): col英 / col印, else col.
    static string ByLang(string col, string lang) =>
        $"COALESCE(CASE {lang} WHEN 'English' THEN NULLIF({col}英, '') WHEN 'Indonesian' THEN NULLIF({col}印, '') END, {col})";

    // Client names (甲方) for the party-A buttons.
    [Comm("採購甲方讀取")] static string 採購甲方讀取(Req q) => q.Column("SELECT 客戶名稱 FROM 客戶 ORDER BY 排序, rowid");

    // Open contracts of client 甲: [合約號 "B-A D-N", 工程名稱, 工程名稱英].
    [Comm("採購合約清單")] static string 採購合約清單(Req q) =>
        q.Rows("SELECT 合約號, 工程名稱, 工程名稱英 FROM 合約 WHERE 甲方 = @甲 AND COALESCE(結案, 0) = 0 " +
               "AND COALESCE(報價狀態, '') <> '作廢' ORDER BY 合約號");

    [Comm("倉名讀取")] static string 倉名讀取(Req q) => q.Column("SELECT 倉名 FROM 倉庫 ORDER BY 倉庫編號");

    // Warehouse PA22 (its name): [倉庫編號, 倉名].
    [Comm("倉儲資料")] static string 倉儲資料(Req q) => q.Row("SELECT 倉庫編號, 倉名 FROM 倉庫 WHERE 倉名 = @PA22");

    // "有" for an authorisation code PA9 that exists and is not used up.
    [Comm("授權碼驗證")] static string 授權碼驗證(Req q) =>
        q.Text("SELECT '有' FROM 授權碼 WHERE 授權碼 = @PA9 AND COALESCE(已使用, 0) = 0");

    // "有" when the requisition number PA is taken.
    [Comm("流水號查詢")] static string 流水號查詢(Req q) => q.Text("SELECT '有' FROM 請購單 WHERE 請購單號 = @PA");

    [Comm("新增請購單")] static string 新增請購單(Req q) =>
        q.Exec("INSERT INTO 請購單 (請購單號, 申請人, 申請日期, 合約號, 審核人, B方, A方, Dates, Nos) VALUES " +
               "(@PA, @PA1, @PA2, COALESCE(@PA3, ''), COALESCE(@PA4, ''), COALESCE(@PA5, ''), COALESCE(@PA6, ''), " +
               "COALESCE(@PA7, ''), COALESCE(@PA8, ''))");

    [Comm("需求日期修改")] static string 需求日期修改(Req q) => q.Exec("UPDATE 請購單 SET 需求日期 = @PA27 WHERE 請購單號 = @PA28");

    [Comm("刪除請購單")] static string 刪除請購單(Req q) => q.Exec("DELETE FROM 請購單 WHERE 請購單號 = @PA");

    [Comm("刪除請購單明細")] static string 刪除請購單明細(Req q) => q.Exec("DELETE FROM 請購單明細 WHERE 請購單號 = @PA");

    [Comm("控制表備註修改")] static string 控制表備註修改(Req q) => q.Exec("UPDATE 請購單 SET 備註 = COALESCE(@PA3, '') WHERE 請購單號 = @PA");

    [Comm("倉儲修改")] static string 倉儲修改(Req q) => q.Exec("UPDATE 請購單 SET 倉庫 = COALESCE(@PA1, '') WHERE 請購單號 = @PA2");

    // Groups of category PA10: [群組編號, name by PA11, base64 picture].
    [Comm("物料群組")] static string 物料群組(Req q) =>
        q.Rows($"SELECT 群組編號, {ByLang("群組名稱", "@PA11")}, COALESCE(圖片, '') FROM 物料群組 WHERE 類別 = @PA10 ORDER BY 群組編號");

    // Materials of group PA12: [物料編號, 物料代號, name by PA13, 單位, picture cache name 物料代號 _ 圖片版本].
    [Comm("物料清單")] static string 物料清單(Req q) =>
        q.Rows($"SELECT 物料編號, 物料代號, {ByLang("品名", "@PA13")}, 單位, 物料代號, COALESCE(圖片版本, '') " +
               "FROM 物料 WHERE 群組編號 = @PA12 ORDER BY 物料代號");

    // Material PA14 (物料代號): [圖片版本, 物料代號, 物料編號, 規格庫 SQLB0n, 抬頭代號].
    [Comm("物料規格讀取")] static string 物料規格讀取(Req q) =>
        q.Row("SELECT 圖片版本, 物料代號, 物料編號, 規格庫, 抬頭代號 FROM 物料 WHERE 物料代號 = @PA14");

    // Spec column headers PA15 in language PA16 (簡體中文 reads 繁體中文): [抬頭代號, 欄1..欄8].
    [Comm("物料規格抬頭讀取")] static string 物料規格抬頭讀取(Req q) =>
        q.Row("SELECT 抬頭代號, 欄1, 欄2, 欄3, 欄4, 欄5, 欄6, 欄7, 欄8 FROM 物料規格抬頭 WHERE 抬頭代號 = @PA15 " +
              "AND 語言 = CASE WHEN @PA16 IN ('English', 'Indonesian') THEN @PA16 ELSE '繁體中文' END");

    // Specs of material PA18 (物料代號; PA17 = 物料編號): [物料代號, 物料編號, 品名, 規格庫, 規格1..規格8, 單位,
    // 最大庫存量, "0" (the client's quantity cell), 料號].
    [Comm("物料規格")] static string 物料規格(Req q) =>
        q.Rows("SELECT m.物料代號, m.物料編號, m.品名, m.規格庫, s.規格1, s.規格2, s.規格3, s.規格4, s.規格5, s.規格6, s.規格7, " +
               "s.規格8, m.單位, s.最大庫存量, '0', s.料號 FROM 物料規格 s JOIN 物料 m ON m.物料代號 = s.物料代號 " +
               "WHERE s.物料代號 = @PA18 ORDER BY s.料號");

    // Picture of material PA18: [物料代號, 圖片版本, base64] (cached by the client as image/<[0]>_<[1]>.jpg).
    [Comm("物料圖檔讀取")] static string 物料圖檔讀取(Req q) =>
        q.Row("SELECT 物料代號, COALESCE(圖片版本, ''), COALESCE(圖片, '') FROM 物料 WHERE 物料代號 = @PA18");

    // "n" when spec PA21 (料號) is not on requisition PA20 yet.
    [Comm("新增物料驗證")] static string 新增物料驗證(Req q) =>
        q.Text("SELECT CASE WHEN EXISTS (SELECT 1 FROM 請購單明細 WHERE 請購單號 = @PA20 AND 料號 = @PA21) THEN 'y' ELSE 'n' END");

    // The last item number of requisition PA20 as an integer, "n" when it has no lines.
    [Comm("明細表項次最後一筆")] static string 明細表項次最後一筆(Req q) =>
        q.Text("SELECT COALESCE(MAX(CAST(項次 AS INTEGER)), 'n') FROM 請購單明細 WHERE 請購單號 = @PA20");

    // A line: PA number, PA1 name, PA2 規格庫, PA3 單價, PA4 quantity, PA5 remark, PA6 warehouse, PA7 item, PA8 物料編號,
    // PA9 物料代號, PA10 料號. The client adds lines without waiting, so an item number already taken gets the next free one.
    [Comm("明細表新增")] static string 明細表新增(Req q) =>
        q.Exec("INSERT INTO 請購單明細 (請購單號, 項次, 品名, 規格庫, 單價, 數量, 備註, 倉庫, 物料編號, 物料代號, 料號) VALUES (@PA, " +
               "CASE WHEN EXISTS (SELECT 1 FROM 請購單明細 WHERE 請購單號 = @PA AND 項次 = @PA7) " +
               "THEN printf('%02d', (SELECT MAX(CAST(項次 AS INTEGER)) FROM 請購單明細 WHERE 請購單號 = @PA) + 1) ELSE @PA7 END, " +
               "COALESCE(@PA1, ''), COALESCE(@PA2, ''), COALESCE(@PA3, ''), CAST(@PA4 AS NUMERIC), COALESCE(@PA5, ''), " +
               "COALESCE(@PA6, ''), COALESCE(@PA8, ''), COALESCE(@PA9, ''), COALESCE(@PA10, ''))");

    // The spec values of a line joined with "、" (empty ones left out).
    const string SpecText =
        "COALESCE(s.規格1, '') || CASE WHEN s.規格2 <> '' THEN '、' || s.規格2 ELSE '' END || CASE WHEN s.規格3 <> '' THEN '、' || s.規格3 ELSE '' END" +
        " || CASE WHEN s.規格4 <> '' THEN '、' || s.規格4 ELSE '' END || CASE WHEN s.規格5 <> '' THEN '、' || s.規格5 ELSE '' END" +
        " || CASE WHEN s.規格6 <> '' THEN '、' || s.規格6 ELSE '' END || CASE WHEN s.規格7 <> '' THEN '、' || s.規格7 ELSE '' END" +
        " || CASE WHEN s.規格8 <> '' THEN '、' || s.規格8 ELSE '' END";

    // Lines of requisition PA20: [請購單號, 項次, name by PA16, spec text, 備註, 數量, 單位, 倉庫, 物料編號, 物料代號, 料號,
    // 規格庫, 單價, picture cache name 物料代號 _ 圖片版本].
    [Comm("明細表清單")] static string 明細表清單(Req q) =>
        q.Rows($"SELECT d.請購單號, d.項次, COALESCE({ByLang("m.品名", "@PA16")}, d.品名), {SpecText}, d.備註, d.數量, " +
               "COALESCE(m.單位, ''), d.倉庫, d.物料編號, d.物料代號, d.料號, d.規格庫, d.單價, d.物料代號, COALESCE(m.圖片版本, '') " +
               "FROM 請購單明細 d LEFT JOIN 物料 m ON m.物料代號 = d.物料代號 LEFT JOIN 物料規格 s ON s.料號 = d.料號 " +
               "WHERE d.請購單號 = @PA20 ORDER BY d.項次");

    [Comm("明細表修改")] static string 明細表修改(Req q) =>
        q.Exec("UPDATE 請購單明細 SET 數量 = CAST(@PA23 AS NUMERIC), 備註 = COALESCE(@PA30, '') WHERE 請購單號 = @PA24 AND 項次 = @PA25");

    [Comm("明細表單項刪除")] static string 明細表單項刪除(Req q) => q.Exec("DELETE FROM 請購單明細 WHERE 請購單號 = @PA24 AND 項次 = @PA25");

    // Renumbers item PA25 of requisition PA24 to PA26.
    [Comm("項次修改")] static string 項次修改(Req q) => q.Exec("UPDATE 請購單明細 SET 項次 = @PA26 WHERE 請購單號 = @PA24 AND 項次 = @PA25");
}
