namespace Common.Infrastructure.Enums
{
    /// <summary>
    /// Kinds of filter; the description of each is the filter name that the edits engine knows it by.
    /// </summary>
    public enum FilterType
    {
        Crop,
        Distortion,
        LensCorrection
    }
}
