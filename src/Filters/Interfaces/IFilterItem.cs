namespace Luminar.Filters.Interfaces
{
    /// <summary>
    /// An item of a tool panel's list: a control or a margin.
    /// </summary>
    public interface IFilterItem
    {
    }
}
