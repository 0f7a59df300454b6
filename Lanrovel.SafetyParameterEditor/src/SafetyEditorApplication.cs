namespace Lanrovel.SafetyParameterEditor {
using System.Windows;

/// <summary>
/// Provides the application for the safety editor.
/// </summary>
public class SafetyEditorApplication : Application {
  }
}
