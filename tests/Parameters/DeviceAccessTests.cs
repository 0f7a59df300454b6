/*
 * Tests device access services on simulated drives: the user menu, write access protection and PIN
 * checking. UserMenuDeviceAddIn is registered as a function strategy factory that answers for one
 * device only, so only that device gets a user menu. DrivePinCheck is registered on a simulated
 * device, so a write to the command parameter makes the simulation compare the stored PIN and set
 * an error code. The password manager reads that code back over a connection.
 */
using System;
using System.Linq;
using Engineering.ComponentModel.FunctionStrategies;
using Lanrovel.Adapters.Communication.Simulation;
using Lanrovel.Engineering;
using Lanrovel.FunctionExtensions.UserMenu;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Model.Password;
using Lanrovel.Model.WriteAccessProtection;
using Lanrovel.Services.Communication;
using Lanrovel.Services.ConnectionManager;
using Lanrovel.Services.Device;
using Lanrovel.Services.Password;
using Lanrovel.Services.UserMenu;
using Lanrovel.Services.WriteAccessProtection;
using Lanrovel.SystemFacade.WriteAccessProtection;
using Lanrovel.Tests.Communication;
using Lanrovel.Tests.Strategies;
using Xunit;

namespace Lanrovel.Tests.Parameters
{
    /// <summary>The add-in of a device whose user menu lists codes 13 and 11 (and 99, which it does not have).</summary>
    public class UserMenuDeviceAddIn : IFunctionStrategyFactory, IUserMenuFunctionExtension
    {
        private readonly IDevice device;

        public UserMenuDeviceAddIn(IDevice device)
        {
            this.device = device;
        }

        public object Context { get; set; }

        /// <summary>
        /// The menu lists 99 between 13 and 11. The user-menu test expects only C13:0 and C11:0
        /// back, in that order, so a code the device lacks is dropped and the rest keep their
        /// order.
        /// </summary>
        public ReadOnlyCollection<ParameterId> ReadUserMenu() => new ReadOnlyCollection<ParameterId>(new CodeId(13, 0), new CodeId(99, 0), new CodeId(11, 0));

        /// <summary>
        /// Returns itself only for the device it was built for, so other drives get no strategy
        /// from it. For that device, the as cast also gives null when T is an interface this class
        /// does not implement.
        /// </summary>
        public T GetFunctionStrategy<T>(object context) where T : class, IFunctionStrategy
        {
            return context == this.device ? this as T : null;
        }
    }

    /// <summary>
    /// The drive's own PIN check: a 1 written to C2/32 has it compare the PIN written to C505/3 with its own,
    /// clear the command and leave its error code in C3/0 (0 for the right PIN).
    /// </summary>
    public class DrivePinCheck : WriteHandler
    {
        public const byte WrongPin = 1;
        private readonly string pin;

        public DrivePinCheck(string pin)
        {
            this.pin = pin;
        }

        /// <summary>
        /// Any write other than C2/32 returns null at once and sets nothing. For the check, the
        /// static Equals compares the stored C505/3 value with the PIN as objects, so a value that
        /// is not a string never matches. For example, with PIN "4711", a stored "1234" leaves 1 in
        /// C3/0, and the returned 0 clears the command.
        /// </summary>
        public override object HandleWrite(SimulatedDevice device, ParameterId parameterId, object newValue)
        {
            if (parameterId != new CodeId(2, 32))
            {
                return null;
            }

            device.SetParameterValue(new CodeId(3, 0), Equals(device.GetParameterValue(new CodeId(505, 3)), this.pin) ? (byte)0 : WrongPin);
            return (byte)0;
        }
    }

    [Collection("SystemManager")]
    public class DeviceAccessTests
    {
        /// <summary>
        /// Each test instance gets a fresh drive, so protection states and PINs from one test never
        /// reach another.
        /// </summary>
        private readonly IDevice device = SimulatedDrive.Create();

        [Fact]
        public void OfflineUserMenuComesFromTheDeviceAddIn()
        {
            var userMenu = SystemManager.GetService<IUserMenu>();
            var withMenu = SimulatedDrive.Create();
            // The factory is registered on the shared FunctionStrategyManager and is not
            // unregistered here. It answers only for withMenu.
            SystemManager.FunctionStrategyManager.RegisterFunctionStrategyFactory(new UserMenuDeviceAddIn(withMenu));
            // The controller names no user-menu strategy, and no add-in gives it one.
            var withoutMenu = SimulatedDrive.CreateOfPackage("SimulatedC550");

            Assert.False(userMenu.SupportsUserMenu(withoutMenu));
            Assert.Empty(userMenu.GetParameters(withoutMenu));
            Assert.True(userMenu.SupportsUserMenu(withMenu));
            Assert.Equal(new[] { "C13:0", "C11:0" }, userMenu.GetParameters(withMenu).Select(p => p.Id.IdString));
        }

        [Fact]
        public void WriteProtectionIsTheStateTheDeviceLastNotified()
        {
            var protection = SystemManager.GetService<IWriteAccessProtectionManager>();
            var changes = 0;
            EventHandler<DeviceEventArgs> changed = (sender, e) => changes++;
            protection.WriteAccessProtectionStateChanged += changed;

            Assert.False(protection.HasWriteAccessProtectionState(this.device));
            Assert.False(protection.IsWriteProtected(this.device));
            var notification = SystemManager.GetService<IWriteAccessProtectionNotification>();
            notification.NotifyWriteProtectionStateChanged(this.device, WriteProtectionState.PinCodesDefinedAndDownloadLocked);
            // The same state is notified twice, and changes ends at 2 over three notifications, so
            // repeating the current state raises no event.
            notification.NotifyWriteProtectionStateChanged(this.device, WriteProtectionState.PinCodesDefinedAndDownloadLocked);
            Assert.True(protection.IsWriteProtected(this.device));
            // State is kept per device: a new drive has none and counts as not protected.
            Assert.False(protection.IsWriteProtected(SimulatedDrive.Create()));
            notification.NotifyWriteProtectionStateChanged(this.device, WriteProtectionState.Unlocked);
            Assert.False(protection.IsWriteProtected(this.device));
            Assert.Equal(2, changes);
            protection.WriteAccessProtectionStateChanged -= changed;
        }

        [Fact]
        public void PinOfADeviceWithoutPasswordCheckIsRefused()
        {
            var passwords = SystemManager.GetService<IPasswordManager>();

            // Without password functionality the manager refuses the check and returns an Error
            // result instead of throwing, and the device stays unprotected.
            Assert.False(passwords.HasPasswordFunctionality(this.device));
            Assert.False(passwords.CheckPassword(this.device, "1234"));
            var result = passwords.SetPassword(this.device, "1234");
            Assert.Equal(ProtectionState.Error, result.ProtectionState);
            Assert.True(result.HasError);
            Assert.False(passwords.IsProtected(this.device));
        }

        [Fact]
        public void PinIsCheckedByTheDeviceAndAWrongOneRefused()
        {
            LogbookStrategyTests.RegisterStrategyLibraries();
            var withPin = SimulatedDrive.CreateOfTestDescription("SimulatedDriveWithPin");
            var simulation = ProgramDevice.Adapter;
            var channel = ProgramDevice.OpenChannel();
            // A simulated device is created on a free id from the LXD of withPin, given the PIN
            // check, and connected to withPin through the channel. That way the password manager's
            // writes reach DrivePinCheck.
            var drive = simulation.CreateDevice(simulation.CalculateFreeDeviceId(), SystemManager.GetService<ILxdDescriptionManager>().GetLxd(withPin));
            drive.Register(new DrivePinCheck("4711"));
            SystemManager.GetService<IConnectionManager>().Connect(withPin, SystemManager.GetService<ICommunication>().CreateConnection(channel, drive.Id).ResultObject);
            var passwords = SystemManager.GetService<IPasswordManager>();

            Assert.True(passwords.HasPasswordFunctionality(withPin));
            Assert.False(passwords.CheckPassword(withPin, "1234"));
            // WrongPin left in C3/0 shows that the manager wrote the check command and that the
            // device did the comparing.
            Assert.Equal(DrivePinCheck.WrongPin, drive.GetParameterValue(new CodeId(3, 0)));
            Assert.True(passwords.CheckPassword(withPin, "4711"));
        }
    }
}
