using System;
using Lanrovel.Engineering;
using BitListForm = Lanrovel.Gui.Deviceixxx.ParameterDialogs.Psco.BitListForm;
using Lanrovel.Model.Parameter;
using Lanrovel.Model.ParameterGuiManager;
using Lanrovel.Services.ParameterGuiManager;

namespace Lanrovel.Implementations.ParameterGuiManager {
    /// <summary>
    /// This class implements an <see cref="IParameterGuiManager" />.
    /// </summary>
    [Component]
    public class ParameterGuiManagerComponent : IParameterGuiManager {
        private readonly ITracing tracing;

        /// <summary>
        /// Initializes a new instance of the <see cref="ParameterGuiManagerComponent" /> class.
        /// </summary>
        public ParameterGuiManagerComponent() {
            tracing = SystemManager.GetTracing(this);
        }

        /// <summary>
        /// Gets the parameter Gui editing control.
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        /// <returns>The parameter editing control.</returns>
        public IParameterEditor GetParameterEditor(IParameter parameter) {
            // Tracing entry happens before the null check, so a null parameter is still traced on
            // entry, but the exception skips LeaveMethod and no leave trace is written for that
            // call.
            tracing.EnterService(parameter);
            if (parameter == null) {
                throw new ArgumentNullException("parameter");
            }
            IParameterEditor parameterEditor = null;
            // Only parameters whose Option is an IBitField get an editor; every other parameter
            // yields null, which is traced and returned to the caller.
            if (parameter.Option is IBitField) {
                // Each call creates a new BitListForm instance.
                parameterEditor = new BitListForm();
            }
            tracing.LeaveMethod(parameterEditor);
            return parameterEditor;
        }
    }
}
