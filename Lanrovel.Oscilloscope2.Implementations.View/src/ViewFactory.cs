/*
 * Maps requested view, dialog and helper interfaces to the concrete Windows Forms classes of this
 * assembly. CreateView and CreatePopupDialog compare the generic type argument against a fixed
 * list of interfaces and build the matching class with the given tool base. An interface that is
 * not on the list yields default(T). Each call builds a new instance, except for the printer view,
 * which the factory keeps in a field and hands out again on later requests. The remaining methods
 * build an auto scaler, a clipboard operator and a timer directly.
 */
using Lanrovel.Oscilloscope2.Contracts;
using Lanrovel.Oscilloscope2.Contracts.View;
using Lanrovel.Oscilloscope2.Implementations.View.Dialogs;
using Lanrovel.Oscilloscope2.Implementations.View.Views;

namespace Lanrovel.Oscilloscope2.Implementations.View
{
    public class ViewFactory : IViewFactory
    {
        /// <summary>
        /// Printer view built on the first IPrinterView request. It stays null until then and is
        /// afterwards shared by every later caller of this factory instance.
        /// </summary>
        private IPrinterView _printerView;

        /// <summary>
        ///     Creates a View Sub-type <code>objects</code> instance. If the requested view is not resolvable the
        ///     <code>null</code>
        ///     object is returned.
        /// </summary>
        /// <typeparam name="T">Must be a sub-type of IView.</typeparam>
        /// <param name="toolBase"></param>
        public T CreateView<T>(IToolBase toolBase) where T : IView
        {
            // Matching uses exact Type equality, so T must be one of the listed interfaces itself.
            // A derived interface or a concrete class falls through to the default result, and the
            // order of the checks has no effect.
            if (typeof(T) == typeof(ILoadSourceFromProjectDecisionView))
            {
                // Going through object lets the compiler accept a cast from the concrete class to
                // the type parameter. Since T was just matched, the cast cannot fail at run time.
                return (T)(object)new LoadSourceFromProjectDecisionView(toolBase);
            }

            if (typeof(T) == typeof(ILoadSourceDecisionView))
            {
                return (T)(object)new LoadSourceDecisionView(toolBase);
            }

            if (typeof(T) == typeof(ISimpleRequestView))
            {
                return (T)(object)new SimpleRequestView(toolBase);
            }

            if (typeof(T) == typeof(IGroupedProjectFileSaveView))
            {
                return (T)(object)new GroupedProjectFileSaveView(toolBase);
            }

            if (typeof(T) == typeof(IGroupedProjectFilesSelectionView))
            {
                return (T)(object)new GroupedProjectFilesSelectionView(toolBase);
            }

            if (typeof(T) == typeof(ISignalSourceSelectionView))
            {
                return (T)(object)new SignalSourceSelectionView(toolBase);
            }

            if (typeof(T) == typeof(ISignalSourcePickOutView))
            {
                return (T)(object)new SignalSourcePickOutView(toolBase);
            }

            if (typeof(T) == typeof(IMathChannelConfigurationView))
            {
                return (T)(object)new MathChannelConfigurationView(toolBase);
            }

            if (typeof(T) == typeof(ILoadOscillogramRequestView))
            {
                return (T)(object)new LoadOscillogramRequestView(toolBase);
            }

            if (typeof(T) == typeof(IToolSettingsView))
            {
                return (T)(object)new ToolSettingsView(toolBase);
            }

            if (typeof(T) == typeof(IChannelListView))
            {
                return (T)(object)new ChannelListView(toolBase);
            }

            if (typeof(T) == typeof(IGraphView))
            {
                return (T)(object)new GraphView(toolBase);
            }

            if (typeof(T) == typeof(ISeparatedToolBarView))
            {
                return (T)(object)new SeparatedToolBarView(toolBase);
            }

            if (typeof(T) == typeof(IToolBarView))
            {
                return (T)(object)new ToolBarView(toolBase);
            }

            if (typeof(T) == typeof(IStatusView))
            {
                return (T)(object)new StatusView(toolBase);
            }

            if (typeof(T) == typeof(IOscilloscopeView))
            {
                return (T)(object)new OscilloscopeView(toolBase);
            }

            if (typeof(T) == typeof(ISettingsView))
            {
                return (T)(object)new SettingsView(toolBase);
            }

            if (typeof(T) == typeof(IOscillogramSelectionView))
            {
                return (T)(object)new OscillogramSelectionView(toolBase);
            }

            if (typeof(T) == typeof(IPrinterView))
            {
                // Only the toolBase of the first call is used. Later calls get the same view
                // whatever tool base they pass.
                return (T)(object)(_printerView ?? (_printerView = new PrinterView(toolBase)));
            }

            // For an interface type argument this is null, so callers must check the result.
            return default(T);
        }

        /// <summary>
        ///     Creates a PopupDialog Sub-type <code>objects</code> instance. If the requested dialog is not resolvable the
        ///     <code>null</code>
        ///     object is returned.
        /// </summary>
        /// <typeparam name="T">Must be a sub-type of IPopupDialog.</typeparam>
        /// <param name="toolBase"></param>
        public T CreatePopupDialog<T>(IToolBase toolBase) where T : IPopupDialog
        {
            // Dialogs are matched by the same exact comparison and, unlike the printer view, are
            // never cached.
            if (typeof(T) == typeof(IFileOpenPopupDialog))
            {
                return (T)(object)new FileOpenPopupDialogWrapper(toolBase);
            }

            if (typeof(T) == typeof(IFileSavePopupDialog))
            {
                return (T)(object)new FileSavePopupDialogWrapper(toolBase);
            }

            if (typeof(T) == typeof(IViewContainerPopupDialog))
            {
                return (T)(object)new PopupDialog(toolBase);
            }

            return default(T);
        }

        /// <summary>
        /// Each of these creates a fresh object per call, and only the auto scaler receives the
        /// tool base.
        /// </summary>
        public IAutoScaler CreateAutoScaler(IToolBase toolBase) => new AutoScaler(toolBase);

        public IClipboardOperator CreateClipboardOperator() => new ClipboardOperator();

        public ITimer CreateTimer() => new TimerWrapper();
    }
}
