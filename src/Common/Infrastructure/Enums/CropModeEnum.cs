namespace Common.Infrastructure.Enums
{
    /// <summary>
    /// Crop aspects: Source is free, Original keeps the image's own proportions, _W_H locks W:H, and Custom takes the
    /// ratio that the user enters.
    /// </summary>
    public enum CropModeEnum
    {
        Source,
        Original,
        _1_1,
        _1_7_3,
        _5_4,
        _4_5,
        _5_7,
        _4_3,
        _16_9,
        _3_2,
        _7_5,
        _6_4,
        _6_6,
        _6_7,
        Custom
    }
}
