/*
 * Runs one parameter write on its own thread and hands the result to an optional notification. The
 * parameter manager is requested through service injection on first use if it has not been set.
 * The write begins only when Start is called.
 */
namespace Lanrovel.Implementations.Parameter
{
  using Lanrovel.Engineering;
  using Lanrovel.Model.Parameter;
  using Lanrovel.Services.Parameter;

  using Unity;

  using System.Threading;

  internal class WriteWorker
  {
    #region Constructors and Destructors

    public WriteWorker(IParameterResultNotification notification, IParameterValue parameterValue, ParameterValueDataSource? dataSource)
    {
      this.notification = notification;
      this.parameterValue = parameterValue;
      this.dataSource = dataSource;
    }

    #endregion

    #region public Properties

    [Dependency]
    public IParameterManager ParameterManager
    {
      get
      {
        // InjectServices is asked to fill the property only while the field is still null.
        if (this.parameterManager == null)
        {
          SystemManager.InjectServices(this);
        }
        return this.parameterManager;
      }
      set { this.parameterManager = value; }
    }

    #endregion

    #region public Methods
    
    public void Start()
    {
      Thread thread = new Thread(this.DoWork);
      thread.Name = "WriteItems";
      // Copying both cultures makes formatting and parsing on the worker thread match the
      // caller's.
      thread.CurrentCulture = Thread.CurrentThread.CurrentCulture;
      thread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
      thread.Start();
    }

    #endregion 
    #region Fields

    private readonly IParameterResultNotification notification;
    private readonly IParameterValue parameterValue;
    private readonly ParameterValueDataSource? dataSource;

    private IParameterManager parameterManager;
    #endregion

    private void DoWork()
    {
      IParameterResult result = ParameterManager.Write(this.parameterValue, this.dataSource);
      // Without a notification, the write result is discarded.
      if(this.notification != null)
        this.notification.NotifyFinished(result);
    }
  }
}
