/*
 * Tracks one device's link to a communication connection: its state, and the observation of that
 * device's parameters. Initialize sets Device. Connect stores the connection and looks up the
 * device's parameter-observation strategy. StartObservation turns the strategy's parameter ids
 * into parameters and subscribes to them with the parameter manager, which then calls Notify.
 * Notify sets Error or Online from each result and passes successful values to the strategy.
 * StopObservation, Disconnect and Dispose all unsubscribe.
 */
namespace Lanrovel.Implementations.ConnectionManager
{
	public class DeviceConnection : Model.ProjectManager.IDataElement, Model.Parameter.IParameterSubscriber, System.IDisposable
	{
		private readonly Engineering.ITracing tracing;

		private Services.Device.IDeviceStrategyManager deviceStrategyManager;

		private Services.Parameter.IParameterManager parameterManager;

		private Model.ConnectionManager.ConnectionState connectionState;

		private readonly ConnectionManagerComponent connectionManagerComponent;

		private Strategies.Device.IParameterObservation parameterObservation;

		private Engineering.IResult<Model.Device.IDevice, System.Version> onlineSoftwareVersion;

		/// <summary>
		/// The getter calls InjectServices on this instance while the field is null, so the service
		/// can be filled on first use; if injection leaves it unset, null is returned.
		/// </summary>
		[Unity.Dependency]
		public Services.Device.IDeviceStrategyManager DeviceStrategyManager
		{
			get
			{
				if (deviceStrategyManager == null)
				{
					Engineering.SystemManager.InjectServices(this);
				}
				return deviceStrategyManager;
			}

			set { deviceStrategyManager = value; }
		}

		[Unity.Dependency]
		public Services.Parameter.IParameterManager ParameterManager
		{
			get
			{
				if (parameterManager == null)
				{
					Engineering.SystemManager.InjectServices(this);
				}
				return parameterManager;
			}

			set { parameterManager = value; }
		}

		public Model.Device.IDevice Device { get; private set; }

		public Model.Communication.IConnection Connection { get; internal set; }

		public Model.ConnectionManager.ConnectionState ConnectionState
		{
			get
			{
				return connectionState;
			}

			// Equal values return early, so the component is notified only on a real change; two
			// successive Online results from Notify give at most one notification.
			internal set
			{
				if (connectionState == value)
				{
					return;
				}
				connectionState = value;
				connectionManagerComponent.NotifyConnectionStateChanged(this);
			}
		}

		public DeviceConnection()
		{
			this.tracing = Engineering.SystemManager.GetTracing(this);
			// The cast needs the registered connection manager to be a ConnectionManagerComponent,
			// otherwise the constructor throws InvalidCastException.
			this.connectionManagerComponent = (ConnectionManagerComponent)Engineering.SystemManager.GetService<Services.ConnectionManager.IConnectionManager>();
		}

		public void Initialize(Model.ProjectManager.IProjectElement projectElement)
		{
			// A project element that is not an IDevice leaves Device null.
			Device = projectElement as Model.Device.IDevice;
		}

		public void Dispose()
		{
			this.Dispose(true);
			System.GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(bool disposing)
		{
			this.ParameterManager.Unsubscribe(this);
		}

		public void Connect(Model.Communication.IConnection connection)
		{
			// Writing the field directly skips the property setter, so connecting raises no
			// state-change notification.
			this.connectionState = Model.ConnectionManager.ConnectionState.Online;
			this.Connection = connection;
			// The strategy may be null; StartObservation and Notify then do nothing.
			this.parameterObservation = DeviceStrategyManager.GetStrategy<Strategies.Device.IParameterObservation>(Device);
		}

		public void Disconnect()
		{
			this.ParameterManager.Unsubscribe(this);
			// As in Connect, the field is set directly and no notification is raised;
			// parameterObservation is kept.
			this.connectionState = Model.ConnectionManager.ConnectionState.Disconnected;
			Connection = null;
		}

		public void StartObservation()
		{
			this.tracing.EnterMethod();

			if (this.parameterObservation == null)
			{
				this.tracing.Info("No code observation available for: {0}", this.Device);
				this.tracing.LeaveMethod();
				return;
			}

			// Ids the parameter manager cannot resolve are skipped with a warning, and the
			// subscription is still made, possibly with an empty list.
			System.Collections.Generic.List<Model.Parameter.IParameter> parametersToObserve =
				new System.Collections.Generic.List<Model.Parameter.IParameter>();
			this.tracing.Debug("Collecting observation parameters for: {0}", this.Device);
			System.Collections.Generic.ICollection<Model.Parameter.ParameterId> ids = this.parameterObservation.ParametersToObserve;
			if (ids != null)
			{
				foreach (Model.Parameter.ParameterId id in ids)
				{
					Model.Parameter.IParameter parameter = this.ParameterManager.GetParameter(this.Device, id);
					if (parameter != null)
					{
						this.tracing.Info("Observation parameter for {0}: {1}", this.Device, parameter);
						parametersToObserve.Add(parameter);
					}
					else
					{
						this.tracing.Warn("Observation parameter not found: {0}", id);
					}
				}
			}
			this.ParameterManager.Subscribe(this, parametersToObserve);
			this.tracing.LeaveMethod();
		}

		public void StopObservation()
		{
			this.tracing.EnterMethod();
			this.ParameterManager.Unsubscribe(this);
			this.tracing.LeaveMethod();
		}

		public void Notify(Model.Parameter.IParameterResult parameterResult)
		{
			if (this.parameterObservation == null)
			{
				return;
			}

			Model.Parameter.IParameter parameter = parameterResult.Parameter;
			if (parameter == null)
			{
				return;
			}

			// An error result switches to Error without forwarding a value; the next successful
			// result switches back to Online.
			if (parameterResult.HasError)
			{
				this.ConnectionState = Model.ConnectionManager.ConnectionState.Error;
				return;
			}
			this.ConnectionState = Model.ConnectionManager.ConnectionState.Online;

			// Strategy exceptions are traced and not rethrown to the caller of Notify.
			try
			{
				this.parameterObservation.NotifyObservedValueChanged(parameter.Id, parameterResult.ParameterValue);
			}
			catch (System.Exception exception)
			{
				this.tracing.Exception("Error in IParameterObservation strategy!", exception);
			}
		}

		public Engineering.IResult<Model.Device.IDevice, System.Version> OnlineSoftwareVersion
		{
			get
			{
				// Once set, the value is returned on every later read, whether it holds a version
				// or an error. With no identification strategy it stays null, so the next read
				// tries again.
				if (onlineSoftwareVersion != null)
				{
					return onlineSoftwareVersion;
				}

				Strategies.Device.IIdentification strategy = DeviceStrategyManager.GetStrategy<Strategies.Device.IIdentification>(Device);
				if (strategy != null)
				{
					Engineering.IResult<Model.Communication.IConnection, System.Version> result = strategy.ReadSoftwareVersion();
					// Rewraps the connection-keyed result as a device-keyed one, keeping its
					// result and error objects.
					this.onlineSoftwareVersion = new Engineering.Result<Model.Device.IDevice, System.Version>(this.Device, result.ResultObject, result.ErrorObject);
				}

				return onlineSoftwareVersion;
			}
		}

		/// <summary>
		/// Plain storage that nothing in this class reads.
		/// </summary>
		public Model.Communication.IIdentificationResult IdentificationResult { get; set; }
	}
}
