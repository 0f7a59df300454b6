/*
 * Tracks the most recently created SafetyEditor through a process-wide weak reference, and creates
 * editors one at a time under a lock. Before building a new editor, an open tracked editor is
 * closed only if its CanClose succeeds; otherwise creation is refused as unavailable. The new
 * editor gets its adapters registered, then the device's muting state is read, and an active
 * muting refuses the editor too. Any exception is caught and returned as an error result, so
 * callers get a FactoryResult rather than a throw.
 */
namespace Lanrovel.SafetyParameterEditor {
using System;
using System.Diagnostics.CodeAnalysis;
using Lanrovel.Safety.Model;
using Lanrovel.Safety.Services;
using Lanrovel.SafetyParameterEditor.Controller;
using NLog;


/// <summary>
/// Provides a factory for the SafetyEditor.
/// </summary>
[SuppressMessage("Exception Safety", "C1052:Rule 52: Dispose Object Members even in the event of an Exception", Justification = "There aren't any exceptions possible.")]
public static class SafetyParameterEditorFactory {
    /// <summary>
    /// A weak reference does not keep the editor alive; once it is collected, Target reads null and
    /// no close step runs for it.
    /// </summary>
    private static readonly WeakReference CurrentEditorReference = new WeakReference(null);
    private static readonly object LockObject = new object();

    /// <summary>
    /// Creates the SafetyEditor.
    /// </summary>
    /// <param name="safetyEditorInformation">The safety editor information.</param>
    /// <param name="properties"> The <see cref="SafetyEditorProperties"/>.</param>
    /// <returns>The <see cref="FactoryResult"/>.</returns>
    public static FactoryResult CreateSafetyEditor(SafetyEditorInformation safetyEditorInformation, SafetyEditorProperties properties) {
        return CreateSafetyEditor(safetyEditorInformation, properties, null);
    }

    /// <summary>
    /// Creates the SafetyEditor for unit tests.
    /// </summary>
    /// <param name="safetyEditorInformation">The safety editor information.</param>
    /// <param name="properties"> The <see cref="SafetyEditorProperties"/>.</param>
    /// <param name="testBootstrapper">Inject a bootstrapper for unit tests. This parameter ist omitted in non-test code.</param>
    /// <returns>The <see cref="FactoryResult"/>.</returns>
    internal static FactoryResult CreateSafetyEditor(SafetyEditorInformation safetyEditorInformation, SafetyEditorProperties properties, Bootstrapper? testBootstrapper) {
        if (safetyEditorInformation == null) {
            throw new ArgumentNullException(nameof(safetyEditorInformation));
        }

        // Holding the lock across check, close and create keeps two concurrent callers from each
        // closing the same editor or both replacing it.
        lock (LockObject) {
            try {
                // Close the already open Safety UI.
                if ((CurrentEditorReference.Target as SafetyEditor) is SafetyEditor editor) {
                    if (editor != null && editor.IsClosed == false) {
                        OperationResult response = editor.CanClose();
                        if (response.Success) {
                            editor.Close();
                        }
                        else {
                            // The existing editor stays open and tracked; no new editor is built.
                            return new FactoryResult { IsUnavailable = true, Message = response.Message };
                        }
                    }
                }

                // With null properties the editor is writable and uses large icons.
                editor = new SafetyEditor(safetyEditorInformation.DeviceInformation!, safetyEditorInformation.DescriptionFile!, properties?.ReadOnly ?? false, properties?.UseLargeIcons ?? true, testBootstrapper);

                if (safetyEditorInformation.Adapters != null) {
                    foreach (var adapter in safetyEditorInformation.Adapters) {
                        editor.RegisterAdapter(adapter);
                    }
                }

                if (IsMutingActive(editor, safetyEditorInformation.DeviceInformation?.EngineeringDevice)) {
                    // Clearing the target means no editor is tracked, since the previous one was
                    // already closed above and the new one is not returned.
                    CurrentEditorReference.Target = null;
                    return new FactoryResult { IsUnavailable = true, Message = Lanrovel.SafetyParameterEditor.Properties.Resources.ErrorMutingIsActive };
                }

                CurrentEditorReference.Target = editor;
                return new FactoryResult { SafetyEditor = editor };
            } catch (Exception ex) {
                // ToString includes the exception type and stack trace, not just the message.
                return new FactoryResult { HasError = true, Message = ex.ToString() };
            }
        }
    }

    /// <summary>
    /// Injects a new Safety Editor for unit tests.
    /// </summary>
    internal static void ResetFactory() {
        // Clearing the target makes the next create skip closing any earlier editor.
        lock (LockObject) {
            CurrentEditorReference.Target = null;
        }
    }

    /// <summary>
    /// True only when the read succeeds and reports Active; a missing service, failed read or
    /// exception yields false, so a muting state that cannot be read does not block creation.
    /// </summary>
    private static bool IsMutingActive(SafetyEditor currentEditor, object? engineeringDevice) {
        try {
            IMuting? check = currentEditor?.Bootstrapper?.GetExportedValue<IMuting>();
            var operationResult = check?.ReadMutingState(engineeringDevice);
            if (operationResult?.Success == true && operationResult.ResultObject == MutingState.Active) {
                return true;
            }
        } catch {
            return false;
        }

        return false;
    }
}
}
