using System;
using System.Linq;
using Engineering.ComponentModel.FunctionStrategies;
using Lanrovel.Engineering;
using Lanrovel.FunctionExtensions.UserMenu;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Model.Password;
using Lanrovel.Model.WriteAccessProtection;
using Lanrovel.Services.Password;
using Lanrovel.Services.UserMenu;
using Lanrovel.Services.WriteAccessProtection;
using Lanrovel.SystemFacade.WriteAccessProtection;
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

        public ReadOnlyCollection<ParameterId> ReadUserMenu() => new ReadOnlyCollection<ParameterId>(new CodeId(13, 0), new CodeId(99, 0), new CodeId(11, 0));

        public T GetFunctionStrategy<T>(object context) where T : class, IFunctionStrategy
        {
            return context == this.device ? this as T : null;
        }
    }

    [Collection("SystemManager")]
    public class DeviceAccessTests
    {
        private readonly IDevice device = SimulatedDrive.Create();

        [Fact]
        public void OfflineUserMenuComesFromTheDeviceAddIn()
        {
            var userMenu = SystemManager.GetService<IUserMenu>();
            var withMenu = SimulatedDrive.Create();
            SystemManager.FunctionStrategyManager.RegisterFunctionStrategyFactory(new UserMenuDeviceAddIn(withMenu));

            Assert.False(userMenu.SupportsUserMenu(this.device));
            Assert.Empty(userMenu.GetParameters(this.device));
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
            notification.NotifyWriteProtectionStateChanged(this.device, WriteProtectionState.PinCodesDefinedAndDownloadLocked);
            Assert.True(protection.IsWriteProtected(this.device));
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

            Assert.False(passwords.HasPasswordFunctionality(this.device));
            Assert.False(passwords.CheckPassword(this.device, "1234"));
            var result = passwords.SetPassword(this.device, "1234");
            Assert.Equal(ProtectionState.Error, result.ProtectionState);
            Assert.True(result.HasError);
            Assert.False(passwords.IsProtected(this.device));
        }
    }
}
