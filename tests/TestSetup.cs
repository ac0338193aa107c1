using System.Runtime.CompilerServices;
using System.Threading;
using Common.Infrastructure.Logics;
using Xunit;

// The application event aggregator and the shared commands are one per process.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Instruments.Tests
{
    internal static class TestSetup
    {
        /// <summary>
        /// The test thread plays the editor's UI thread: the application aggregator is created outside the test
        /// runner's synchronization context, so its UI-thread subscribers are called while an event is published.
        /// </summary>
        [ModuleInitializer]
        internal static void CreateApplicationEventsOnTheTestThread()
        {
            var context = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(null);
            _ = EventContainer.EventInstance;
            SynchronizationContext.SetSynchronizationContext(context);
        }
    }
}
