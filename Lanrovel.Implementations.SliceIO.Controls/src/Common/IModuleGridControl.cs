namespace Lanrovel.Implementations.SliceIO.Controls.Common
{
  using System;
  using Lanrovel.Model.AddInManagement;

  /// <summary>
  /// A module's parameter grid, as the CAN and the EtherCAT station each have one: the modules list
  /// and the module tab host either, as the slice-I/O factory chooses for the station.
  /// </summary>
  internal interface IModuleGridControl : IAddInControl, IDisposable
  {
    void InitTabControl(object context);

    void SetOnline();

    void SetOffline();

    void UpdateParameterSubscription();
  }
}
