namespace Lanrovel.SafetyParameterEditor {
using System;
using System.Diagnostics;


/// <summary>
/// Provides data for the <see cref="SafetyEditor.Closing"/> event.
/// </summary>
public class SafetyEditorClosingEventArgs : EventArgs {
    /// <summary>
    /// Null when the save failed at close; the array is handed out as it is, without a copy.
    /// </summary>
    private readonly byte[] parametersetData;

    /// <summary>
    /// Initializes a new instance of the <see cref="SafetyEditorClosingEventArgs"/> class.
    /// </summary>
    /// <param name="parametersetData">The parameter set data.</param>
    /// <param name="parametersetChecksum">The parameter set checksum.</param>
    /// <param name="engineeringDevice">The engineering device.</param>
    /// <param name="selectedGroup">The selected parameter group.</param>
    /// <param name="passwordSetStopwatch">StopWatch with the time since setting the Dialog OnlineParaPasswort.</param>
    internal SafetyEditorClosingEventArgs(byte[]? parametersetData, ulong parametersetChecksum, object? engineeringDevice, object? selectedGroup, Stopwatch? passwordSetStopwatch) {
        // The nullable arguments are stored into non-null-annotated members, so readers must still
        // expect nulls.
        this.parametersetData = parametersetData;
        this.ParametersetChecksum = parametersetChecksum;
        this.EngineeringDevice = engineeringDevice;
        this.SelectedGroup = selectedGroup;
        this.PasswordSetStopwatch = passwordSetStopwatch;
    }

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
    public ulong ParametersetChecksum { get; private set; }

    /// <summary>
    /// Gets the engineering device.
    /// </summary>
    public object EngineeringDevice { get; private set; }

    /// <summary>
    /// Gets the selected parameter group.
    /// </summary>
    public object SelectedGroup { get; private set; }

    /// <summary>
    /// Gets the PasswordSetStopwatch.
    /// </summary>
    public Stopwatch PasswordSetStopwatch { get; private set; }

}
}
