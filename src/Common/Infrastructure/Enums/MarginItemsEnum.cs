namespace Common.Infrastructure.Enums
{
    /// <summary>
    /// Sizes of the gap that a margin item leaves between two items of a panel.
    /// </summary>
    public enum MarginItemsEnum
    {
        Margin8
    }
}
