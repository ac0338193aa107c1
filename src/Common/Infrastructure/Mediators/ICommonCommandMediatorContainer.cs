/*
 * CommandMediatorContainer stores one CommonCommandMediatorContainer under this interface, so
 * every caller gets the same ModesCommands and ImageCommands instances, each created once.
 */
using Common.Infrastructure.Mediators.CommandManagers;

namespace Common.Infrastructure.Mediators
{
    public interface ICommonCommandMediatorContainer
    {
        ModesCommandManager ModesCommands { get; }

        ImageCommandManager ImageCommands { get; }
    }

    public class CommonCommandMediatorContainer : ICommonCommandMediatorContainer
    {
        public ModesCommandManager ModesCommands { get; } = new ModesCommandManager();

        public ImageCommandManager ImageCommands { get; } = new ImageCommandManager();
    }
}
