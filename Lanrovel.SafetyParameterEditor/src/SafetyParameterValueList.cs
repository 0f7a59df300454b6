namespace Lanrovel.SafetyParameterEditor {
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Safety parameter values by parameter id, with the checksum of the parameter set they came
/// from, as the engineering program keeps them in its project.
/// </summary>
public class SafetyParameterValueList {
    private readonly List<KeyValuePair<string, object?>> values = new List<KeyValuePair<string, object?>>();

    /// <summary>
    /// The parameter set checksum the values must give; 0 when the list was not read from a
    /// checked parameter set.
    /// </summary>
    public ulong Checksum { get; set; }

    /// <summary>The ids in the order the values were added.</summary>
    public IEnumerable<string> SafetyParameterIds => this.values.Select(v => v.Key).ToList();

    public void AddValue(string safetyParameterId, object? value) {
        this.values.Add(new KeyValuePair<string, object?>(safetyParameterId, value));
    }

    /// <summary>Null when the list holds no value for the id.</summary>
    public object? GetValue(string safetyParameterId) {
        return this.values.FirstOrDefault(v => v.Key == safetyParameterId).Value;
    }
}
}
