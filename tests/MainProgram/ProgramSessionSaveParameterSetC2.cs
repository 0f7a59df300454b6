using System.Linq;
using Lanrovel.Adapters.Communication.Simulation.WriteHandlers;
using Lanrovel.Engineering;
using Lanrovel.Gui.DataTransfer;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.Device;

namespace Lanrovel.Tests.MainProgram
{
    /// <summary>
    /// Save parameter set of the Device menu on a simulated 9400 (Lanrovel/Data/LDP/Simulated9400, with 071's
    /// 9400 C2 write handler), whose description names 160's C2 save strategy.
    /// </summary>
    public partial class ProgramSession
    {
        /// <summary>
        /// Runs Save parameter set on the simulated 9400 online; the drive reports the given status of its last
        /// device command in C3.
        /// </summary>
        /// <returns>The state the dialog shows, its message, and the command the drive got in C2.</returns>
        public string[] SaveParameterSetOfSimulated9400(uint status)
        {
            var device = Lanrovel.Tests.Parameters.SimulatedDrive.CreateOfPackage("Simulated9400");
            var drive = Simulation.CreateDevice(Simulation.CalculateFreeDeviceId(), SystemManager.GetService<ILxdDescriptionManager>().GetLxd(device));
            drive.Register(new Device9400C2Handler());
            drive.SetParameterValue(new CodeId(3, 0), status);
            return WithOnlineDrive(online =>
            {
                string state = null;
                string message = null;
                Answer("SaveParametersetCommand", form => Finished(form as SaveParameterSetForm, row =>
                {
                    state = row;
                    message = Find<System.Windows.Forms.Label>(form, "message", label => true).Text;
                }));
                return new[] { state, message, drive.GetParameterValue(new CodeId(2, 0)).ToString() };
            }, device, drive.Id);
        }
    }
}
