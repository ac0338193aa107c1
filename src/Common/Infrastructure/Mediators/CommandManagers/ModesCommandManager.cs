namespace Common.Infrastructure.Mediators.CommandManagers
{
    /// <summary>
    /// The shared commands of the tool modes.
    /// </summary>
    public class ModesCommandManager
    {
        public MediatorCommand CropAspectRotate { get; } = new MediatorCommand();
    }
}
