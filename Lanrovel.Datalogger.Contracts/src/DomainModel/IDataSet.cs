using System;

namespace Lanrovel.Datalogger.Contracts.Model.DomainModel
{
    /// <summary>
    /// Data set recorded from a device, together with the charting state that shows it; both a
    /// managed trend viewer and an ActiveX trend control are exposed.
    /// </summary>
    public interface IDataSet
    {
        /// <summary>
        /// When enabled, curve drawing may rescale axes instead of using fixed user limits.
        /// </summary>
        bool IsAutoScalingEnabled { get; set; }
        /// <summary>
        /// Raised when a property of the data set changes; listeners receive the changed property
        /// in the event arguments.
        /// </summary>
        event EventHandler<PropertyChangedEventArgs> DataSetPropertyChanged;
        IChannels Channels { get; }
        string DisplayName { get; }
        /// <summary>
        /// Timing and trigger settings belong to the data set and can be replaced as a whole.
        /// </summary>
        Lanrovel.Datalogger.Contracts.Model.Specification.ITimingSpecifications TimingSpecifications { get; set; }
        Lanrovel.Datalogger.Contracts.Model.Specification.ITriggerSpecifications TriggerSpecifications { get; set; }

        /// <summary> Returns if the curve should be shown or not </summary>
        /// <param name="channelNumber">Channel number of the curve</param>
        /// <returns> True - If the curve has to be drawn otherwise - False</returns>
        bool IsCurveVisible(int channelNumber);

        /// <summary> Returns if the curve symbol should be shown or not </summary>
        /// <param name="channel">Selected channel</param>
        /// <returns> True - If the curve symbols has to be drawn otherwise - False</returns>
        bool CurvePointsVisible(IChannel channel);

        ///<summary> Returns the TraceTool object </summary>
        TrendViewer3.Net20.TrendViewer TrendControl { get; }

        ///<summary> Returns the TraceTool object </summary>
        AxTrView20Lib.AxTrend AXTrendControl { get; }

        /// <summary>The property to set <see cref="DataSetProperty"/></summary>
        DataSetProperty DataSetProperties { get; }

        /// <summary>
        /// Applies one visibility flag to the curve points; compare SetCurveSymbolVisible, which
        /// can target a single channel.
        /// </summary>
        void SetCurvePointsVisible(bool curvePointsVisibility);

        /// <summary>
        /// Zoom state is kept on the data set so ruler and cursor handling can check it.
        /// </summary>
        bool IsZoomingActive { get; set; }

        /// <summary> Returns the position of Rulerpoint x in micro seconds</summary>
        double PoxXUserMicroseconds { get; }

        /// <summary>Gets or Sets the current cursor</summary>
        IChannel CursorChannel { get; set; }

        ///<summary> Returns all the cursors that are unloaded and loaded</summary>
        System.Collections.ObjectModel.ReadOnlyCollection<CursorFrameDetails> AllCursors { get; }

        /// <summary> Check whether cursor tab is visible or not </summary>
        bool CursorTabVisible { get; set; }

        /// <summary> Gets or sets the curve clicked type as single/Double </summary>
        int CurveClicked { get; set; }

        /// <summary> Gets or sets is scale type is time/event</summary>
        bool IsScaleTypeTime { get; set; }

        ///<summary> Gets or sets the horizontal ruler grid scale position</summary>
        double XScalePosition { get; set; }

        /// <summary> Gets or sets the comment </summary>
        string Comment { get; set; }

        /// <summary> Creates a list of loaded channels </summary>
        System.Collections.Generic.IEnumerable<int> RulerLatchChannelEnumerable { get; set; }

        /// <summary> Creates a list of unloaded channels</summary>
        System.Collections.Generic.IEnumerable<int> RulerLineLatchChannelEnumerable { get; set; }

        /// <summary> The method is called when vendio parameters are changed </summary>
        void Refresh();

        /// <summary>Returns the added curves to the control</summary>
        /// <param name="curveUnloaded">All Unloaded curves - Ture otherwise False</param>
        /// <param name="curveLoaded">All loaded curves - Ture otherwise False</param>
        System.Collections.ObjectModel.ReadOnlyCollection<int> GetAddedChannels(bool curveUnloaded, bool curveLoaded);

        /// <summary> Returns scaled X value of the curve</summary>
        /// <param name="channel">Selected channel</param>
        /// <param name="rulerPoint">Physical value of the cursor at ruler time</param>
        double GetScaledCurveXValue(IChannel channel, int rulerPoint);

        /// <summary> Returns the cursor frame details at current time</summary>
        /// <param name="activeChannel">The selected channel to show the cursor at</param>
        /// <param name="isAutoScale"> Optional parameter, which is used to get the scaled values</param>
        CursorFrameDetails GetCursorDateTime(IChannel activeChannel,bool isAutoScale = true);

        /// <summary> Gets the cursor first and then last mouse position</summary>
        /// <param name="activeChannel">Currently seleceted channel</param>
        CursorFrameDetails GetCursorValues(IChannel activeChannel);

        /// <summary> Show or toggle the ruler lines and rulers </summary>
        void ShowRulers();

        /// <summary> When mouse is moved in tracetool  </summary>
        /// <param name="button">If left mouse button clicked - 1 
        /// If right mouse button is clicked - 2 
        /// If no buttons are clicked - 0</param>
        /// <param name="mousePosX">The X - Position of the mouse User</param>
        bool RulerMouseMove(short button, float mousePosX);

        /// <summary>Sets the Y axis grid line based on the X axis line</summary>
        /// <param name="horizontalRulerGridScalePosition">The X Axis grid line position</param>
        void SetRulerGridScaleXPosition(double horizontalRulerGridScalePosition);

        /// <summary> Activates the symbol OR the scroll bar of all active channels OR single channel alone </summary>
        /// <param name="currentChannel"> If not provided the symbol visibility will be set of active channel alone</param>
        void SetCurveSymbolVisible(IChannel currentChannel);
    
        /// <summary> Sets the symbol of all visible curves to invisible</summary>
        void SetCurveSymbolsInvisible();

        /// <summary> Draw/Update the curve of the currently selected channel</summary>
        /// <param name="channel">Channel which needs to be drawn</param>
        /// <param name="curveDirection">Direction to draw the curves</param>
        /// <param name="isAutoScale">Optional parameter, which is used to get the scaled values</param>
        void DrawCurve(IChannel channel, CurveDraw curveDirection, bool isAutoScale = true);

        /// <summary> Draw the curve </summary>
        void DrawCurves(CurveDraw curveDraw, bool isAutoScale = true);

        /// <summary> Moves the grid in x-direction of the tracetool</summary>
        /// <param name="setPosition">Set time – LeftPosition of time axis
        /// Set trigger position  – RightPosition of time axis </param>
        /// <param name="fast">xps_SlideGridToRight  - Slide fast, while zooming, scrolling,..
        /// xps_SlideGridFastUser – Slide fast, while zooming, scrolling,.. - but User selection is considered
        /// </param>
        void MovePositionX(LeftRight setPosition, bool fast);

        /// <summary> Sets the Y axis grid line based on the X axis line </summary>
        /// <param name="horizontalRulerGridScalePosition">The X Axis grid line position</param>
        /// <param name="channels">Channels of the dataset</param>
        /// <param name="maxChannels">Maximum channels</param>
        void SetRulerGridScaleXPosition(IChannels channels, double horizontalRulerGridScalePosition, int maxChannels);
    }
}
