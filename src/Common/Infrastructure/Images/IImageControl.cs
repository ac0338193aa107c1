namespace Common.Infrastructure.Images
{
    /// <summary>
    /// An image that a view shows.
    /// </summary>
    public interface IImageControl
    {
    }
}
