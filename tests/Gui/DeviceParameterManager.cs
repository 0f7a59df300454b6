using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using BindingFlags = System.Reflection.BindingFlags;
using Lanrovel.Engineering;
using Lanrovel.Model.Communication;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.Parameter;
using Unity;

namespace Lanrovel.Tests.Gui
{
    /// <summary>
    /// Test helper: a device's parameters held in memory, one torque parameter (0x6071:0, an Int16
    /// in 0..100) per device, for the controls until the program's parameter layer is in this
    /// branch. <see cref="Use"/> puts it in the SystemManager for one test and gives back the
    /// manager that was there before.
    /// </summary>
    public class DeviceParameterManager : IParameterManager, IDisposable
    {
        private readonly Dictionary<Tuple<IDevice, ParameterId>, TestParameter> parameters = new Dictionary<Tuple<IDevice, ParameterId>, TestParameter>();
        private readonly Dictionary<IParameterSubscriber, List<IParameter>> subscribers = new Dictionary<IParameterSubscriber, List<IParameter>>();
        private IParameterManager previous;

        public Dictionary<IParameter, object> Values { get; } = new Dictionary<IParameter, object>();

        public static DeviceParameterManager Use()
        {
            var manager = new DeviceParameterManager { previous = SystemManager.GetService<IParameterManager>() };
            Container.RegisterInstance<IParameterManager>(manager);
            return manager;
        }

        public void Dispose()
        {
            if (this.previous != null)
            {
                Container.RegisterInstance(this.previous);
            }
        }

        private static IUnityContainer Container => (IUnityContainer)typeof(SystemManager)
            .GetField("serviceContainer", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);

        public IParameter GetParameter(IDevice device, ParameterId parameterId)
        {
            if (parameterId != new IndexId(0x6071, 0))
            {
                return null;
            }

            var key = Tuple.Create(device, parameterId);
            if (!this.parameters.TryGetValue(key, out var parameter))
            {
                parameter = new TestParameter(parameterId, device);
                this.parameters.Add(key, parameter);
                this.Values[parameter] = (short)0;
            }

            return parameter;
        }

        public ReadOnlyCollection<IParameter> GetParameters(IDevice device) => throw new NotSupportedException();

        public IDevice GetDevice(IParameter parameter) => parameter.Device;

        public IParameterValue CreateParameterValue(IParameter parameter, object value) => new TestValue(parameter, value);

        public IParameterValue CreateParameterValue(IParameter parameter, object value, object deviceValue) => new TestValue(parameter, value);

        public IParseResult Parse(IParameter parameter, string text, IFormatProvider formatProvider)
        {
            var successful = short.TryParse(text, NumberStyles.Integer, formatProvider, out var value);
            return new TestParseResult(successful, successful ? new TestValue(parameter, value) : null);
        }

        public IParameterResult Read(IParameter parameter) => new TestResult(new TestValue(parameter, this.Values[parameter]));

        public IParameterResult Read(IParameter parameter, ParameterValueDataSource? dataSource) => this.Read(parameter);

        public ReadOnlyCollection<IParameterResult> Read(IEnumerable<IParameter> parameters) => throw new NotSupportedException();

        public IParameterResult Write(IParameterValue parameterValue)
        {
            this.Values[parameterValue.Parameter] = parameterValue.Value;
            return this.Read(parameterValue.Parameter);
        }

        public IParameterResult Write(IParameterValue parameterValue, ParameterValueDataSource? dataSource) => this.Write(parameterValue);

        public ReadOnlyCollection<IParameterResult> Write(IEnumerable<IParameterValue> parameterValues) => throw new NotSupportedException();

        public void StartRead(IParameterResultNotification notification, IParameter parameter) => notification?.NotifyFinished(this.Read(parameter));

        public void StartWrite(IParameterResultNotification notification, IParameterValue parameterValue) => notification?.NotifyFinished(this.Write(parameterValue));

        public void Subscribe(IParameterSubscriber subscriber, IParameter parameter) => this.Subscribe(subscriber, new[] { parameter });

        public void Subscribe(IParameterSubscriber subscriber, IEnumerable<IParameter> parameters) => this.subscribers[subscriber] = parameters.ToList();

        public void Unsubscribe(IParameterSubscriber subscriber) => this.subscribers.Remove(subscriber);

        public void Unsubscribe(IParameterSubscriber subscriber, IParameter parameter) => this.Unsubscribe(subscriber);

        public void Unsubscribe(IParameterSubscriber subscriber, IEnumerable<IParameter> parameters) => this.Unsubscribe(subscriber);

        /// <summary>
        /// The device reports a new value to the subscribers of the parameter.
        /// </summary>
        public void Change(IParameter parameter, short value)
        {
            this.Values[parameter] = value;
            foreach (var subscriber in this.subscribers.Where(item => item.Value.Contains(parameter)).Select(item => item.Key).ToList())
            {
                subscriber.Notify(this.Read(parameter));
            }
        }

        private class TestParameter : IIndexParameter, ILinearValue
        {
            public TestParameter(ParameterId id, IDevice device)
            {
                this.Id = id;
                this.Device = device;
            }

            public ParameterId Id { get; }

            public IDevice Device { get; }

            public int Index => ((IndexId)this.Id).Index;

            public int SubIndex => ((IndexId)this.Id).SubIndex;

            public string DisplayCode => null;

            public string FullName => this.Id.IdString + " Target torque";

            public string DisplayName => "Target torque";

            public string Unit => "%";

            public IParameterOption Option => this;

            public IParameter Parameter => this;

            public IParameterValue DefaultValue => new TestValue(this, (short)0);

            public Type ValueDataType => typeof(short);

            public ItemDataType ItemDataType => ItemDataType.Int16;

            public ParameterAttributes Attributes => ParameterAttributes.AccessRead | ParameterAttributes.AccessWrite;

            public IParameterValue LowLimit => new TestValue(this, (short)0);

            public IParameterValue HighLimit => new TestValue(this, (short)100);

            public int AfterCommaDigits => 0;

            public int Numerator => 1;

            public int Denominator => 1;

            public IItemDefinition GetItemDefinition(IConnection connection) => throw new NotSupportedException();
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

            public object DeviceValue => this.Value;

            public string ValueText => Convert.ToString(this.Value, CultureInfo.InvariantCulture);

            public bool IsValid => true;

            public string ValidationMessage => null;

            public bool IsVerified => true;

            public string GetFormattedValueText(NumberFormat numberFormat) => this.ValueText;

            public string GetFormattedDeviceValueText(NumberFormat numberFormat) => this.ValueText;

            public int Compare(IParameterValue parameterValue) => Comparer<object>.Default.Compare(this.Value, parameterValue.Value);

            public int CompareDeviceValue(IParameterValue parameterValue) => this.Compare(parameterValue);
        }

        private class TestResult : IParameterResult
        {
            public TestResult(IParameterValue value) => this.ParameterValue = value;

            public IParameter Parameter => this.ParameterValue.Parameter;

            public IParameterValue ParameterValue { get; }

            public ParameterValueDataSource DataSource => ParameterValueDataSource.Device;

            public object Error => null;

            public bool HasError => false;
        }

        private class TestParseResult : IParseResult
        {
            public TestParseResult(bool successful, IParameterValue value)
            {
                this.Successful = successful;
                this.Value = value;
            }

            public bool Successful { get; }

            public string Message => null;

            public IParameterValue Value { get; }
        }
    }
}
