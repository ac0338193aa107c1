// Stand-in for the editor's analytics service client: writes each event to Trace instead of sending it.
using System.Diagnostics;
using Common.Infrastructure.Logics.Special;

namespace Common.Web.Helpers
{
    public static class Analytics
    {
        public static void Send(AnalyticsEventsEnum analyticsEvent)
        {
            Trace.WriteLine($"Analytics: {analyticsEvent}");
        }
    }
}
