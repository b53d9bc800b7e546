// Commands of scene 14 (welnetro1, contract quotation query). The quotation commands are in welnetro.cs.
namespace Server;

static partial class Commands
{
    // Quotations (contracts, void ones left out) of client PA: [合約號, 工程名稱, 工程名稱英].
    [Comm("報價單清單")] static string 報價單清單(Req q) =>
        q.Rows("SELECT 合約號, 工程名稱, 工程名稱英 FROM 合約 WHERE 甲方 = @PA AND 報價狀態 <> '作廢' ORDER BY rowid");
}
