/*
 * Exposes a file's ParameterChangeTypes flags and, for communication and motor parameters,
 * read-only availability flags beside settable exclude switches.
 */
namespace Lanrovel.Model.ApplicationData
{
    public interface IApplicationDataParameterChangeable
    {
        ParameterChangeTypes ParameterChangeable { get; }

        bool HasExcludeCommunicationParameter { get; }

        bool HasExcludeMotorParameter { get; }

        bool ExcludeCommunicationParameter { get; set; }

        bool ExcludeMotorParameter { get; set; }
    }
}
