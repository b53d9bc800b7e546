// Commands of scene 4 (person.cs): the organisation chart (departments, divisions, sections, groups with their
// people) and a person's level and supervisors (級別/主管 are also read by telretra).
namespace Server;

static partial class Commands
{
    // unit lists, and the people of one unit (組 = the unit's name)
    [Comm("部門")] static string 部門(Req q) => q.Column("SELECT 部門 FROM 部門 ORDER BY 部門編號");
    [Comm("部門人員")] static string 部門人員(Req q) =>
        q.Column("SELECT 姓名 FROM 人員 WHERE 部門 = @組 AND 在職 = 1 ORDER BY 級別, rowid");
    [Comm("處別")] static string 處別(Req q) => q.Column("SELECT 處別 FROM 處別 ORDER BY 排序, 處別");
    [Comm("處別人員")] static string 處別人員(Req q) =>
        q.Column("SELECT 姓名 FROM 人員 WHERE 處別 = @組 AND 在職 = 1 ORDER BY 級別, rowid");
    [Comm("課別")] static string 課別(Req q) => q.Column("SELECT 課別 FROM 課別 ORDER BY 排序, 課別");
    [Comm("課別人員")] static string 課別人員(Req q) =>
        q.Column("SELECT 姓名 FROM 人員 WHERE 課別 = @組 AND 在職 = 1 ORDER BY 級別, rowid");
    [Comm("組別")] static string 組別(Req q) => q.Column("SELECT 組別 FROM 組別 ORDER BY 排序, 組別");
    [Comm("組別人員")] static string 組別人員(Req q) =>
        q.Column("SELECT 姓名 FROM 人員 WHERE 組別 = @組 AND 在職 = 1 ORDER BY 級別, rowid");

    // the person's level as a number in text ("1"; shown in person's 等級, int.Parsed by telretra), "" for an unknown name
    [Comm("級別")] static string 級別(Req q) => q.Text("SELECT CAST(級別 AS INTEGER) FROM 人員 WHERE 姓名 = @姓名");

    // the person's supervisors up the chain, nearest first: [姓名, 級別, "級別.職稱/English title"]
    [Comm("主管")] static string 主管(Req q) =>
        q.Fields("WITH RECURSIVE s(姓名, 深) AS (SELECT 主管, 1 FROM 人員 WHERE 姓名 = @姓名 AND 主管 IS NOT NULL " +
                 "UNION ALL SELECT p.主管, s.深 + 1 FROM 人員 p JOIN s ON p.姓名 = s.姓名 WHERE p.主管 IS NOT NULL AND s.深 < 20) " +
                 "SELECT p.姓名, CAST(p.級別 AS INTEGER) AS 級別, CAST(p.級別 AS INTEGER) || '.' || COALESCE(p.職稱, '') || '/' || COALESCE(p.職稱英, '') AS 職稱 " +
                 "FROM s JOIN 人員 p ON p.姓名 = s.姓名 ORDER BY s.深");
}
