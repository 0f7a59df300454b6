using System;
using Lanrovel.Engineering;

namespace Lanrovel.Model.TCI.TPF
{
    /// <summary>
    /// A TPF file: the invocation of this tool by an engineering system through the tool calling
    /// interface, with the subsystems and devices it is called for.
    /// </summary>
    public interface ITpfInvocationInterface
    {
        ITpfDocumentInfo DocumentInfo { get; }

        ITpfConformanceClass ConformanceClass { get; }

        ITpfGeneral General { get; }

        ReadOnlyCollection<ITpfSubsystemItem> Subsystems { get; }

        ITpfSelectableItem SelectedItem { get; }

        DateTime Timestamp { get; }
    }
}
