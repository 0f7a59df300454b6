using System;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using Lanrovel.Engineering.ManualDeviceControl.Main.Services;
using Lanrovel.Engineering.ManualDeviceControl.Strategies.Extensions;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.Device;
using DorsaVo;

namespace Lanrovel.Engineering.ManualDeviceControl.StrategyLibrary
{
    /// <summary>
    /// Collection of extension methods.
    /// </summary>
    public static class Extensions
    {
        /// <summary>
        /// Gets the display factor of a lxd object.
        /// </summary>
        /// <param name="descManager">      The desc manager.</param>
        /// <param name="device">           The device.</param>
        /// <param name="idx">              Index and Subindex of the lxd object</param>
        public static double GetDisplayFactor(this ILxdDescriptionManager descManager, IDevice device, IndexId idx)
        {
            // Every step of the lookup is null-conditional, so a missing device description,
            // object or subobject leaves the factor strings null instead of throwing here.
            var recSub = descManager.GetLxd(device)?.ObjectList?
                .GetObject(idx.Index)?.SubObjectRecord?.GetRecordSubObject(idx.SubIndex);
            var dispFactor = recSub?.GetDisplayFactor();

            var numeratorString = dispFactor?.Numerator;
            var denominatorString = dispFactor?.Denominator;
            var num = Convert.ToDouble(numeratorString, LXD.NUMERICFORMATPROVIDER);
            var denom = Convert.ToDouble(denominatorString, LXD.NUMERICFORMATPROVIDER);
            // For a numerator "1" and a denominator "10" the factor is 0.1.
            return num / denom;
        }

        /// <summary>
        /// Gets the error message of the parameter result.
        /// </summary>
        /// <param name="result">The result.</param>
        /// <returns></returns>
        public static string GetErrorMessage(this IParameterResult result)
        {
            // A null result or a result without error gives an empty string, which callers treat
            // as "no message".
            if (result == null || result.Error == null)
            {
                return "";
            }

            switch (result.Error)
            {
                // Exceptions are rendered with their full text so inner causes are kept in the
                // message.
                case Exception ex:
                    return ex.GetFullExceptionText();
                case string s:
                    return s;
                default:
                    return result.Error.ToString();
            }
        }

        /// <summary>
        /// Validates the specified result.
        /// </summary>
        /// <param name="result">The result.</param>
        /// <param name="errorMessage">The error message.</param>
        /// <param name="caller">The caller.</param>
        /// <exception cref="System.ApplicationException">Device I/O error! {message}</exception>
        public static void Validate(this IParameterResult result, string errorMessage = "",
            [CallerMemberName] string caller = "")
        {
            // Only results with an error throw; a null result throws a NullReferenceException here
            // rather than being treated as success.
            if (!result.HasError)
            {
                return;
            }

            var sb = new StringBuilder();
            if (!string.IsNullOrWhiteSpace(caller))
            {
                // Each part is added only when non-blank and prefixed by one space, so the final
                // Trim removes just the leading space left when no caller text was written.
                sb.AppendFormat(Errors.CallerMask, caller);
            }

            if (!string.IsNullOrWhiteSpace(errorMessage))
            {
                sb.Append(" ");
                sb.Append(errorMessage);
            }

            var resMsg = result.GetErrorMessage();
            if (!string.IsNullOrWhiteSpace(resMsg))
            {
                sb.Append(" ");
                sb.Append(resMsg);
            }

            throw new ApplicationException(sb.ToString().Trim());
        }

        /// <summary>
        /// Validates the specified result with typed value.
        /// </summary>
        /// <typeparam name="T">Result value type</typeparam>
        /// <param name="result">The result.</param>
        /// <param name="errorMessage">The error message.</param>
        /// <param name="caller">The caller.</param>
        /// <param name="restoreAction">In cases exceptions are permitted (ie. not thrown) calling this extension (i.e. bypassing known errors / regular use), this action is called instead</param>
        /// <exception cref="Lanrovel.Engineering.ManualDeviceControl.Main.Services.Exceptions.DeviceIoException">Device I/O error! {message}</exception>
        public static void Validate<T>(this IResult<ParameterId, T> result, string errorMessage = "",
            [CallerMemberName] string caller = "", Action restoreAction = null)
        {
            if (!result.HasError)
            {
                return;
            }

            // The restore action runs before the message is built and before the throw, so the
            // device state is restored even though the exception still propagates.
            restoreAction?.Invoke();

            var sb = new StringBuilder();
            if (!string.IsNullOrWhiteSpace(caller))
            {
                sb.AppendFormat(Errors.CallerMask, caller);
            }

            if (!string.IsNullOrWhiteSpace(errorMessage))
            {
                sb.Append(" ");
                sb.Append(errorMessage);
            }

            var resMsg = result.GetErrorMessage();
            if (!string.IsNullOrWhiteSpace(resMsg))
            {
                sb.Append(" ");
                sb.Append(resMsg);
            }

            string message = sb.ToString().Trim();
            // This overload throws DeviceIoException, while the non-generic overload throws a
            // plain ApplicationException; catch blocks must handle both.
            throw new Main.Services.Exceptions.DeviceIoException(message);
        }
    }
}
