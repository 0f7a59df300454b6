using System;
using System.Collections.Generic;
using Lanrovel.AddIn.DeviceI700Base;
using Lanrovel.FunctionExtensions.ParameterFileManager;
using Lanrovel.Model.Parameter;
using Lanrovel.Model.ParameterFileManager;
using Lanrovel.Services.Parameter;

namespace Lanrovel.AddIn.DeviceI700.FunctionExtensions
{
    /// <summary>
    /// Axis B objects sit Offset above axis A: 0x1610–0x161F for 0x1600–0x160F (offset 0x10) and
    /// 0x3000–0x37FF for 0x2800–0x2FFF (offset 0x800). Ranges are tried in list order and the first
    /// hit wins.
    /// </summary>
    class ParameterSetTransferExtension : IParameterFileExtension
    {
        /// <summary>
        ///     Declares the Object Range which is subtracted or added if the axis number is higher or lower than the default axis
        /// </summary>
        private readonly List<AxisObjectRange> axisRanges = new List<AxisObjectRange>
        {
            new AxisObjectRange(0x1600, 0x160F, 0B10000),
            new AxisObjectRange(0x1A00, 0x1A0F, 0B10000),
            new AxisObjectRange(0x2800, 0x2FFF, 0B100000000000),
            new AxisObjectRange(0x6000, 0x67FF, 0B100000000000)
        };

        private I700EncodedTypeEquator isI700EncodedType = new I700EncodedTypeEquator();

        /// <summary>
        ///     Device from file browser context (should be Device, if AddIn is shown for a device.)
        /// </summary>
        public object Context { get; set; }

        /// <summary>
        ///     Specifies the type of the device combination (nodes/multiturn) which is connected to firmware (only single or
        ///     double node axes are possible).
        /// </summary>
        public AxesDeviceType DeviceType
        {
            get
            {
                if (!isI700EncodedType.IsI700(Context))
                    throw new ArgumentException("Context of i700 function extension is wrong.");

                // Only two shapes are reported; any i700 that is not double-axis counts as
                // single-axis.
                return isI700EncodedType.IsDoubleAxis(Context)
                    ? AxesDeviceType.DoubleAxes
                    : AxesDeviceType.SingleAxis;
            }
        }

        /// <summary>
        ///     Allow to import/Export parameters in Beckhoff format for TwinCat Machine controllers.
        /// </summary>
        public bool SupportsBeckhoffFileFormat => true;

        /// <summary>
        ///     Returns a list of parameters filtered by current axis (used for export to parameter file for double axes)
        /// </summary>
        /// <param name="axis">Current axis count</param>
        /// <param name="parameterValues">Original list of the device</param>
        /// <returns></returns>
        public IEnumerable<IParameterValue> GetExportParameterList(int axis,
            IEnumerable<IParameterValue> parameterValues)
        {
            // Axis 0 and single-axis devices export the full list unchanged.
            if (axis == 0)
                return parameterValues;

            if (!isI700EncodedType.IsDoubleAxis(Context))
                return parameterValues;

            var parameterManager = Engineering.SystemManager.GetService<IParameterManager>();
            var device = Context as Model.Device.IDevice;
            if (device == null)
                return parameterValues;

            var filtered = new List<IParameterValue>();
            foreach (var parameterValue in parameterValues)
            {
                // Parameters without an index are dropped from a per-axis export, not passed
                // through.
                var indexParameter = parameterValue.Parameter as IIndexParameter;
                if (indexParameter == null)
                    continue;

                var matched = false;
                foreach (var range in axisRanges)
                {
                    if (range.IsAxisObject(indexParameter.Index))
                    {
                        // Objects of the other axis are dropped but still count as matched, so
                        // they are not added as general parameters. Axis values other than 1 or 2
                        // drop every axis object.
                        if (range.IsAxisObject(indexParameter.Index, axis))
                            if (axis == 2)
                            {
                                // Axis B values are written under the axis A index, e.g. 0x3041
                                // becomes 0x2841. GetOffset always returns Offset here because the
                                // index already lies in the B band.
                                var param =
                                    parameterManager.GetParameter(device,
                                        new IndexId(indexParameter.Index - range.GetOffset(indexParameter.Index),
                                            indexParameter.SubIndex));
                                var paramValue = parameterManager.CreateParameterValue(param, parameterValue.Value,
                                    parameterValue.DeviceValue);
                                filtered.Add(paramValue);
                            }
                            else if (axis == 1)
                            {
                                filtered.Add(parameterValue);
                            }
                        matched = true;
                        break;
                    }
                }
                // General parameters
                if (!matched)
                    filtered.Add(parameterValue);
            }

            return filtered;
        }

        /// <summary>
        ///     Returns a list of parameters filtered by current axis (used for import from parameter file for double axes)
        /// </summary>
        /// <param name="axis">Current axis count</param>
        /// <param name="parameterValues">Original list of the device</param>
        /// <returns></returns>
        public Dictionary<ParameterId, Object> GetImportParameterList(int axis, Dictionary<ParameterId, Object> parameterValues)
        {
            // Axis 0 and non-device contexts import the dictionary unchanged.
            if (axis == 0)
                return parameterValues;

            if (!(Context is Model.Device.IDevice))
                return parameterValues;

            var filtered = new Dictionary<ParameterId, Object>();
            // Single-axis device: keep only the requested axis from the file and move axis B
            // entries down to the axis A indexes.
            if (!isI700EncodedType.IsDoubleAxis(Context))
            {
                foreach (var parameterValue in parameterValues)
                {
                    var indexId = parameterValue.Key as IndexId;
                    // Keys that are not IndexId are dropped.
                    if (indexId == null)
                        continue;

                    var matched = false;
                    foreach (var range in axisRanges)
                    {
                        if (range.IsAxisObject(indexId.Index))
                        {
                            if (range.IsAxisObject(indexId.Index, axis))
                                if (axis == 2)
                                {
                                    // Example: key 0x3041 with axis 2 becomes 0x2841.
                                    var ixdId = new IndexId(indexId.Index - range.Offset, indexId.SubIndex);
                                    filtered.Add(ixdId, parameterValue.Value);
                                }
                                else if (axis == 1)
                                {
                                    filtered.Add(indexId, parameterValue.Value);
                                }
                            matched = true;
                            break;
                        }
                    }
                    // General parameters
                    if (!matched)
                        filtered.Add(indexId, parameterValue.Value);
                }
            }
            else
            { 
                // Double-axis device: axis 2 shifts every axis A object up by Offset, e.g. 0x2841 to
                // 0x3041, and axis 1 keeps it; axis B entries in the file are dropped. Only axis
                // objects are returned from this branch; general parameters and non-IndexId keys
                // are left out.
                foreach (var parameterValue in parameterValues)
                {
                    var indexId = parameterValue.Key as IndexId;
                    if (indexId == null)
                        continue;

                    foreach (var range in axisRanges)
                    {
                        if (range.IsAxisObject(indexId.Index))
                        {
                            if (!range.IsAxisObject(indexId.Index, 1))
                                break;

                            if (axis == 2)
                            {
                                var offset = new IndexId(indexId.Index + range.Offset, indexId.SubIndex);
                                filtered.Add(offset, parameterValue.Value);
                                break;
                            }
                            // Any axis other than 1 or 2 contributes nothing for this object.
                            if (axis != 1)
                                break;
                            
                            filtered.Add(indexId, parameterValue.Value);
                            break;
                        }
                    }
                }
            }
            return filtered;
        }

        private class AxisObjectRange
        {
            public AxisObjectRange(int min, int max, int offset)
            {
                Min = min;
                Max = max;
                Offset = offset;
            }

            private int Min { get; set; }

            private int Max { get; set; }

            public int Offset { get; }

            public bool IsAxisObject(int number)
            {
                // True for either band; decides whether an index is an axis object at all.
                return (number >= Min && number <= Max) || (number >= Min + Offset && number <= Max + Offset);
            }

            public bool IsAxisObject(int number, int axis)
            {
                // Band of the given axis: axis 1 is [Min, Max] and axis 2 is [Min + Offset, Max +
                // Offset]. For example, the 0x2800 range with axis 2 gives 0x3000–0x37FF.
                return number >= Min + (axis - 1)*Offset && number <= Max + (axis - 1)*Offset;
            }

            public int GetOffset(int number)
            {
                // Returns 0 for the axis A band and for indexes outside both bands, and Offset
                // only for the axis B band.
                if (number >= Min && number <= Max)
                    return 0;

                return number >= Min + Offset && number <= Max + Offset ? Offset : 0;
            }
        }
    }
}
