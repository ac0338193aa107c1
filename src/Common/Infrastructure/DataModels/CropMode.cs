using Common.Infrastructure.Enums;

namespace Common.Infrastructure.DataModels
{
    /// <summary>
    /// A crop aspect with its width and height ratio; the ratios are NaN for every mode but a confirmed Custom.
    /// </summary>
    public class CropMode
    {
        public CropMode(CropModeEnum mode, double ratioWidth, double ratioHeight)
        {
            Mode = mode;
            RatioWidth = ratioWidth;
            RatioHeight = ratioHeight;
        }

        public CropModeEnum Mode { get; }

        public double RatioWidth { get; }

        public double RatioHeight { get; }
    }
}
