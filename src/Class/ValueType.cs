namespace wfintegrationFramework.Class
{
    /// <summary>
    /// 参数类型
    /// </summary>
    public enum ValueType
    {
        items
    }
}
