/*
 * Watches a device's digital input parameters and raises events when their settings clash. The
 * constructor collects parameter 0x2630:2 and each available 0x2631:1 to 0x2631:55, subscribes to
 * them and starts a timer. Notify, called by the parameter manager, keeps the latest good result
 * for each parameter in a locked list and sets a new-data flag. On each timer tick a yes/no
 * warning is computed first and then the list of clashing parameter IDs, and each event is raised
 * only when its result has changed. Dispose stops the timer and unsubscribes the same parameter
 * list.
 */
namespace Lanrovel.Gui.Deviceixxx.ParameterDialogs
{
  using System;
  using System.Collections.Generic;
  using System.Linq;
  using Lanrovel.Engineering;
  using Lanrovel.Model.Device;
  using Lanrovel.Model.Parameter;
  using Lanrovel.Services.Parameter;
  using Unity;

  public class MultipleDigitalInputWarningIndicator : IDisposable, IParameterSubscriber
  {
    /// <summary>
    /// Shared between the timer thread and Notify: it is written under the lock on parameterResults
    /// and tested without the lock at the start of each check.
    /// </summary>
    private bool canCheckForWarning;
    /// <summary>
    /// Last value sent by IndicateWarning; because it starts at false, no event is raised until a
    /// warning first appears.
    /// </summary>
    private bool lastResult;
    private readonly IDevice device;
    private readonly System.Timers.Timer timer;
    /// <summary>
    /// Latest good result of 0x2630:2; it stays null until one arrives.
    /// </summary>
    private IParameterResult parameterResult0x2630_2;
    private IParameterManager parameterManager;

    public event EventHandler<IndicateWarningEventArgs> IndicateWarning;
    public event EventHandler<IndicateParameterizedWarningEventArgs> IndicateParameterizedWarning;

    /// <summary>
    /// A caller sets this to make the next parameterized check run and raise its event even if the
    /// ID list has not changed; the check resets it after raising.
    /// </summary>
    public bool CanRaiseIndicateParameterizedWarningEventOnce { private get; set; }

    [Dependency]
    private IParameterManager ParameterManager
    {
      // On first use, when no instance is already in the field, the manager is resolved from
      // SystemManager and cached.
      get { return this.parameterManager ?? (this.parameterManager = SystemManager.GetService<IParameterManager>()); }
    }

    public MultipleDigitalInputWarningIndicator (IDevice device)
    {
      this.device = device;
      this.ReadParameters();
      // The first tick comes after 1 ms, so results that are already available are checked at
      // once; the handler then switches to the 1000 ms period.
      this.timer = new System.Timers.Timer() { Interval = 1 };
      this.timer.Elapsed += this.OnTimerElapsed;
      this.timer.Start();
    }

    private void ReadParameters ()
    {
      this.GetParameters();
      // Dispose unsubscribes this same list.
      this.ParameterManager.Subscribe(this, this.parameters);
    }

    private void GetParameters ()
    {
      this.parameters.Add(this.ParameterManager.GetParameter(this.device, this.parameterId0x2630_2));
      // Scans 0x2631 sub-indexes 1 through 55; any sub-index the device does not provide comes
      // back null and is skipped.
      for (int i = 1; i <= 55; i++)
      {
        var parameterId = new IndexId(0x2631, i);
        var parameter = this.ParameterManager.GetParameter(this.device, parameterId);
        if (parameter != null)
        {
          this.parameters.Add(parameter);
        }
      }
    }

    public void Notify (IParameterResult newParameterResult)
    {
      // Results with errors are dropped, so each parameter keeps its last good value.
      if ( newParameterResult.HasError == false)
      {
        if( newParameterResult.Parameter.Id == this.parameterId0x2630_2)
        {
          this.parameterResult0x2630_2 = newParameterResult;
        }
        lock (this.parameterResults)
        {
          // Only one result is kept per parameter ID; a newer result replaces the old one in
          // place, so list order follows first arrival.
          var parameterResult = this.parameterResults.SingleOrDefault(p => p.Parameter.Id == newParameterResult.Parameter.Id);
          if (parameterResult == null)
          {
            this.parameterResults.Add(newParameterResult);
          }
          else
          {
            this.parameterResults[this.parameterResults.IndexOf(parameterResult)] = newParameterResult;
          }
          // Marks new data; the parameterized check clears it when it has a handler, otherwise the
          // simple check does.
          canCheckForWarning = true;
        }
      }
    }

    private bool isFirstTick = true;
    private IList<ParameterId> lastWarningParameterIds = new List<ParameterId>();
    private readonly IndexId parameterId0x2630_2 = new IndexId(0x2630, 2);
    private readonly IList<IParameter> parameters = new List<IParameter>();
    private readonly IList<IParameterResult> parameterResults = new List<IParameterResult>();

    private void OnTimerElapsed (object sender, EventArgs e)
    {
      if (this.isFirstTick)
      {
        this.timer.Interval = 1000.0; // 1 second for the polling interval.
        this.isFirstTick = false;
      }

      this.RaiseIndicateWarningEventIfRequired();
      this.RaiseIndicateParameterizedWarningEventIfRequired();
    }

    private void RaiseIndicateWarningEventIfRequired ()
    {
      // Does nothing when there is no handler or no new data since the last check.
      if ( this.IndicateWarning != null && this.canCheckForWarning == true)
      {
        bool canIndicateWarning;
        lock (this.parameterResults)
        {
          canIndicateWarning = this.CanIndicateWarning();
          // The flag stays set when a parameterized handler exists, so the second check on the
          // same tick still sees the new data.
          this.canCheckForWarning = this.IndicateParameterizedWarning != null;
        }
        // Raised only on a change, for example false to true when a clash appears and true to
        // false when it is cleared.
        if ( this.lastResult != canIndicateWarning)
        {
          this.lastResult = canIndicateWarning;
          this.IndicateWarning?.Invoke(this, new IndicateWarningEventArgs(canIndicateWarning));
        }
      }
    }

    private void RaiseIndicateParameterizedWarningEventIfRequired ()
    {
      // The once flag lets the check run even when no new result has arrived.
      if ( this.IndicateParameterizedWarning != null && ( this.CanRaiseIndicateParameterizedWarningEventOnce == true || this.canCheckForWarning == true ))
      {
        IList<ParameterId> warningParameterIds;
        lock (this.parameterResults)
        {
          warningParameterIds = this.GetWarningParameterIds();
          this.canCheckForWarning = false;
        }
        // SequenceEqual compares in order, so the same IDs in a different order also count as a
        // change; an empty result matches the initial empty list and raises nothing unless forced.
        if (this.lastWarningParameterIds.SequenceEqual(warningParameterIds) == false || this.CanRaiseIndicateParameterizedWarningEventOnce == true)
        {
          this.lastWarningParameterIds = warningParameterIds;
          this.CanRaiseIndicateParameterizedWarningEventOnce = false;
          this.IndicateParameterizedWarning?.Invoke(this, new IndicateParameterizedWarningEventArgs(warningParameterIds));
        }
      }
    }

    /// <summary>
    /// Returns true at the first clash. For each value from 11 to 15, two stored results holding
    /// that same value clash. A single result holding 13 clashes when 0x2630:2 is 1 to 4, and one
    /// holding 14 clashes when it is 1, 3 or 4. Example: 0x2631:2 = 14 gives no warning with
    /// 0x2630:2 = 2 and a warning with 0x2630:2 = 3.
    /// </summary>
    private bool CanIndicateWarning ()
    {
      // Until a good result for 0x2630:2 has arrived the mode counts as 0, which clashes with no
      // value; its result sets the flag again, so the check then runs with it.
      var digitalInput0x2630_2Value = Convert.ToInt32(this.parameterResult0x2630_2?.ParameterValue.Value);
      for( int i = 11; i <= 15; i++)
      {
        var isValueSelected = false;
        foreach (var parameterResult in this.parameterResults)
        {
          if ( Convert.ToInt32(parameterResult.ParameterValue.Value) == i)
          {
            // A second result with the same value returns at once, before the mode test below.
            if ( isValueSelected == true)
            {
              return true;
            }
            
            isValueSelected = true;
            switch (i)
            {
              case 13:
                if (digitalInput0x2630_2Value == 1 || digitalInput0x2630_2Value == 2 || digitalInput0x2630_2Value == 3 || digitalInput0x2630_2Value == 4)
                {
                  return true;
                }
                break;

              case 14:
                if (digitalInput0x2630_2Value == 1 || digitalInput0x2630_2Value == 3 || digitalInput0x2630_2Value == 4)
                {
                  return true;
                }
                break;

              default: 
                break;
            }
          }
        }
      }

      return false;
    }

    /// <summary>
    /// Lists the IDs behind the same clashes CanIndicateWarning finds, grouped by value 11 to 15
    /// and in stored-result order within each group, with no ID twice. Example: 0x2631:3 and
    /// 0x2631:7 both set to 11 give [0x2631:3, 0x2631:7].
    /// </summary>
    private IList<ParameterId> GetWarningParameterIds ()
    {
      ParameterId firstParameterId = null;
      var parameterIds = new List<ParameterId>();
      var digitalInput0x2630_2Value = Convert.ToInt32(this.parameterResult0x2630_2?.ParameterValue.Value);
      for (int i = 11; i <= 15; i++)
      {
        var isValueSelected = false;
        foreach (var parameterResult in this.parameterResults)
        {
          if (Convert.ToInt32(parameterResult.ParameterValue.Value) == i)
          {
            if (isValueSelected == true)
            {
              // The first holder of this value is added only when a second holder turns up, so a
              // value used once adds no ID here.
              var parameterId = parameterResult.Parameter.Id;
              if (parameterIds.Contains(firstParameterId) == false)
              {
                parameterIds.Add(firstParameterId);
              }

              if (parameterIds.Contains(parameterId) == false)
              {
                parameterIds.Add(parameterId);
              }
            }
            else
            {
              isValueSelected = true;
              firstParameterId = parameterResult.Parameter.Id;
            }

            // Unlike CanIndicateWarning, the mode test runs for every holder of 13 or 14, so each
            // one is listed.
            switch (i)
            {
              case 13:
                if (digitalInput0x2630_2Value == 1 || digitalInput0x2630_2Value == 2 || digitalInput0x2630_2Value == 3 || digitalInput0x2630_2Value == 4)
                {
                  var parameterId = parameterResult.Parameter.Id;
                  if (parameterIds.Contains(parameterId) == false)
                  {
                    parameterIds.Add(parameterId);
                  }
                }
                break;

              case 14:
                if (digitalInput0x2630_2Value == 1 || digitalInput0x2630_2Value == 3 || digitalInput0x2630_2Value == 4)
                {
                    var parameterId = parameterResult.Parameter.Id;
                    if (parameterIds.Contains(parameterId) == false)
                    {
                      parameterIds.Add(parameterId);
                    }
                }
                break;

              default: 
                break;
            }
          }
        }
      }

      return parameterIds;
    }

    public void Dispose ()
    {
      // Stops polling and detaches the handler before disposing the timer and ending the
      // subscription made in the constructor.
      this.timer.Stop();
      this.timer.Elapsed -= this.OnTimerElapsed;
      this.timer.Dispose();
      this.ParameterManager.Unsubscribe(this, this.parameters);
    }
  }
}
