namespace LoadIdentificationAddIn
{
    /// <summary>
    /// Code for the scope channels
    /// </summary>
    public enum ChannelTypes { Inactive = 0, MotorSpeedActual = 1, MotorTorqueSetpoint = 2, MotorTorqueActual = 3, PositionerBusy = 4, MotorCurrentActual = 5, MotorSpeedSetPoint = 6, MotorPositionSetPoint = 7, MotorPositionActual = 8, Q_CurrentSet = 9, Q_CurrentAct = 10, ChannelTorqueSetpointProz = 11, DirectCurrentSet = 18, ActualDirectCurrent = 19, OutputDirectCurrentCtrl = 25, DirectVoltage = 26 }
}
