namespace Common.Crop.Models
{
    /// <summary>
    /// The editor's engine part that finds the horizon of the current image.
    /// </summary>
    public interface IAutoHorizonProvider
    {
        /// <summary>
        /// The angle, in degrees, that levels the horizon.
        /// </summary>
        double GetAutoHorizonAngle();
    }
}
