// Scene 18 採購二級核准: purchase orders passed on by level one (狀態 '二級未核准'), final approval.
namespace Server;

static partial class Commands
{
    [Comm("採購二級核准清單")] static string 採購二級核准清單(Req q) =>
        q.Rows(採購單表頭 + "WHERE h.狀態 = '二級未核准' ORDER BY h.採購單號");

    [Comm("採購二級核准")] static string 採購二級核准(Req q) =>
        q.Exec(@"UPDATE 採購單控制表 SET 狀態 = '已核准', 二級核准人 = @PA7, 二級核准日期 = @PA8, 二級簽名 = @PA9,
                 二級核准碼 = @PA10, 核准日期 = @PA8 WHERE 採購單號 = @PA1 AND 狀態 = '二級未核准'");
}
