/*
 * Drives the optical tracking function of a device through object 0x2021, where subindex 1 is
 * written with 1 to start and 0 to stop tracking and subindex 2 holds the tracking time.
 * HasOpticalTracking checks the device description for that object, and Device must be set before
 * use because every member reads it.
 */
using System;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.Device;
using Lanrovel.Strategies.Device;
using DorsaVo;
using Unity;
using Lanrovel.SystemFacade.Device;


namespace Lanrovel.Engineering.StrategyLibrary
{
   [StrategyComponent]
   [System.CLSCompliant(false)]
   public class OpticalTrackingIndex0x2021:Strategies.Device.IOpticalTracking
   {
      #region Member Variables...
      #endregion Member Variables...

      #region Dependencies...

      [Dependency]
      public SystemFacade.Parameter.IParameterCommunication ParameterCommunication { get; set; }

      [Dependency]
      public ILxdDescriptionManager LxdDescriptionManager { get; set; }
      #endregion Dependencies...

      #region Public Methods


      public IDevice Device { get; set; }

      public bool HasOpticalTracking
      {
        get
        {
          try
          {
            // Looks up object 0x2021 in the device's description; any exception raised here is
            // logged and reported as no optical tracking.
            LXDObject lxdObject = LxdDescriptionManager.GetLxd(Device).ObjectList.GetObject(0x2021);
            if (lxdObject == null)
              return false;
            // At least two subobjects are needed because the start/stop flag and the tracking time
            // sit at subindices 1 and 2.
            if (lxdObject.SubObjectRecord.ChildCount < 2)
              return false;
          }
          catch (Exception ex)
          {
            SystemManager.GetTracing(this).Error("LxdObjectList for " + Device.DisplayName + ": Error in Index 0x2021 ", new object[1]
            {
              ex
            });
            return false;
          }
          return true;
        }
      }

     /// <summary>
     /// Starts the Optical Tracking
     /// </summary>
    public object StartOpticalTracking(ushort trackTime)
    {
      // Caps the time at 6000, so a request of 9000 is written as 6000.
      if (trackTime > 6000)
      {
        trackTime = (ushort) 6000;
      }
      if (trackTime < 0)
      {
        trackTime = (ushort)0;
      }
      // The start flag is only written after the time write succeeds; the first error is returned
      // and null means success.
      var trackTimeResult = ParameterCommunication.WriteUShort(Device, new IndexId(0x2021, 2), trackTime);
      if (!trackTimeResult.HasError)
      {
        trackTimeResult = ParameterCommunication.WriteByte(Device, new IndexId(0x2021, 1), 1);
      }
      if (trackTimeResult.HasError)
      {
        return trackTimeResult.ErrorObject;
      }
      return null;
    }

     /// <summary>
     /// stops the Optical Tracking
     /// </summary>
    public object StopOpticalTracking()
    {
      var result = ParameterCommunication.WriteByte(Device, new IndexId(0x2021, 1), 0);
      if (result.HasError)
      {
        return result.ErrorObject;
      }
      return null;
    }

      public uint GetActualTimeSpanValue()
      {
        var result = ParameterCommunication.ReadUShort(this.Device, new IndexId(0x2021, 2));
        if (result.HasError)
        {
          // A failed read yields 10 instead of an error.
          return 10;
        }
        return result.ResultObject;
      }
      #endregion Public Methods

      #region Private Methods

      #endregion Private Methods
   }
}
