/*
 * Contract for a Windows Forms parameter selection control that exposes its selection grid, detail
 * grid, detail row and detail data table, and can return a control for a given device identity and
 * session.
 */
namespace Lanrovel.Datalogger.Contracts.Model.DomainModel
{
    public interface IParameterSelectionControl
    {
        System.Windows.Forms.DataGridView DataGridViewParameterSelect { get; set; }

        IParameterSelectionControl GetParameterSelectionControl(IDeviceIdentity deviceReferenceId, Lanrovel.Datalogger.Contracts.Session.ISession session);

        System.Windows.Forms.DataGridViewRow DetailDataGridViewRow { get; set; }

        System.Windows.Forms.DataGridView DetailDataGridView { get; set; }

        System.Data.DataTable DetailDataTable { get; set; }
    }
}
