// Stand-in for OpenSimulator's script API interfaces, which script 036 names only in aliases.
namespace OpenSim.Region.ScriptEngine.Shared.Api.Interfaces
{
    public interface ILSL_Api
    {
    }

    public interface ILSL_Constants
    {
    }
}
