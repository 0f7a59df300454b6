namespace Lanrovel.SafetyParameterEditor {

/// <summary>
/// Provides access to safety parameter set data in RAW data format.
/// </summary>
public class SafetyParametersetData {
    /// <summary>
    /// The array is handed out as it is, without a copy; the data and the checksum are captured
    /// together when it is created.
    /// </summary>
    private readonly byte[] parametersetData;

    /// <summary>
    /// Initializes a new instance of the <see cref="SafetyParametersetData"/> class.
    /// </summary>
    /// <param name="engineeringDevice">The engineering device which created the RAW data.</param>
    /// <param name="parametersetData">The parameter set data.</param>
    /// <param name="checksum">The current checksum of parameter set.</param>
    internal SafetyParametersetData(object? engineeringDevice, byte[] parametersetData, ulong checksum) {
        this.parametersetData = parametersetData;
        this.EngineeringDevice = engineeringDevice;
        this.Checksum = checksum;
    }

    /// <summary>
    /// Gets the engineering device which created the RAW data.
    /// </summary>
    public object? EngineeringDevice { get; private set; }

    /// <summary>
    /// Gets the parameter set data in RAW data format.
    /// </summary>
    /// <returns>The parameter set in RAW format.</returns>
    public byte[] GetParametersetData() {
        return this.parametersetData;
    }

    /// <summary>
    /// Gets the current checksum of parameter set.
    /// </summary>
    public ulong Checksum { get; private set; }
}
}
