using Lanrovel.Oscilloscope2.Contracts.Model.Data;
using Lanrovel.Oscilloscope2.Contracts.Model.Oscillogram;

namespace Lanrovel.Oscilloscope2.Implementations.Model.Oscillogram
{
    /// <summary>
    /// A scaled variable of a function block instance, found again by the instance's name and
    /// number when the device's function blocks change.
    /// </summary>
    internal sealed class ScaledFunctionBlockVariableSignalSource : ScaledVariableSignalSource, IScaledFunctionBlockVariableSignalSource
    {
        public ScaledFunctionBlockVariableSignalSource(string name, INumberSet numberSet, IAddress address)
            : base(name, numberSet, address)
        {
        }

        public string FunctionBlockInstanceName { get; set; }

        public string FunctionBlockVariableName { get; set; }

        public int FunctionBlockInstanceNumber { get; set; }

        public override ISignalSource Clone()
        {
            var clone = CopyTo(new ScaledFunctionBlockVariableSignalSource(Name, NumberSet, Address));
            clone.FunctionBlockInstanceName = FunctionBlockInstanceName;
            clone.FunctionBlockVariableName = FunctionBlockVariableName;
            clone.FunctionBlockInstanceNumber = FunctionBlockInstanceNumber;
            return clone;
        }
    }
}
