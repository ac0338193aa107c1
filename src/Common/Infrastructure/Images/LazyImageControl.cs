using System;
using System.Threading.Tasks;

namespace Common.Infrastructure.Images
{
    /// <summary>
    /// An image that is loaded on the first request; every request gets the same load.
    /// </summary>
    public class LazyImageControl
    {
        private readonly Lazy<Task<IImageControl>> _image;

        public LazyImageControl(Func<Task<IImageControl>> load)
        {
            _image = new Lazy<Task<IImageControl>>(load);
        }

        public Task<IImageControl> GetAsync() => _image.Value;
    }
}
