/*
 * Common base for panel list items, giving change notification and the IFilterItem marker.
 */
using Luminar.Filters.Interfaces;
using Prism.Mvvm;

namespace Luminar.Filters.ViewModels.Base
{
    public abstract class BaseFilterItem : BindableBase, IFilterItem
    {
    }
}
