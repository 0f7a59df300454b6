/*
 * Lets a dependency function, found by library and call name, react to a change of one parameter
 * and collect the follow-up values it wants written. Execute stores the changed parameter, its new
 * value and its code pair on the instance. It then invokes the resolved static method with this
 * object as its only argument. While that method runs, it can read other parameters of the same
 * device through GetValue and IsVerified and queue new values through SetValue. Execute returns
 * the queued values and empties the queue, so each call starts with nothing pending.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Lanrovel.Contracts.Dependencies;
using Lanrovel.Engineering;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Model.ProjectManager;
using Lanrovel.Services.Communication;
using Lanrovel.Services.Device;
using Lanrovel.Services.Parameter;

namespace Lanrovel.Implementations.Parameter.Dependencies
{
    internal class PostChangeFunctionDependency : IDependency, IDependencyFacade
    {
        /// <summary>
        /// Values queued by SetValue, keyed by parameter id, so a second write to the same
        /// parameter replaces the first; cleared at the end of every Execute.
        /// </summary>
        private readonly Dictionary<ParameterId, IParameterValue> dependencyValues = new Dictionary<ParameterId, IParameterValue>();

        public PostChangeFunctionDependency(string lib, string call)
        {
            this.Lib = lib;
            this.Call = call;
            this.ParameterManager = SystemManager.GetService<IParameterManager>();
            this.DependencyManager = SystemManager.GetService<IDependencyManager>();
        }

        private IParameterManager ParameterManager { get; set; }

        private IDependencyManager DependencyManager { get; set; }

        public string Lib { get; private set; }

        public string Call { get; private set; }

        private MethodInfo Method { get; set; }

        private ParameterBase Parameter { get; set; }

        public List<IParameterValue> Execute(ParameterBase parameter, IParameterValue parameterValue)
        {
            // Must be set before the method runs, because GetValue, SetValue and IsVerified all
            // look up parameters on this parameter's device.
            this.Parameter = parameter;
            this.NewValue = parameterValue.Value;

            ICodeParameter codeParameter = parameter as ICodeParameter;
            if (codeParameter != null)
            {
                this.Code = codeParameter.Code;
                this.SubCode = codeParameter.SubCode;
            }

            // Checked after the code parameter, so a parameter of both kinds ends with the
            // index-derived code; a parameter of neither kind leaves Code and SubCode at their
            // values from the previous call.
            IIndexParameter indexParameter = parameter as IIndexParameter;
            if (indexParameter != null)
            {
                // Example: index 100 becomes code 24475, and GetValue(24475, s) finds no code
                // parameter and falls back to IndexId(100, s).
                this.Code = 24575 - indexParameter.Index;
                this.SubCode = indexParameter.SubIndex;
            }
            
            try
            {
                // The method is looked up on the first call only and reused by every later call on
                // this instance.
                if (this.Method == null)
                {
                    this.Method = this.DependencyManager.GetDependencyMethod(parameter.Device, this.Lib, this.Call);
                }

                // A null target means a static method. Any exception, including a failed
                // conversion in SetValue, is traced below, and values queued before it are still
                // returned.
                this.Method.Invoke(null, new object[] { this });
            }
            catch(Exception e)
            {
                SystemManager.GetTracing(this).Exception(string.Format("Error executing dependency {0}.{1}", this.Lib, this.Call), e);
            }

            List<IParameterValue> parameterValues = new List<IParameterValue>(this.dependencyValues.Values);
            this.dependencyValues.Clear();
            return parameterValues;
        }

        public object NewValue { get; private set; }

        public int Code { get; private set; }

        public int SubCode { get; private set; }

        public object GetValue(int code, int subCode)
        {
            // Tries the pair as a code id first, then as an index id whose index is 24575 minus
            // the code; a missing parameter or a read error gives null.
            IParameter par = this.ParameterManager.GetParameter(this.Parameter.Device, new CodeId(code, subCode));
            if (par == null)
            {
                par = this.ParameterManager.GetParameter(this.Parameter.Device, new IndexId(24575 - code, subCode));
            }

            if (par == null)
            {
                return null;
            }

            IParameterResult parameterResult = this.ParameterManager.Read(par, ParameterValueDataSource.ActualValueFromMemory);
            if (parameterResult.HasError)
            {
                return null;
            }

            return parameterResult.ParameterValue.Value;
        }

        public void SetValue(int code, int subCode, object value)
        {
            IParameter par = this.ParameterManager.GetParameter(this.Parameter.Device, new CodeId(code, subCode));
            if (par == null)
            {
                par = this.ParameterManager.GetParameter(this.Parameter.Device, new IndexId(24575 - code, subCode));
            }

            if (par == null)
            {
                return;
            }

            object convertedValue = Convert.ChangeType(value, par.ValueDataType);
            // Nothing is sent to the device here; the value is converted to the parameter's value
            // type and only queued for Execute to return.
            this.dependencyValues[par.Id] = this.ParameterManager.CreateParameterValue(par, convertedValue);
        }
        
        public bool IsVerified(int code, int subCode)
        {
            IParameter par = this.ParameterManager.GetParameter(this.Parameter.Device, new CodeId(code, subCode));
            if (par == null)
            {
                par = this.ParameterManager.GetParameter(this.Parameter.Device, new IndexId(24575 - code, subCode));
            }

            if (par == null)
            {
                return false;
            }

            IParameterResult parameterResult = this.ParameterManager.Read(par, ParameterValueDataSource.ActualValueFromMemory);
            if (parameterResult.HasError)
            {
                return false;
            }

            return parameterResult.ParameterValue.IsVerified;
        }
    }
}
