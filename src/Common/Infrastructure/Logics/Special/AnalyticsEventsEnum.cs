namespace Common.Infrastructure.Logics.Special
{
    /// <summary>
    /// Events sent to the analytics service.
    /// </summary>
    public enum AnalyticsEventsEnum
    {
        StraightenAutoHorizon,
        ImageTransformAutoStraighten
    }
}
