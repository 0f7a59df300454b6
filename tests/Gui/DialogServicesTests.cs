using Lanrovel.Engineering;
using Lanrovel.Implementations.DialogsService;
using Lanrovel.Implementations.WpfDialogService;
using Lanrovel.Services.DialogsService;
using Xunit;

namespace Lanrovel.Tests.Gui
{
    /// <summary>
    /// The message-box services come from the implementations the program loads; their boxes are
    /// modal and are not opened here.
    /// </summary>
    [Collection("SystemManager")]
    public class DialogServicesTests
    {
        [Fact]
        public void MessageBoxServicesAreTheLoadedComponents()
        {
            Assert.IsType<DialogsComponent>(SystemManager.GetService<IDialogsService>());
            Assert.IsType<DialogService>(SystemManager.GetService<Lanrovel.Services.WpfDialogService.IDialogService>());
        }
    }
}
