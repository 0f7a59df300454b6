/*
 * Starts the process-wide SystemManager once for every test in the SystemManager collection and
 * checks how it resolves services, named strategies and function strategies. The fixture keeps an
 * order: initialization, a settings file aiming the network services at the loopback address,
 * registration of the test assembly and the licence service, loading of the implementations, the
 * application directory setting, and Startup last, which starts components such as
 * StartedComponent. The types after the fixture are found in this assembly and serve the tests as
 * dependencies, strategies and factories.
 */
using System;
using System.IO;
using Engineering.ComponentModel.FunctionStrategies;
using Lanrovel.Engineering;
using Lanrovel.Engineering.Settings.Contracts.Service;
using Lanrovel.Model.Configuration;
using Lanrovel.Services.Configuration;
using Lanrovel.Services.Notification;
using Unity;
using Xunit;

namespace Lanrovel.Tests.Framework
{
    /// <summary>
    /// Sets the one SystemManager of the test run up as the program does: it loads the
    /// implementations assemblies next to the test assembly.
    /// </summary>
    public class SystemManagerFixture
    {
        public SystemManagerFixture()
        {
            SystemManager.Initialize(null, false);
            // The custom settings of the package server and the licence-data service point the
            // programs at this machine, where nothing answers unless a test starts a stand-in.
            var settingsFile = new FileInfo(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), Lanrovel.Engineering.OEMManagement.OEMSettings.CompanyName ?? "Lanrovel", Lanrovel.Engineering.OEMManagement.OEMSettings.CurrentApplicationTitle ?? string.Empty, "CustomSettings.xml"));
            settingsFile.Directory.Create();
            // Binding to port 0 lets the system pick a free loopback port; the listener is stopped
            // right after, so the licence-data address points at a port where nothing listens.
            var port = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            port.Start();
            File.WriteAllText(settingsFile.FullName, "<CustomSettings><DefaultPackageServerAddress>http://127.0.0.1:9</DefaultPackageServerAddress>"
                + $"<LicenseDataServiceAddress>http://127.0.0.1:{((System.Net.IPEndPoint)port.LocalEndpoint).Port}/softwareinfo/logdata.php</LicenseDataServiceAddress></CustomSettings>");
            port.Stop();
            var folder = Path.GetDirectoryName(typeof(SystemManagerFixture).Assembly.Location);
            // The tests' own components first, so that the program's implementations replace any test double of the same service.
            SystemManager.RegisterComponents(typeof(SystemManagerFixture).Assembly);
            // The licence service of the core, which the program registers at its start.
            SystemManager.RegisterComponent(typeof(Lanrovel.Implementations.Licenses.LicenseService));
            SystemManager.LoadImplementations(folder, null);
            // As the program's start does: the components find the program's files through its directory.
            SystemManager.GetService<IConfiguration>().SetValue(StorageOption.Volatile, "ApplicationDirectory", folder);
            // Startup runs after every registration; StartedComponent counts its StartUp call
            // here.
            SystemManager.Startup();
        }
    }

    /// <summary>
    /// Test classes marked Collection("SystemManager") share one SystemManagerFixture instance and
    /// run one after another.
    /// </summary>
    [CollectionDefinition("SystemManager")]
    public class SystemManagerCollection : ICollectionFixture<SystemManagerFixture>
    {
    }

    [Component]
    public class StartedComponent : IComponent
    {
        /// <summary>
        /// Static, so a test can read how often the SystemManager started this component; it is 1
        /// after the single fixture start.
        /// </summary>
        public static int StartUpCount { get; private set; }

        public void StartUp() => StartUpCount++;
    }

    [Strategy]
    public interface ITestStrategy
    {
        ICustomSettings CustomSettings { get; }
    }

    /// <summary>
    /// Found under the name Named; its CustomSettings is filled by property injection because of
    /// the Dependency attribute.
    /// </summary>
    [StrategyComponent("Named")]
    public class NamedTestStrategy : ITestStrategy
    {
        [Dependency]
        public ICustomSettings CustomSettings { get; set; }
    }

    /// <summary>
    /// Derives from IFunctionStrategy, so the function strategy manager can be asked for it.
    /// </summary>
    public interface IParameterListExtension : IFunctionStrategy
    {
    }

    [Collection("SystemManager")]
    public class SystemManagerTests
    {
        [Fact]
        public void ComponentFromImplementationsAssemblyIsResolvedAndInjected()
        {
            var notifier = SystemManager.GetService<IFavoriteChangeNotifier>();
            Assert.Equal("Lanrovel.Implementations", notifier.GetType().Assembly.GetName().Name);
            // A second lookup returns the same instance, so the notifier is held as a single
            // instance.
            Assert.Same(notifier, SystemManager.GetService<IFavoriteChangeNotifier>());

            var raised = 0;
            notifier.MenuFavoritesModified += (s, e) => raised++;
            // InjectServices fills the Dependency properties of an object the container did not
            // create.
            var consumer = (Consumer)SystemManager.InjectServices(new Consumer());
            // Raising through the injected notifier reaches the handler added to the resolved one,
            // which holds only if both are the same object.
            consumer.Notifier.RaiseMenuFavoritesModified();
            Assert.Equal(1, raised);
            Assert.Same(SystemManager.GetService<ICustomSettings>(), consumer.Settings);
            Assert.Equal(1, StartedComponent.StartUpCount);
        }

        [Fact]
        public void StrategyIsResolvedByNameWithItsDependencies()
        {
            SystemManager.RegisterStrategyComponents(typeof(NamedTestStrategy).Assembly);

            var strategy = SystemManager.GetStrategy<ITestStrategy>("Named");
            Assert.IsType<NamedTestStrategy>(strategy);
            Assert.Same(SystemManager.GetService<ICustomSettings>(), strategy.CustomSettings);
            // An unknown name gives null rather than an exception.
            Assert.Null(SystemManager.GetStrategy<ITestStrategy>("Unknown"));
        }

        [Fact]
        public void ServiceThatIsNotRegisteredIsNull()
        {
            Assert.Null(SystemManager.GetService<IUnregisteredService>());
            // GetService answers null for an unregistered service, but injecting a Dependency
            // property of that type throws.
            Assert.Throws<ResolutionFailedException>(() => SystemManager.InjectServices(new NeedsUnregistered()));
        }

        [Fact]
        public void FunctionStrategyComesFromTheFirstFactoryThatKnowsIt()
        {
            var extension = new ParameterListExtension();
            // The first factory returns null for every request, so the manager has to move on to
            // the second, which hands out the extension.
            SystemManager.FunctionStrategyManager.RegisterFunctionStrategyFactory(new Factory(null));
            SystemManager.FunctionStrategyManager.RegisterFunctionStrategyFactory(new Factory(extension));

            Assert.Same(extension, SystemManager.FunctionStrategyManager.GetFunctionStrategy<IParameterListExtension>("device"));
            // The context passed to GetFunctionStrategy reaches the strategy through the factory.
            Assert.Equal("device", extension.Context);
        }

        public class Consumer
        {
            [Dependency]
            public IFavoriteChangeNotifier Notifier { get; set; }

            [Dependency]
            public ICustomSettings Settings { get; set; }
        }

        public interface IUnregisteredService
        {
        }

        public class NeedsUnregistered
        {
            [Dependency]
            public IUnregisteredService Service { get; set; }
        }

        private class ParameterListExtension : IParameterListExtension
        {
            public object Context { get; set; }
        }

        private class Factory : IFunctionStrategyFactory
        {
            /// <summary>
            /// The one strategy this factory hands out; null makes it a factory that knows none.
            /// </summary>
            private readonly IFunctionStrategy strategy;

            public Factory(IFunctionStrategy strategy)
            {
                this.strategy = strategy;
            }

            /// <summary>
            /// Sets the context on the held strategy, then returns it only if it is of the
            /// requested type; with no strategy, or one of another type, the result is null, though
            /// the context is set even on a type mismatch.
            /// </summary>
            public TStrategyType GetFunctionStrategy<TStrategyType>(object context) where TStrategyType : class, IFunctionStrategy
            {
                if (strategy != null)
                    strategy.Context = context;
                return strategy as TStrategyType;
            }
        }
    }
}
