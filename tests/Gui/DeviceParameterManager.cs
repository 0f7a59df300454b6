using System;
using System.Collections.Generic;
using System.Linq;
using Lanrovel.Engineering;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.Parameter;

namespace Lanrovel.Tests.Gui
{
    /// <summary>
    /// Test helper: a device's parameters held in memory, one torque parameter (0x6071:0, an Int16
    /// in 0..100) per device, for the controls until the program's parameter layer is in the
    /// build.
    /// </summary>
    [Component]
    public class DeviceParameterManager : IParameterManager
    {
        private readonly Dictionary<Tuple<IDevice, ParameterId>, TestParameter> parameters = new Dictionary<Tuple<IDevice, ParameterId>, TestParameter>();
        private readonly Dictionary<IParameterSubscriber, List<IParameter>> subscribers = new Dictionary<IParameterSubscriber, List<IParameter>>();

        public Dictionary<IParameter, object> Values { get; } = new Dictionary<IParameter, object>();

        public IParameter Parameter(IDevice device, ParameterId id) => this.GetParameter(device, id);

        public IParameter GetParameter(IDevice device, ParameterId parameterId)
        {
            if (!parameterId.Equals(new IndexId(0x6071, 0)))
            {
                return null;
            }

            var key = Tuple.Create(device, parameterId);
            if (!this.parameters.TryGetValue(key, out var parameter))
            {
                parameter = new TestParameter(parameterId);
                this.parameters.Add(key, parameter);
                this.Values[parameter] = (short)0;
            }

            return parameter;
        }

        public void Subscribe(IParameterSubscriber subscriber, IEnumerable<IParameter> parameters) => this.subscribers[subscriber] = parameters.ToList();

        public void Unsubscribe(IParameterSubscriber subscriber) => this.subscribers.Remove(subscriber);

        public IParameterResult Read(IParameter parameter) => new TestResult(new TestValue(parameter, this.Values[parameter]));

        public IParameterValue CreateParameterValue(IParameter parameter, object value, object rawValue) => new TestValue(parameter, value);

        public void StartWrite(IParameterResultNotification notification, IParameterValue parameterValue)
        {
            this.Values[parameterValue.Parameter] = Convert.ToInt32(parameterValue.Value);
            notification?.NotifyFinished(this.Read(parameterValue.Parameter));
        }

        /// <summary>
        /// The device reports a new value to the subscribers of the parameter.
        /// </summary>
        public void Change(IParameter parameter, int value)
        {
            this.Values[parameter] = value;
            foreach (var subscriber in this.subscribers.Where(item => item.Value.Contains(parameter)).Select(item => item.Key).ToList())
            {
                subscriber.Notify(this.Read(parameter));
            }
        }

        private class TestParameter : IParameter, ILinearValue
        {
            public TestParameter(ParameterId id) => this.Id = id;

            public ParameterId Id { get; }

            public string FullName => "I" + this.Id.IdString + " Target torque";

            public string DisplayName => "Target torque";

            public string Unit => "%";

            public object Option => this;

            public IParameterValue DefaultValue => new TestValue(this, (short)0);

            public Type ValueDataType => typeof(short);

            public IParameterValue LowLimit => new TestValue(this, (short)0);

            public IParameterValue HighLimit => new TestValue(this, (short)100);

            public int AfterCommaDigits => 0;
        }

        private class TestValue : IParameterValue
        {
            public TestValue(IParameter parameter, object value)
            {
                this.Parameter = parameter;
                this.Value = value;
            }

            public IParameter Parameter { get; }

            public object Value { get; }

            public string ValueText => Convert.ToString(this.Value, System.Globalization.CultureInfo.InvariantCulture);
        }

        private class TestResult : IParameterResult
        {
            public TestResult(IParameterValue value) => this.ParameterValue = value;

            public IParameter Parameter => this.ParameterValue.Parameter;

            public IParameterValue ParameterValue { get; }

            public bool HasError => false;

            public ParameterValueDataSource DataSource => ParameterValueDataSource.Device;
        }
    }
}
