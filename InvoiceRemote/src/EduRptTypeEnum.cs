/*
 * Lists the six report kinds, covering summaries, declaration history and invoice details.
 */
namespace InvoiceRemote
{
    /// <summary>
    /// 报表类型枚举
    /// </summary>
    public enum EduRptTypeEnum
    {
        时间段单卷汇总,
        号码段单卷汇总,
        号码所在单卷汇总,
        申报历史,
        号码段发票明细,
        时间段发票明细
    }
}
