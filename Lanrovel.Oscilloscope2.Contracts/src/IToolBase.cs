/*
 * Central tool object handed to the adapter factory and the project storage adapter. It exposes
 * the model, presenter, view and adapter factories, the device facade and the oscillogram list. It
 * also offers number-set lookup and number creation, oscillogram actions and tool-wide option
 * flags. Property changes are reported through INotifyPropertyChanged.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using Lanrovel.Oscilloscope2.Contracts.Adapter;
using Lanrovel.Oscilloscope2.Contracts.Model;
using Lanrovel.Oscilloscope2.Contracts.Model.Device;
using Lanrovel.Oscilloscope2.Contracts.Model.Data;
using Lanrovel.Oscilloscope2.Contracts.Model.Oscillogram;
using Lanrovel.Oscilloscope2.Contracts.Presenter;
using Lanrovel.Oscilloscope2.Contracts.View;

namespace Lanrovel.Oscilloscope2.Contracts
{
    public interface IToolBase : INotifyPropertyChanged
    {
        object ContextObject { get; }

        IOscilloscopeView OscilloscopeControl { get; }

        IModelFactory ModelFactory { get; }
        IPresenterFactory PresenterFactory { get; }
        IViewFactory ViewFactory { get; }
        IAdapterFactory FrameAdapterFactory { get; }
        
        IDeviceFacade DeviceFacade { get; }

        IOscillogramList Oscillograms { get; }

        /// <summary>
        /// These are object-based counterparts: GetFittingNumberSet picks a set for a raw value and
        /// CreateNumber(Object) builds the number itself. The string overloads name the set
        /// instead.
        /// </summary>
        INumberSet GetFittingNumberSet(Object number);

        INumberSet GetNumberSet(string name);

        INumber CreateNumber(Object number);

        INumber CreateNumber(string numberSetName, string number);

        INumber CreateNumber(string numberSetName, string number, IFormatProvider formatProvider);

        void AutoScale(IOscillogram oscillogram);

        void SetAllToZero(IOscillogram oscillogram);

        void ImportOscillogramSettings(IArchivedOscillogram archivedOscillogram);

        /// <summary>
        /// Per-division values offered for the y scale, each an INumber like IChannel.Div.
        /// </summary>
        ReadOnlyCollection<INumber> DivYSelectionValues { get; }

        /// <summary>
        /// Only this flag, the next two and IsGuiActive are settable; the other Is flags are
        /// read-only.
        /// </summary>
        bool IsManufacturerViewModeActive { get; set; }

        bool IsOscillogramAutoLoadActive { get; set; }

        bool IsAutoStartRecordingActive { get; set; }

        bool IsSymbolicResolvingPreferred { get; }
        bool IsBitFieldParameterActive { get; }
        bool IsGuiActive { get; set; }

        bool IsSteppedCurveDrawStyleOnlyActive { get; }

        string TargetPlatformName { get; }

        void Cleanup();
    }
}
