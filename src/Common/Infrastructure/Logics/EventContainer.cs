using Prism.Events;

namespace Common.Infrastructure.Logics
{
    /// <summary>
    /// Holds the one application event aggregator.
    /// </summary>
    public class EventContainer
    {
        public static EventContainer EventInstance { get; } = new EventContainer();

        public IEventAggregator EventAggregator { get; } = new EventAggregator();
    }
}
