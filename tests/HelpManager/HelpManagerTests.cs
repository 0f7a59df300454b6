/*
 * Tests the help services against a simulated drive built from its packaged description: the
 * device help provider, the parameter help provider with and without a technology application
 * provider, and the parameter hint window. Every service comes from SystemManager, and the
 * collection attribute keeps these tests from running alongside other tests that share that state.
 * The parameter test adds its own application provider to the shared factory and removes it again
 * in a finally block.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DorsaVo;
using Lanrovel.Engineering;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.Device;
using Lanrovel.Services.HelpManager;
using Lanrovel.Services.HelpManager.ParameterHints;
using Lanrovel.Services.HelpManager.Utilities;
using Lanrovel.Services.Parameter;
using LanrovelDocumentPackage;
using Xunit;

namespace Lanrovel.Tests.HelpManager
{
    /// <summary>A code parameter of a device.</summary>
    public class HelpTestParameter : ICodeParameter
    {
        public IDevice Device { get; set; }

        public int Code { get; set; }

        public ParameterId Id => null;

        public int SubCode => 0;

        public string CodeText => null;

        public string DisplayName => null;

        public string FullName => null;

        public System.Type ValueDataType => null;

        public IParameterValue DefaultValue => null;

        public string Unit => null;

        public Lanrovel.Model.Communication.ItemDataType ItemDataType => default(Lanrovel.Model.Communication.ItemDataType);

        public ParameterAttributes Attributes => default(ParameterAttributes);

        public IParameterOption Option => null;

        public Lanrovel.Model.Communication.IItemDefinition GetItemDefinition(Lanrovel.Model.Communication.IConnection connection) => null;
    }

    [Collection("SystemManager")]
    public class HelpManagerTests
    {
        // The help files beside the tests (Help/en/...): the simulated drive's, a technology
        // application's and the main help, each with its device map.
        private static IDevice SimulatedDrive()
        {
            // Opens the drive's package read-only from the LDP folder beside the test assembly and
            // takes its main description document. It closes the package and builds a new device
            // from that description on each call.
            var ldp = new LDP();
            ldp.Open(Path.Combine(Path.GetDirectoryName(typeof(HelpManagerTests).Assembly.Location), "LDP", "SimulatedDrive.ldp"), FileAccess.Read);
            var lxd = ldp.GetMainDocument("SimulatedDrive.lxd");
            ldp.Close();
            // The cast is needed because CreateDevice takes an IDeviceDescription. A description
            // of any other kind would throw InvalidCastException here.
            var description = (IDeviceDescription)SystemManager.GetService<ILxdDescriptionManager>().CreateDescription(lxd);
            return SystemManager.GetService<IDeviceManager>().CreateDevice(description);
        }

        /// <summary>
        /// Assigns every parameter to the "Positioning" application and moves its topic by 1000.
        /// Code 120 gives topic 1120, which the parameter test expects once this provider is
        /// registered.
        /// </summary>
        private sealed class ApplicationParameters : IHelpApplicationParameterProvider
        {
            public IDevice Device { get; set; }

            public string GetTechApplicationId(IParameter parameter) => "Positioning";

            public int GetTopicId(IParameter parameter) => ((ICodeParameter)parameter).Code + 1000;
        }

        [Fact]
        public void DeviceHelpIsTheDevicesFileAtTheErrorsTopic()
        {
            var provider = SystemManager.GetService<IHelpProviderFactory>().GetDeviceHelpProvider(SimulatedDrive(), 4711u);

            Assert.True(provider.IsValid);
            Assert.Equal(HelpCaller.Device, provider.GetHelpCaller);
            Assert.Equal("SimulatedDrive.chm", Path.GetFileName(provider.DeviceFileUrl));
            Assert.Equal(4711, provider.TopicId);
        }

        [Fact]
        public void ParameterHelpIsItsApplicationsFileBeforeTheDevicesTopic()
        {
            var factory = SystemManager.GetService<IHelpProviderFactory>();
            var parameter = new HelpTestParameter { Device = SimulatedDrive(), Code = 120 };

            // With no application provider registered, the help comes from the device's own file
            // and the topic is the bare code.
            var provider = factory.GetParameterHelpProvider(parameter);
            Assert.True(provider.IsValid);
            Assert.Equal(HelpCaller.Parameter, provider.GetHelpCaller);
            Assert.Equal("SimulatedDrive.chm", Path.GetFileName(provider.DeviceFileUrl));
            Assert.Null(provider.ApplicationFileUrl);
            Assert.Equal(120, provider.TopicId);

            var application = new ApplicationParameters { Device = parameter.Device };
            // The provider is added to the shared factory, so the finally block removes it.
            // Without that, a failing assert would leave it registered for every later test.
            factory.RegisteredHelpApplicationParameterProvider.Add(application);
            try
            {
                provider = factory.GetParameterHelpProvider(parameter);
                Assert.Equal("Positioning.chm", Path.GetFileName(provider.ApplicationFileUrl));
                Assert.Equal(1120, provider.TopicId);
            }
            finally
            {
                factory.RegisteredHelpApplicationParameterProvider.Remove(application);
            }
        }

        [Fact]
        public void ParameterHintIsItsHelpTextShownInTheHintWindow()
        {
            var hints = SystemManager.GetService<IHelpManagerParameterHints>();
            var parameter = SystemManager.GetService<IParameterManager>().GetParameter(Parameters.SimulatedDrive.Create(), new CodeId(11, 0));

            Assert.Equal("Time the drive takes to accelerate from standstill to the reference speed.", hints.GetText(parameter));

            hints.ShowParameterHintHelp(parameter);
            // The hint window is looked up among the open forms by its title, the parameter's full
            // name, and exactly one visible form must match.
            Assert.Single(Application.OpenForms.Cast<Form>(), form => form.Visible && form.Text == parameter.FullName);

            hints.CloseParameterHintHelp();
            // After closing, no visible form with that title may remain.
            Assert.DoesNotContain(Application.OpenForms.Cast<Form>(), form => form.Visible && form.Text == parameter.FullName);
        }
    }
}
