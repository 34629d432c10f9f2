/*
 * Five column data kinds, numbered in order: text is 0, check is 4.
 */
namespace wfintegrationFramework.Class
{
    /// <summary>
    /// 信道列的数据类型
    /// </summary>
    public enum ColumnType
    {
        text,
        num,
        ctc,
        items,
        check
    }
}
