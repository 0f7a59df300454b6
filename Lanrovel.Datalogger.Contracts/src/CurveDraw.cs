namespace Lanrovel.Datalogger.Contracts.Model
{
    using System;

    #region CurveDraw Enum

    /// <summary>
    /// Curve data to draw.
    /// </summary>
    public enum CurveDraw
    {
        /// <summary>
        /// None prop. changed to draw new curve. relevant only on UI event
        /// </summary>
        None,
        /// <summary>
        /// Only Curve x data changed to draw new curve. UI event dependent
        /// </summary>
        HorizontalDataOnly,
        /// <summary>
        /// Only Curve y data changed to draw new curve. UI event and domainmodel event dependent
        /// </summary>
        VerticalDataOnly,
        /// <summary>
        ///Curve x and y data changed to draw new curve.Event for device polling
        /// </summary>
        AllData,
        All = AllData

    }

    #endregion

}
