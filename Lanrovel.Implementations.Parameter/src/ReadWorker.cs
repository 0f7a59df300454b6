namespace Lanrovel.Implementations.Parameter
{
  using Unity;

  using System.Threading;

  using Lanrovel.Engineering;
  using Lanrovel.Model.Parameter;
  using Lanrovel.Services.Parameter;

  /// <summary>
  /// Class allows parameter read async with notification on finish.
  /// <br />
  /// <seealso cref="IParameterManager.ReadAsync"/>
  /// </summary>
  internal class ReadWorker
  {
    #region Constants and Fields

    private IParameterManager parameterManager;

    private readonly IParameterResultNotification notification;
    private readonly IParameter parameter;
    private readonly ParameterValueDataSource? dataSource;
    #endregion

    #region Constructors and Destructors

    /// <summary>
    /// Initializes a new instance of the <see cref="ReadWorker"/> class.
    /// </summary>
    /// <param name="notification">
    /// The notification.
    /// </param>
    public ReadWorker(IParameterResultNotification notification, IParameter parameter, ParameterValueDataSource? dataSource)
    {
      this.notification = notification;
      this.parameter = parameter;
      this.dataSource = dataSource;
    }

    #endregion

    #region Public Properties

    /// <summary>
    /// Gets the parameter manager.
    /// </summary>
    /// <value>The parameter manager.</value>
    [Dependency]
    public IParameterManager ParameterManager
    {
      get
      {
        if (this.parameterManager == null)
        {
          // The manager is injected on first use, so a worker built without a container still
          // resolves it on its worker thread.
          SystemManager.InjectServices(this);
        }

        return this.parameterManager;
      }

      set
      {
        this.parameterManager = value;
      }
    }

    #endregion

    #region Public Methods and Operators

    /// <summary>
    /// Starts the read procedure within an own thread.
    /// </summary>
    public void Start()
    {
      // The new thread takes over the caller's cultures so value texts are formatted the same way
      // as on the calling thread. The thread is not a background thread, so a read that is still
      // running keeps the process alive.
      var thread = new Thread(this.DoWork)
      {
        Name = "WriteItems", 
        CurrentCulture = Thread.CurrentThread.CurrentCulture, 
        CurrentUICulture = Thread.CurrentThread.CurrentUICulture
      };

      thread.Start();
    }

    #endregion

    #region methods

    /// <summary>
    /// Does the actual work.
    /// </summary>
    private void DoWork()
    {
      // Exceptions from Read are not caught here, so one would end the worker thread before any
      // notification is sent.
      IParameterResult result = this.ParameterManager.Read(this.parameter, this.dataSource);
      if (this.notification != null)
      {
        this.notification.NotifyFinished(result);
      }
    }
    #endregion
  }
}
