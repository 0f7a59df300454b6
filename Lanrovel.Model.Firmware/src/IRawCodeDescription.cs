using Lanrovel.Model.Communication;
using System;
using System.Linq;


namespace Lanrovel.Model.Firmware
{
    /// <summary>
    /// Remark: implementing IDisposable is not allowed because you also need the data!
    /// remark: better inherit from a class not an interface ...
    /// </summary>
    public interface IRawCodeDescription
    {
        /// <summary>
        /// Identifies the product family the code belongs to, so the same code number can be told
        /// apart across families.
        /// </summary>
        string ProductFamily { get; }
        /// <summary>
        /// remark: code (0,2) = 0 
        /// </summary>
        int Code { get; }

        /// <summary>
        /// remark: code (0,3) = 0 
        /// </summary>
        int SubCode { get; }

        /// <summary>
        /// Data type the Value is held and transferred as; Value is an untyped object, so readers
        /// must cast according to this.
        /// </summary>
        ItemDataType DataType { get; }

        /// <summary>
        /// IO, true = Input, false = Output
        /// </summary>
        bool Direction { get; }

        /// <summary>
        /// Untyped on purpose so one contract covers every ItemDataType; setting a value whose
        /// runtime type does not match DataType is not prevented by the interface.
        /// </summary>
        Object Value { get; set; }
        /// <summary>
        /// Settable so a read or write action can mark this code as failed without dropping its
        /// Value.
        /// </summary>
        bool Error { get; set; }

        /// <summary>
        /// When a code is read on check after write and therefore this property is true, CheckType is taken from the read result. 
        /// For AppRAM codes should always be set to OnCheckEquals.
        /// When writing it will be set per code from the CheckType given in model.
        /// When reading the result is compared with the check type given in model and set from CR.
        /// </summary>
        CheckType CheckTypeReadResult { get; set; }

        /// <summary>
        /// OutPut, true = Wait for result (as output) especially when writing
        /// </summary>
        bool WaitForResult { get; set; }

        /// <summary>
        /// true when it should not even be used in a Set Action
        /// The idea is to display documentation and codes for read and write, but not have them in a write action, e.g. I/O_1_... codes!
        /// </summary>
        bool Hide { get; set; }

        /// <summary>
        /// true when it should be displayed in list
        /// </summary>
        bool Display { get; set; }
        /// <summary>
        /// true when it is an index structure which has to be resolved before sending through service bus
        /// </summary>
        bool IsIndex { get; set; }
        /// <summary>
        /// combination of identifiers which describe the exact kind of code, e.g. file infofs_dnload, dnload, dload, ...
        /// </summary>
        CodeDescriptionTag CodeDescriptionTag { get; set; }

        /// <summary>
        /// display integers as hexadecimal
        /// </summary>
        bool HexadecimalDisplay { get; set; }
    }
}
