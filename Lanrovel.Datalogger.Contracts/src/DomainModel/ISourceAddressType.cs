/*
 * Holds a variable's source address in two parts, with an index and a display string for each
 * part.
 */
namespace Lanrovel.Datalogger.Contracts.Model.DomainModel
{
    public interface ISourceAddressType
    {
        int Index { get; }

        int Address1 { get; }

        uint Address2 { get; }

        /// <summary>
        /// Both address parts are replaced together in one call.
        /// </summary>
        void UpdateVariableAddress(int address1, uint address2);

        string DisplayAddress1 { get; }

        string DisplayAddress2 { get; }
    }
}
