namespace Lanrovel.Implementations.SliceIO.Controls.IO1000EtherCAT.TabPages
{
    using System.Windows.Forms;
    using Lanrovel.Model.Parameter;

    /// <summary>
    /// Shows the unit label for an analog channel's unit parameter, as the CAN station's provider
    /// does: that provider gives the cell its text and its offline read-only back color.
    /// </summary>
    internal class AnalogChannelUnitGridValueProvider : BaseGridValueProvider
    {
        private readonly IO1000Can.TabPages.AnalogChannelUnitGridValueProvider unit;

        public AnalogChannelUnitGridValueProvider(DataGridViewCell cell, IParameterValue parameterValue)
            : base(cell, parameterValue)
        {
            this.unit = new IO1000Can.TabPages.AnalogChannelUnitGridValueProvider(cell, parameterValue);
        }

        public override void UpdateCell()
        {
            if (this.HasError)
            {
                this.unit.SetError(this.lastErrorText);
            }
            else
            {
                this.unit.SetParameterValue(this.ParameterValue);
            }

            this.unit.UpdateCell();
        }
    }
}
