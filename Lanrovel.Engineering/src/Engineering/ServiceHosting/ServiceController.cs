/*
 * Connects service interfaces to WCF endpoints and to the Windows service that hosts them. A
 * ServiceConnectionAttribute on an interface holds the host address, endpoint name, binding type
 * and host service name. ServiceConnector reads that attribute to build a client channel or a
 * not-yet-opened service host, and to start or query the hosting service. Errors inside its try
 * blocks are traced and turned into a default channel, a null host or false instead of being
 * thrown.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.ServiceModel;
using System.ServiceProcess;
namespace Lanrovel.Engineering.ServiceHosting
{
	/// <summary/>
	internal class ServiceHostWrapper
	{
		/// <summary/>
		ServiceHost serviceHost;

		/// <summary/>
		internal ServiceHostWrapper(System.ServiceModel.ServiceHost serviceHost)
		{
			// The wrapper keeps the WCF host and exposes only opening and closing it.
			this.serviceHost = serviceHost;
		}

		/// <summary/>
		public void Open()
		{
			serviceHost.Open();
		}

		/// <summary/>
		public void Close()
		{
			serviceHost.Close();
		}
	}

	/// <summary/>
	[AttributeUsage(AttributeTargets.Interface)]
	sealed class ServiceConnectionAttribute : Attribute
	{
		/// <summary/>
		public ServiceConnectionAttribute(string hostAddress, string endPointName, Type bindingType, string hostServiceName)
		{
			HostAddress = hostAddress;
			EndPointName = endPointName;
			BindingType = bindingType;
			HostServiceName = hostServiceName;
		}

		/// <summary/>
		public string HostAddress { get; private set; }

		/// <summary/>
		public string EndPointName { get; private set; }

		/// <summary/>
		public Type BindingType { get; private set; }

		/// <summary/>
		public string HostServiceName { get; private set; }

		/// <summary/>
		public System.ServiceModel.Channels.Binding Binding
		{
			// A new binding instance is created on every read. A null type, a type without a
			// parameterless constructor, or a type that is not a Binding all give null.
			get
			{
				try
				{
					return Activator.CreateInstance(BindingType) as System.ServiceModel.Channels.Binding;
				}
				catch
				{
					return null;
				}
			}
		}

		/// <summary/>
		public override string ToString()
		{
			// Produces "address;endpoint;BindingName", with "-" for any missing part, so an empty
			// address gives "-;E;NetTcpBinding". The host service name is not included.
			try
			{
				var str = new System.Text.StringBuilder();

				if (!String.IsNullOrEmpty(HostAddress))
					str.AppendFormat(CultureInfo.InvariantCulture, "{0};", HostAddress);
				else
					str.Append("-;");

				if (!String.IsNullOrEmpty(EndPointName))
					str.AppendFormat(CultureInfo.InvariantCulture, "{0};", EndPointName);
				else
					str.Append("-;");

				str.Append(BindingType != null ? BindingType.Name : "-");

				return str.ToString();
			}
			catch
			{
				return "Invalid service connection settings";
			}
		}
	}

	/// <summary/>
	//--------------------------------------------------------------------------
	static class ServiceConnector
	{
		/// <summary>
		/// Initialized on first use of the class, with whatever trace adapter SystemManager holds
		/// at that moment.
		/// </summary>
		static readonly ITraceLogger Tracing = SystemManager.GetTracing(typeof(ServiceConnector));

		/// <summary/>
		public static TServiceType CreateChannel<TServiceType>() 
		{
			Tracing.EnterMethod();

			ServiceConnectionAttribute serviceConnection = GetServiceConnectionAttribute(typeof(TServiceType));

			TServiceType channel = default(TServiceType);
			if (serviceConnection != null)
			{
				try
				{
					// The client address is the host address followed by "/" and the endpoint
					// name. Host address A and endpoint E give A/E, which matches the relative
					// endpoint that CreateHost registers.
					string serviceLocation = string.Format(CultureInfo.InvariantCulture, "{0}/{1}", serviceConnection.HostAddress, serviceConnection.EndPointName);
					var factory = new ChannelFactory<TServiceType>(serviceConnection.Binding, new EndpointAddress(serviceLocation));
					channel = factory.CreateChannel();

					Tracing.Debug("Channel created");
				}
				catch (Exception ex)
				{
					Tracing.Exception(ex);
				}
			}

			Tracing.LeaveMethod(channel);
			return channel;
		}

		/// <summary/>
		public static ServiceHostWrapper CreateHost<TServiceType>(Type serviceBehaviorType)
		{
			Tracing.EnterMethod(serviceBehaviorType);

			ServiceConnectionAttribute serviceConnection = GetServiceConnectionAttribute(typeof(TServiceType));

			ServiceHostWrapper host = null;
			if (serviceConnection != null)
			{
				try
				{
					// The endpoint is added relative to the base address, so the listening address
					// is also A/E. The host is returned unopened, and the caller must call Open. A
					// malformed address throws here and yields null.
					var serviceHost = new System.ServiceModel.ServiceHost(serviceBehaviorType, new Uri(serviceConnection.HostAddress));
					serviceHost.AddServiceEndpoint(typeof(TServiceType), serviceConnection.Binding, serviceConnection.EndPointName);
					host = new ServiceHostWrapper(serviceHost);
				}
				catch (Exception ex)
				{
					Tracing.Exception(ex);
				}
			}

			Tracing.LeaveMethod(host);
			return host;
		}

		/// <summary/>
		public static void StartService(Type serviceType)
		{
			Tracing.EnterMethod(serviceType);

			ServiceConnectionAttribute serviceConnection = GetServiceConnectionAttribute(serviceType);
			if (serviceConnection != null)
			{
				// The service name is not checked by the attribute validation, so an empty or
				// unknown name only fails inside the try and is traced.
				using (ServiceController service = new ServiceController(serviceConnection.HostServiceName))
				{
					try
					{
						// Only a stopped or stopping service is started. The wait is up to 20
						// seconds, and a timeout throws, which is caught and traced.
						if (service.Status == ServiceControllerStatus.Stopped || service.Status == ServiceControllerStatus.StopPending)
						{
							service.Start();
							service.WaitForStatus(ServiceControllerStatus.Running, TimeSpan.FromSeconds(20));
						}
					}
					catch (Exception ex)
					{
						Tracing.Exception(string.Format(CultureInfo.InvariantCulture, "Verification or Start of service '{0}' failed.", serviceConnection.HostServiceName), ex);
					}
				}
			}
			Tracing.LeaveMethod();
		}

		/// <summary/>
		public static bool IsRunning(Type serviceType)
		{
			Tracing.EnterMethod(serviceType);

			ServiceConnectionAttribute serviceConnection = GetServiceConnectionAttribute(serviceType);

			bool result = false;
			if (serviceConnection != null)
			{
				using (ServiceController service = new ServiceController(serviceConnection.HostServiceName))
				{
					try
					{
						// Any state other than Stopped or StopPending counts as running, including
						// StartPending and Paused. A missing or invalid attribute leaves the
						// result false.
						result = service.Status != ServiceControllerStatus.Stopped && service.Status != ServiceControllerStatus.StopPending;
					}
					catch (Exception ex)
					{
						Tracing.Exception(ex);
					}
				}
			}
			Tracing.LeaveMethod(result);
			return result;
		}

		
		/// <summary/>
		static ServiceConnectionAttribute GetServiceConnectionAttribute(Type serviceType)
		{
			Tracing.EnterMethod();

			try
			{
				// Only attributes declared directly on the type are searched, not those on base
				// interfaces. The first match decides the result.
				foreach (object att in serviceType.GetCustomAttributes(false))
				{
					var serviceConnection = att as ServiceConnectionAttribute;
					if (serviceConnection == null)
						continue;

					Tracing.Debug("Service connection attribute found {0} ...", serviceType.FullName);
					Tracing.Debug("Service Connection: {0}", serviceConnection);

					// An incomplete attribute is reported as null, so callers treat invalid
					// settings the same as absent ones.
					if (String.IsNullOrEmpty(serviceConnection.HostAddress) ||
						String.IsNullOrEmpty(serviceConnection.EndPointName) ||
						serviceConnection.Binding == null)
					{
						Tracing.Error("Service Connection invalid");
						serviceConnection = null;
					}

					Tracing.LeaveMethod(serviceConnection);
					return serviceConnection;
				}
			}
			catch (Exception ex)
			{
				Tracing.Exception(ex);
				return null;
			}

			Tracing.LeaveMethod(null);
			return null;
		}
	}
}
