/*
 * Settable description of a trigger source by code, subcode and bit number, with flags for bit
 * meaning, variable triggers and code variables. XmlVariable has code, subcode, bit and
 * code-variable members of the same types.
 */
namespace Lanrovel.Datalogger.Contracts.Model.DomainModel
{
    public class TriggerSourceInfo
    {
        #region Constructor

        public TriggerSourceInfo()
        {
        }

        #endregion

        #region Properties

        public int Code
        {
            get;
            set;
        }

        public uint SubCode
        {
            get;
            set;
        }

        public bool IsBitMeaning
        {
            get;
            set;
        }

        public int BitNumber
        {
            get;
            set;
        }

        public bool IsVariableTrigger
        {
            get;
            set;
        }

        public bool IsCodeVariable
        {
            get;
            set;
        }

        #endregion
    }
}
