/*
 * Reads one parameter value from the device held in Context through the injected ParameterManager,
 * and turns every failure into an error Result instead of throwing. Each subclass overrides
 * ReadFirmwareVersion: it calls ReadParameterValue with its own parameter id and converts the
 * value into a Version. Context must be set to an IDevice before any read.
 */
using System;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Gui.FunctionExtensions;
using Unity;
using Lanrovel.Services.Parameter;
using Engineering.ComponentModel.FunctionStrategies;

namespace Lanrovel.Engineering.FunctionExtensionLibrary.IdentificationObjects
{
    public abstract class IdentificationObjectsBase : IIdentificationObjectsFunctionExtension, IFunctionStrategy
    {
        protected IdentificationObjectsBase()
        {
            // Injects services when the object is built, so ParameterManager, which carries
            // Unity's [Dependency] attribute for property injection, is expected to be set before
            // any read.
            SystemManager.InjectServices(this);
        }

        public abstract IResult<Version> ReadFirmwareVersion(ParameterValueDataSource? dataSource);

        /// <summary>
        /// Gets or sets the parameter manager of the system.
        /// </summary>
        [Dependency]
        public IParameterManager ParameterManager { get; set; }

        /// <summary>
        /// Gets or sets the owner context.
        /// </summary>
        public object Context { get; set; }

        /// <summary>
        /// 指定されたコードまたはインデックスからパラメータ値を読み出します。
        /// </summary>
        /// <param name="parameterId">読み出しを行うパラメータIDを指定します。</param>
        /// <param name="dataSource">読出し優先値を指定します。</param>
        /// <returns>読み出し成功時はvalueプロパティに値が設定されたResultクラスのインスタンスを返します。読み出し失敗時はErrorObjectプロパティにエラーメッセージが設定されたResultクラスのインスタンスを返します。</returns>
        protected IResult<object> ReadParameterValue(ParameterId parameterId, ParameterValueDataSource? dataSource)
        {
            try
            {
                // A Context that is null or not an IDevice gives an error result, not an
                // exception.
                var owner = Context as IDevice;
                if (owner == null)
                {
                    return new Result<object>(null, "Invalid context object");
                }

                var param = ParameterManager.GetParameter(owner, parameterId);
                if (param == null)
                {
                    return new Result<object>(null, "Parameter not found");
                }

                // dataSource is passed on unchanged, so a null value leaves the choice of source
                // to the manager.
                var result = ParameterManager.Read(param, dataSource);
                if (result == null)
                {
                    return new Result<object>(null, "Reading parameter failed");
                }

                // The manager's own error text is passed to the caller as it is.
                if (result.HasError)
                {
                    return new Result<object>(null, result.Error);
                }

                if (result.ParameterValue == null)
                {
                    return new Result<object>(null, "No value");
                }

                return new Result<object>(result.ParameterValue.Value);
            }
            catch (Exception ex)
            {
                // Any exception from the manager becomes an error result carrying its message, so
                // callers only need to check HasError.
                return new Result<object>(null, ex.Message);
            }
        }
    }
}
