using Common.Infrastructure.Enums;

namespace Luminar.Core.Interfaces.Tutorial
{
    /// <summary>
    /// The editor's hint system, handed in by the editor: told which instrument the user just worked with.
    /// </summary>
    public interface IHintExecutor
    {
        void InstrumentChanged(FilterType filterType);
    }
}
