using Lanrovel.Engineering.Annotations;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using Unity;
using Lanrovel.Engineering.AddOns;
using Lanrovel.Engineering.Adapter;
using Lanrovel.Engineering.ServiceHosting;
namespace Lanrovel.Engineering
{
	/// <summary>
	/// System manager provides services and facades of engineering services.
	/// </summary>
	internal static class SystemManager
	{
		/// <summary>
		/// Regex to decide which assemblies of the engineering are loaded. Only files whose name 
		/// contains 'Implementations' and ends with '.dll' are loaded.
		/// </summary>
		static readonly Regex AssemblyNameExpression = new Regex("Implementations[^\\\\/]*\\.dll$", RegexOptions.IgnoreCase);

		/// <summary/>
		static readonly List<IStartable> components = new List<IStartable>();

		/// <summary/>
		static Unity.IUnityContainer serviceContainer;

		/// <summary/>
		static readonly Dictionary<Type, Object> wcfServices = new Dictionary<Type, Object>();

		/// <summary/>
		static Unity.IUnityContainer facadeContainer;

		/// <summary/>
		static readonly Dictionary<string, Type> strategyComponents = new Dictionary<string, Type>();

		/// <summary/>
		static ITraceLogger tracing;

		/// <summary/>
		static ITracingAdapter currentTraceAdapter;

		//--------------------------------------------------------------------------
		/// <summary/>
		static SystemManager()
		{
			// The tracer is taken before anything else so every later member can log; it binds to
			// whatever adapter is current at type load time, which is why Initialize fetches it
			// again.
			tracing = GetTracing(typeof(SystemManager));
			FunctionStrategyManager = new global::Engineering.ComponentModel.FunctionStrategies.FunctionStrategyProvider();
		}

		//--------------------------------------------------------------------------
		/// <summary>
		/// Gets the FunctionStrategyManager instance.
		/// </summary>
		public static global::Engineering.ComponentModel.FunctionStrategies.FunctionStrategyProvider FunctionStrategyManager { get; }

		//--------------------------------------------------------------------------
		/// <summary>
		/// Reference to the main application synchronization framework.
		/// </summary>
		public static ISynchronizeInvoke Main { get; set; }

		//------------------------------------------------------------------------------------
		/// <summary>
		/// Initialize the system manager.
		/// </summary>
		public static void Initialize(ISynchronizeInvoke mainSynchronize, bool initializeCultures)
		{
			// Fetched again so a trace adapter registered after type load, through Register, takes
			// effect for this class.
			tracing = GetTracing(typeof(SystemManager));
			tracing.EnterMethod(mainSynchronize, initializeCultures);

			// Initialization happens once only; a second call throws instead of discarding the
			// existing registrations.
			if (serviceContainer != null)
				throw new InvalidOperationException("System manager already initialized!");

			// Two containers: component interfaces resolve through the service container, and
			// service interfaces and strategies through the facade container, a child of the
			// service container, so a strategy's [Dependency] services are found there too.
			serviceContainer = new Unity.UnityContainer();
			facadeContainer = serviceContainer.CreateChildContainer();

			Main = mainSynchronize;

			if (initializeCultures)
				CultureManager.Initialize();

			// Cultures are set up before add-ons so that add-on initialization already sees the
			// engineering language.
			AddOnRegistry.Initialize();

			tracing.LeaveMethod();
		}

		/// <summary>
		/// Initialize the system manager.
		/// </summary>
		public static void Initialize(ISynchronizeInvoke mainSynchronize)
		{
			tracing = GetTracing(typeof(SystemManager));
			tracing.EnterMethod(mainSynchronize);

			Initialize(mainSynchronize, true);

			tracing.LeaveMethod();
		}

		//------------------------------------------------------------------------------------
		/// <summary/>
		public static bool IsInitialized => serviceContainer != null;

		//------------------------------------------------------------------------------------
		/// <summary>
		/// Start the registered components.
		/// </summary>
		public static void Startup()
		{
			tracing.EnterMethod();

			// Only components with static lifetime are in this list, each once, in the order they
			// were registered.
			foreach (IStartable component in components)
			{
				component.StartUp();
			}

			tracing.LeaveMethod();
		}


		//------------------------------------------------------------------------------------
		/// <summary>
		/// Gets a service.
		/// </summary>
		/// <typeparam name="TServiceType"></typeparam>
		public static TServiceType GetService<TServiceType>()
		{
			tracing.EnterMethod(typeof(TServiceType));

			// A service that is not found or fails to resolve yields the default value, null for
			// reference types, rather than an exception, so callers must check the result.
			TServiceType service = default(TServiceType);
			// A connected WCF channel takes precedence over any container registration for the
			// same interface.
			if (wcfServices.ContainsKey(typeof(TServiceType)))
			{
				service = (TServiceType)wcfServices[typeof(TServiceType)];
			}
			else
			{
				try
				{
					service = serviceContainer.Resolve<TServiceType>();
				}
				catch (Unity.ResolutionFailedException e)
				{
					tracing.Warn("Resolve service failed!");
					tracing.Exception(e);
				}
			}

			tracing.LeaveMethod(service);
			return service;
		}

		//------------------------------------------------------------------------------------
		/// <summary>
		/// Injects all available services into the properties marked by the service attribute.
		/// </summary>
		/// <param name="target"></param>
		/// <returns>Returns the services injected target object.</returns>
		public static Object InjectServices(Object target)
		{
			if (target == null)
				throw new ArgumentNullException("target");

			// Properties are filled from the service container only, never from the facade
			// container.
			return serviceContainer.BuildUp(target.GetType(), target);
		}

		//------------------------------------------------------------------------------------
		/// <summary>
		/// Registers all components of an assembly in the system manager.
		/// The analysis is done by reflection. Types marked as "abstract"
		/// or without a Component attribute are not registered.
		/// </summary>
		/// <param name="assembly"></param>
		public static void RegisterComponents(Assembly assembly)
		{
			tracing.EnterMethod(assembly);

			if (assembly == null)
				throw new ArgumentNullException("assembly");

			tracing.Debug("Analysing assembly {0} ...", assembly.FullName);

			// A component whose constructor asks for a service of this assembly that is not
			// registered yet is created again once the others are, until none can be added.
			var pending = new List<Type>(assembly.GetTypes());
			while (pending.Count > 0)
			{
				var failed = new List<Type>();
				Exception lastError = null;
				foreach (Type type in pending)
				{
					try
					{
						RegisterComponent(type);
					}
					catch (TargetInvocationException e)
					{
						failed.Add(type);
						lastError = e;
					}
				}

				if (failed.Count == pending.Count)
					throw lastError;

				pending = failed;
			}

			tracing.LeaveMethod();
		}

		//------------------------------------------------------------------------------------
		/// <summary>
		/// Registers a component type in the system manager.
		/// The analysis is done by reflection. Types marked as "abstract"
		/// or without a Component attribute are not registered.
		/// </summary>
		/// <param name="type"></param>
		public static void RegisterComponent(Type type)
		{
			tracing.EnterMethod(type);

			if (type == null)
				throw new ArgumentNullException("type");

			tracing.Debug("Analysing type {0} ...", type.FullName);

			if (!type.IsClass)
			{
				tracing.Debug("Type is not a class.");
				tracing.LeaveMethod();
				return;
			}

			if (type.IsAbstract)
			{
				tracing.Debug("Type is abstract.");
				tracing.LeaveMethod();
				return;
			}

			// A type carrying several lifetime attributes is processed once per attribute, and
			// each later registration for the same interface replaces the earlier one.
			foreach (object att in type.GetCustomAttributes(false))
			{
				LifetimeAttribute component = att as LifetimeAttribute;
				if (component == null)
					continue;

				tracing.Debug("Component found with lifetime {0} ...", component.Lifetime);

				Object obj = null;
				// Static lifetime creates one instance now through the parameterless constructor
				// and registers it as an instance; every other lifetime registers only the type,
				// so the container creates it on each resolve.
				if (component.Lifetime == ServiceLifetime.Static)
				{
					tracing.Debug("Creating instance for {0} ...", type.FullName);
					obj = Activator.CreateInstance(type);

					IStartable systemComponent = obj as IStartable;
					// The contains check keeps Startup from starting the same instance twice.
					if ((systemComponent != null) && (!components.Contains(systemComponent)))
						components.Add(systemComponent);
				}

				tracing.Debug("Analyzing interfaces ...");

				foreach (Type i in type.GetInterfaces())
				{
					// One interface may carry both markers and is then registered in both
					// containers.
					foreach (object a in i.GetCustomAttributes(false))
					{
						if (a is ComponentInterfaceAttribute)
						{
							tracing.Debug("Service interface found: {0}", i.FullName);
							RegisterComponent(SystemManager.serviceContainer, i, type, obj);
						}
						else if (a is ServiceInterfaceAttribute)
						{
							tracing.Debug("Facade interface found: {0}", i.FullName);
							RegisterComponent(SystemManager.facadeContainer, i, type, obj);
						}
					}
				}
			}

			tracing.LeaveMethod();
		}

		//------------------------------------------------------------------------------------
		/// <summary/>
		static void RegisterComponent(Unity.IUnityContainer container, Type interfaceType, Type type, Object component)
		{
			if (component == null)
			{
				tracing.Debug("Registering type {0} <-> {1} ...", interfaceType.FullName, type.FullName);
				container.RegisterType(interfaceType, type);
			}
			else
			{
				tracing.Debug("Registering instance {0} <-> {1} ...", interfaceType.FullName, component);
				container.RegisterInstance(interfaceType, component);
			}
		}

		//----------------------------------------------------------------------------------
		/// <summary>
		/// Creates a WCF service host.
		/// </summary>
		/// <typeparam name="TServiceType"></typeparam>
		/// <param name="serviceBehaviorType"></param>
		/// <returns></returns>
		public static ServiceHostWrapper CreateServiceHost<TServiceType>(Type serviceBehaviorType)
		{
			return ServiceConnector.CreateHost<TServiceType>(serviceBehaviorType);
		}

		//----------------------------------------------------------------------------------
		/// <summary>
		/// Creates a WCF service channel for the given service type and 
		/// registers the service singleton instance. 
		/// </summary>
		/// <typeparam name="TServiceType"></typeparam>
		public static void ConnectService<TServiceType>() where TServiceType : class
		{
			tracing.EnterMethod();

			var serviceType = typeof(TServiceType);

			if (wcfServices.ContainsKey(serviceType))
				throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, "{0} is already registered", serviceType.FullName));

			// A null channel, which happens when the connection attribute is missing or invalid,
			// is not stored, so GetService then falls back to the container.
			var service = ServiceConnector.CreateChannel<TServiceType>();
			if (service != null)
				wcfServices.Add(typeof(TServiceType), service);

			tracing.LeaveMethod();
		}

		/// <summary>
		/// Starts all registered services.
		/// </summary>
		//------------------------------------------------------------------------------------
		public static void StartServices()
		{
			foreach (Type serviceType in wcfServices.Keys)
			{
				ServiceConnector.StartService(serviceType);
			}
		}

		/// <summary/>
		//------------------------------------------------------------------------------------
		public static Boolean IsServiceRunning(Type serviceType)
		{
			// A type that was never connected counts as running, so callers only wait on services
			// they actually connected.
			if (wcfServices.ContainsKey(serviceType))
			{
				return ServiceConnector.IsRunning(serviceType);
			}
			else
				return true;

		}

		/// <summary>
		/// Gets a strategy component.
		/// </summary>
		/// <typeparam name="TStrategyType">Type of the strategy interface.</typeparam>
		/// <param name="name">Name of the strategy.</param>
		/// <returns>Returns a strategy component for a given name and interface type.</returns>
		//------------------------------------------------------------------------------------
		public static TStrategyType GetStrategy<TStrategyType>(string name)
		{
			tracing.EnterMethod(typeof(TStrategyType), name);

			TStrategyType component = default(TStrategyType);

			try
			{
				string key = GetKey(name, typeof(TStrategyType));

				tracing.Debug("Creating strategy component for '{0}' ...", key);

				Type type;

				// An unknown name or interface gives the default value and a warning, not an
				// exception.
				if (!strategyComponents.TryGetValue(key, out type))
				{
					tracing.Warn("Strategy not found.");
					tracing.LeaveMethod(component);
					return component;
				}

				// The type is built through the facade container, so its dependencies come from
				// facade registrations.
				component = (TStrategyType)facadeContainer.Resolve(type);
			}
			catch (Unity.ResolutionFailedException e)
			{
				tracing.Warn("Resolve strategy failed!");
				tracing.Exception(e);
			}
			catch (InvalidCastException e)
			{
				tracing.Warn("Strategy component has wrong type!");
				tracing.Exception(e);
			}

			tracing.LeaveMethod(component);
			return component;
		}

		/// <summary>
		/// Registers a strategy component.
		/// </summary>
		/// <param name="assembly"></param>
		//------------------------------------------------------------------------------------
		public static void RegisterStrategyComponents(Assembly assembly)
		{
			tracing.EnterMethod(assembly);

			if (assembly == null)
				throw new ArgumentNullException("assembly");

			tracing.Debug("Analysing assembly {0} ...", assembly.FullName);

			foreach (Type type in assembly.GetTypes())
			{
				tracing.Debug("Analysing type {0} ...", type.FullName);

				if (!type.IsClass)
					continue;

				if (type.IsAbstract)
					continue;

				RegisterStrategyComponent(type);
			}

			tracing.LeaveMethod();
		}

		//------------------------------------------------------------------------------------
		/// <summary/>
		public static void RegisterStrategyComponent(Type type)
		{
			tracing.EnterMethod(type);

			if (type == null)
				throw new ArgumentNullException("type");

			foreach (Object att in type.GetCustomAttributes(false))
			{
				ClassNameAttribute component = att as ClassNameAttribute;
				if (component == null)
					continue;

				tracing.Debug("Component found. Analyzing interfaces ...");

				Type strategyInterface = null;

				// With several marked interfaces the last one found wins, because the break only
				// leaves the inner attribute loop.
				foreach (Type i in type.GetInterfaces())
				{
					foreach (Object a in i.GetCustomAttributes(false))
					{
						if (a is InterfaceNameAttribute)
						{
							tracing.Debug("Strategy interface found: {0}", i.FullName);
							strategyInterface = i;
							break;
						}
					}
				}

				if (strategyInterface == null)
				{
					tracing.Debug("No strategy interface found.");
					continue;
				}

				tracing.Debug("Strategy interface found. Obtaining strategy name ...");

				// Without an explicit name the short class name is the key, for example "Foo"
				// together with interface A.IBar gives "Foo,A.IBar".
				string key = component.Name;
				if (key == null)
					key = type.Name;
				key = GetKey(key, strategyInterface);

				tracing.Debug("Registering type {0} <-> {1} ...", key, type.FullName);

				// Indexer assignment makes a later registration under the same key replace the
				// earlier one silently.
				strategyComponents[key] = type;
			}

			tracing.LeaveMethod();
		}

		//----------------------------------------------------------------------------------
		/// <summary/>
		static string GetKey(string strategyName, Type strategyInterface)
		{
			// The interface is part of the key, so the same name can be used once per strategy
			// interface.
			return string.Format(CultureInfo.InvariantCulture, "{0},{1}", strategyName, strategyInterface.FullName);
		}

		/// <summary>
		/// Creates a child container with same registrations as the service manager service registry.
		/// </summary>
		/// <returns></returns>
		public static Unity.IUnityContainer CreateCustomSystemFacade()
		{
			tracing.EnterMethod();

			// The child sees the parent's registrations, and new registrations made on it stay
			// local to the child.
			var container = serviceContainer.CreateChildContainer();

			tracing.LeaveMethod(container);
			return container;
		}

		//----------------------------------------------------------------------------------
		/// <summary/>
		public static ITracingAdapter CurrentTraceAdapter
		{
			get
			{
				// This falls back lazily to the default tracer; the static constructor depends on
				// it, since it runs before any adapter can be registered.
				if (currentTraceAdapter == null)
					currentTraceAdapter = new DefaultTraceAdapter();
				return currentTraceAdapter;
			}
		}

		//----------------------------------------------------------------------------------
		/// <summary/>
		public static void LoadImplementations(string implementationsDirectoryPath, Action<Exception> errorCallback)
		{
			// get all assemblies from the implementation directory containing the implementations pattern.
			try
			{
				// Only the full file path is matched, for example "x\\My.Implementations.Core.dll"
				// matches while "Implementations\\a.dll" does not, because the separator class
				// stops the match at a folder boundary.
				var assemblyPaths = Directory.GetFiles(implementationsDirectoryPath).Where(a => AssemblyNameExpression.IsMatch(a));

				foreach (string assemblyPath in assemblyPaths)
				{
					try
					{
						// load the assembly
						RegisterComponents(Assembly.LoadFrom(assemblyPath));
					}
					catch (Exception e)
					{
						// With a callback, a failing assembly is reported and the remaining ones
						// still load; without a callback, the first failure ends the loop.
						if (errorCallback != null)
						{
							errorCallback(e);
						}
						else
						{
							throw;
						}
					}
				}
			}
			catch (Exception e)
			{
				if (errorCallback != null)
				{
					errorCallback(e);
				}
				else
				{
					throw;
				}
			}
		}

		//----------------------------------------------------------------------------------
		/// <summary/>
		public static void Register(ITracingAdapter traceAdapter)
		{
			// Tracers already handed out keep the adapter they were created from.
			currentTraceAdapter = traceAdapter;
		}

		//----------------------------------------------------------------------------------
		/// <summary/>
		public static ITracing GetTracing(object sender)
		{
			return CurrentTraceAdapter.GetTracing(sender);
		}

		//----------------------------------------------------------------------------------
		/// <summary/>
		public static ITracing GetTracing(Type senderType)
		{
			return CurrentTraceAdapter.GetTracing(senderType);
		}

		//----------------------------------------------------------------------------------
		/// <summary>
		/// Gets the actual temporary directory.
		/// </summary>
		public static DirectoryInfo TemporaryDirectory => TemporaryDirectoryHelper.Directory;

		//----------------------------------------------------------------------------------
		/// <summary>
		/// Removes the current temporary directory.
		/// </summary>
		public static void RemoveTemporaryDirectory()
		{
			TemporaryDirectoryHelper.RemoveTemporaryDirectory();
		}

		//----------------------------------------------------------------------------------
		/// <summary>
		/// Raised after the program is initialized.
		/// </summary>
		public static event EventHandler ProgramInitialized;

		//----------------------------------------------------------------------------------
		/// <summary>
		/// Raises the ProgramInitialized event.
		/// </summary>
		public static void OnProgramInitialized(object sender)
		{
			var handler = ProgramInitialized;
			if (handler != null)
				handler(sender, new EventArgs());
		}

		//----------------------------------------------------------------------------------
		/// <summary>
		/// Gets the CultureInfo for the actual engineering language.
		/// </summary>
		public static CultureInfo CurrentEngineeringLanguage
		{
			get
			{
				// Whatever the culture manager throws, en-US is returned, so callers never get an
				// exception or a null from this property.
				var info = new CultureInfo("en-US");
				try
				{
					info = CultureManager.GetActualCulture();
				}
				catch
				{
					info = new CultureInfo("en-US");
					//ignore all exceptions. CultureInfo should always work.
				}

				return info;
			}
		}

		//----------------------------------------------------------------------------------
		/// <summary>
		/// Gets the current system manager exit code.
		/// </summary>
		public static ConnectionFileErrors ExitCode { get; private set; }

		//----------------------------------------------------------------------------------
		/// <summary>
		/// Set the exit code to the combination of the current and new exit code.
		/// </summary>
		/// <param name="exitCode"></param>
		public static void SetExitCode(ConnectionFileErrors exitCode)
		{
			// Codes accumulate as flags and are never cleared, so the value is the union of every
			// error that was set.
			ExitCode |= exitCode;
		}
	}
}
