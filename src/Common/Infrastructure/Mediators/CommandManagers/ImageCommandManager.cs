namespace Common.Infrastructure.Mediators.CommandManagers
{
    /// <summary>
    /// The shared commands that flip and rotate the image.
    /// </summary>
    public class ImageCommandManager
    {
        public MediatorCommand FlipHorizontal { get; } = new MediatorCommand();

        public MediatorCommand FlipVertical { get; } = new MediatorCommand();

        public MediatorCommand RotateLeft { get; } = new MediatorCommand();

        public MediatorCommand ResetFlipRotate { get; } = new MediatorCommand();
    }
}
