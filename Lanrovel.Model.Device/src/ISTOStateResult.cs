/*
 * Read contract for per-axis STO states keyed by axis, plus any error.
 */
using System.Collections.Generic;

namespace Lanrovel.Model.Device
{
    public interface ISTOStateResult
    {
        Dictionary<AxisSpecifier, STOState> Result { get; }

        bool HasError { get; }

        object ErrorInstance { get; }
    }
}
