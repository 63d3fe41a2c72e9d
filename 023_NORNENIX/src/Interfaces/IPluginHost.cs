/*
 * Lets a plugin register with its host; the bool reports whether registration succeeded.
 */
namespace NORNENIX.Interfaces
{
    public interface IPluginHost
    {
        bool RegisterPlugin(IPlugin plugin);
    }
}
