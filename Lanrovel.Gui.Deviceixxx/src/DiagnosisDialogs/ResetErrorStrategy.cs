namespace Lanrovel.Gui.Deviceixxx.DiagnosisDialogs
{
    using System;
    using Lanrovel.Engineering;
    using Lanrovel.FunctionStrategies.Device;
    using Lanrovel.Model.Device;
    using Lanrovel.Model.Parameter;
    using Lanrovel.Services.Parameter;

    /// <summary>
    /// Resets the error of an ixxx inverter (one axis) with the fault-reset bit (bit 7) of its CiA 402
    /// control word 0x6040: the bit is cleared, then set, so the device sees a rising edge, and cleared again.
    /// </summary>
    public class ResetErrorStrategy : IResetErrorFunctionStrategy
    {
        private const int FaultResetBit = 0x80;

        private readonly ITracing tracing;

        public ResetErrorStrategy()
        {
            this.tracing = SystemManager.GetTracing(this);
        }

        public object Context { get; set; }

        public int GetAxis(IDevice device)
        {
            return 0;
        }

        public bool ResetError(IDevice device, int axis)
        {
            var parameterManager = SystemManager.GetService<IParameterManager>();
            try
            {
                var controlWord = parameterManager.GetParameter(device, new IndexId(0x6040, 0));
                if (controlWord == null)
                {
                    return false;
                }

                var read = parameterManager.Read(controlWord);
                var value = read.HasError || read.ParameterValue?.Value == null ? 0 : Convert.ToInt32(read.ParameterValue.Value, CultureSettings.RegionalSettings);
                // The control word is an UNSIGNED_16, written as such.
                foreach (var word in new[] { (ushort)(value & ~FaultResetBit), (ushort)(value | FaultResetBit), (ushort)(value & ~FaultResetBit) })
                {
                    var result = parameterManager.Write(parameterManager.CreateParameterValue(controlWord, word));
                    if (result.HasError)
                    {
                        this.tracing.Error(result.Error.ToString());
                        return false;
                    }
                }

                return true;
            }
            catch (Exception e)
            {
                this.tracing.Exception("Reset error failed", e);
                return false;
            }
        }
    }
}
