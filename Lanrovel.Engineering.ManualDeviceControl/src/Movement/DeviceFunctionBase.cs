using System;
using System.Linq;
using System.Threading;
using System.Timers;
using Lanrovel.Engineering.ManualDeviceControl.Main.Services.Contracts;
using Lanrovel.Engineering.ManualDeviceControl.Main.Services.EventArguments;
using Lanrovel.Engineering.ManualDeviceControl.Main.Services.Exceptions;
using Timer = System.Timers.Timer;

namespace Lanrovel.Engineering.ManualDeviceControl.Main.Services.Movement
{
	/// <summary>
	/// Abstract base class for both attached serial link automation devices and other movement devices,
	/// implementing common methods and process flow.
	/// </summary>
	public abstract class DeviceFunctionBase : IDeviceFunction
	{
		/// <summary>
		/// Minimum time a RunInThread() call waits to enter the controller thread before a timeout exception
		/// is thrown.
		/// </summary>
		private const int EnterThreadMaxMilliseconds = 5000;

		/// <summary>
		/// Dummy axis number for controllers that do not have multiple axis.
		/// </summary>
		private const int InvalidAxisNumber = -1;

		/// <summary>
		/// Factor that decides when the keepalive slot is considered as expired as a fear of missing the next
		/// keep alive cycle.
		/// Keep alive cycles start way before next interval call. It starts the first cycle directly with the
		/// switch to running, followed by the timer interval call period. When setting a run keepalive interval
		/// of 10s and a fear factor of 0.5, a keep alive would be assumed as lost if no call within 20s were
		/// made - although the period would be 10s. When lost, unexpected stop will be called.
		/// Make sure there is a certain room between (1 / fearfactor * interval) and the period. In this
		/// example, the room is 10s.
		/// </summary>
		private const double KeepAliveFearFactor = 0.5;

		/// <summary>
		/// Sempahores only one thread to run. A RunInThread() call waits while busy.
		/// </summary>
		private readonly SemaphoreSlim busySemaphore;

		/// <summary>
		/// as long as this source is not cancelled RunInThread() calls will enter the lock unless
		/// timing out.
		/// </summary>
		private readonly CancellationTokenSource cancelSourceDispose;
		/// <summary>
		/// Interval is set in StartKeepAlive to half the requested keep alive interval. It also
		/// feeds EnterThreadTimeout.
		/// </summary>
		private readonly Timer keepAliveTimer;
		/// <summary>
		/// Raised to ask the host to show home, conditions or movement execution. It may be null.
		/// </summary>
		private readonly Action<RequestControlEventArguments> requestCallback;

		/// <summary>
		/// Set on condition checks and stored to avoid rework at certain events.
		/// </summary>
		private bool allRunningConditionsOk;

		/// <summary>
		/// Token source that is used to cancel a keep alive call.
		/// </summary>
		private CancellationTokenSource cancelKeepAlive;
		/// <summary>
		/// Written directly by FireErrorAndBusy, which skips the change check of the IsBusy setter.
		/// </summary>
		private bool isBusy;
		/// <summary>
		/// Last running state reported through SetIsRunning. CalculateOperationMode clears it when
		/// run conditions fail while running or ready.
		/// </summary>
		private bool isRunningFlag;
		private DeviceOperationMode operationMode;
		/// <summary>
		/// Set after the first keep alive call. While it still holds DateTime.MinValue, the elapsed
		/// handler never treats a non-running mode as an unexpected stop.
		/// </summary>
		private DateTime timestampSwtichedToRun;

		/// <summary>
		/// Protected constructor that get a device reference, passed by the wrapping controller and initializes
		/// common members.
		/// </summary>
		/// <param name="deviceInfo"></param>
		/// <param name="requestCallback">
		/// A delegate method that will be called by this instance to initiate a control request.
		/// </param>
		protected DeviceFunctionBase(IDeviceInformation deviceInfo,
			Action<RequestControlEventArguments> requestCallback)
		{
			// -1 means no axis is selected, so SetIsRunning accepts run confirmations for any
			// axis.
			SelectedAxisNumber = InvalidAxisNumber; // initialize "out of use"
			cancelSourceDispose = new CancellationTokenSource();
			DeviceInfo = deviceInfo;
			this.requestCallback = requestCallback; // null allowed for some inherited classes
			// Called from the constructor, so an override runs before the derived constructor body
			// has set its own fields.
			UiProvider = GetGuiProvider();
			busySemaphore = new SemaphoreSlim(1, 1);
			keepAliveTimer = new Timer();
			keepAliveTimer.Elapsed += OnKeepAliveElapsed;
			keepAliveTimer.Enabled = false;
		}

		/// <summary>
		/// Raised after operation mode has changed.
		/// </summary>
		public event EventHandler<OperationModeEventArgs> OperationModeChanged;
		/// <summary>
		/// Raised after checking control or running conditions.
		/// </summary>
		public event EventHandler<PreconditionsChangedEventArguments> PreconditionsChanged;
		/// <summary>
		/// Device information reference.
		/// </summary>
		public IDeviceInformation DeviceInfo { get; }

		/// <summary>
		/// Device function name.
		/// </summary>
		public abstract string DisplayName { get; }

		/// <summary>
		/// Indicates whether the controller is unable to accept operation mode changing new requests.
		/// </summary>
		public bool IsBusy
		{
			get => isBusy;
			protected set
			{
				if (value == isBusy) return;

				isBusy = value;
				OperationModeChanged?.Invoke(this, new OperationModeEventArgs(operationMode, isBusy, null));
			}
		}

		/// <summary>
		/// Actual operation mode of the controller. When changed, event OperationModeChanged is fired.
		/// </summary>
		public DeviceOperationMode OperationMode
		{
			get => operationMode;
			private set
			{
				if (value == operationMode) return;

				operationMode = value;
				OperationModeChanged?.Invoke(this, new OperationModeEventArgs(operationMode, isBusy, null));
			}
		}

		/// <summary>
		/// Provides UI control for the PLUGIN control module of a device
		/// </summary>
		public IFunctionGuiProvider UiProvider { get; }

		/// <summary>
		/// Token that is set when dispose is called. Derived class can use it for a linked operation token source,
		/// in order to leave service calls when disposal is requested.
		/// </summary>
		protected CancellationToken DisposeCancelToken => cancelSourceDispose.Token;

		/// <summary>
		/// Time to wait for entering the controller thread: four times the keep alive interval, but at least
		/// <see cref="EnterThreadMaxMilliseconds" />.
		/// </summary>
		protected TimeSpan EnterThreadTimeout =>
			TimeSpan.FromMilliseconds(Math.Max(keepAliveTimer.Interval * 4, EnterThreadMaxMilliseconds));

		/// <summary>
		/// Number of the currently selected axis.
		/// </summary>
		protected int SelectedAxisNumber { get; set; }

		/// <summary>
		/// Utility function that indicates if the device function is available at any time.
		/// </summary>
		/// <returns>True if functionality can be used.</returns>
		public abstract bool GetIsAvailable();

		/// <summary>
		/// Creates the UI provider of the device function.
		/// </summary>
		/// <returns></returns>
		protected abstract IFunctionGuiProvider GetGuiProvider();

		#region IActionResults<> wrappers

		/// <summary>
		/// Get operation results for control or running conditions.
		/// </summary>
		/// <returns></returns>
		protected abstract IConditionResult[] ReadConditionResults(Strategies.Contracts.PreconditionType type);

		#endregion IActionResults<> wrappers

		#region Device action wrappers

		/// <summary>
		/// Device action to be called while stopping the controller.
		/// </summary>
		protected abstract void StopAction();

		/// <summary>
		/// Device action to be called after an unexpected stop condition
		/// </summary>
		protected abstract void UnexpectedStopAction();

		/// <summary>
		/// Device action to be called when taking control of a device.
		/// </summary>
		protected abstract void TakeControlAction();

		/// <summary>
		/// Device action to be called periodically while running.
		/// </summary>
		protected abstract void KeepAliveAction();

		/// <summary>
		/// Device action to be called while releasing control of a device.
		/// </summary>
		protected abstract void ReleaseAction();

		/// <summary>
		/// reset any special parts to select again
		/// </summary>
		protected abstract void SelectAction();

		#endregion Device action wrappers

		/// <summary>
		/// Disposes the device plugin. Cancels all running actions and releases the connection. The shutdown runs
		/// in a background thread as soon as the controller thread is free.
		/// </summary>
		public virtual void Dispose()
		{
			// Cancels first so that queued RunInThread waits stop before the shutdown worker takes
			// the semaphore.
			cancelSourceDispose.Cancel();
			keepAliveTimer.Stop();
			keepAliveTimer.Elapsed -= OnKeepAliveElapsed;
			UiProvider.Dispose();

			ThreadPool.QueueUserWorkItem(_ =>
			{
				try
				{
					// Waits without a timeout, so shutdown runs only after the current device
					// action has finished.
					busySemaphore.Wait();
					try
					{
						ShutDown(true);
					}
					finally
					{
						busySemaphore.Release();

						// These are disposed only after ShutDown has run. Any RunInThread still
						// queued afterwards hits ObjectDisposedException, and that path reports it
						// as a device error.
						keepAliveTimer.Dispose();
						busySemaphore.Dispose();
						cancelKeepAlive?.Dispose();
						cancelSourceDispose.Dispose();
					}
				}
				catch
				{
				}
			});
		}

		/// <summary>
		/// Stops and releases the device in a thread and requests the home view.
		/// </summary>
		/// <param name="done">Optional action to be called when the thread has finished</param>
		public void ReleaseAsync(Action done)
		{
			RunInThread(() =>
			{
				IsBusy = true;
				// Stops keep alive before ShutDown so that the timer cannot start a keep alive
				// call on a device that is being released.
				keepAliveTimer.Stop();
				ShutDown();
				SelectedAxisNumber = InvalidAxisNumber;
				requestCallback?.Invoke(new RequestControlEventArguments(null, this, ControlRequestState.ShowHome));
			}, error =>
				{
					FireErrorAndBusy(error, false);
					done?.Invoke();
				}, CancellationToken.None, EnterThreadTimeout);
		}

		/// <summary>
		/// Select axis and take control of the device.
		/// </summary>
		/// <param name="axis"><b>IAxis</b> to run</param>
		public void SelectAsync(IAxisInformation axis)
		{
			// Set synchronously so that run confirmations arriving before the queued work starts
			// are already filtered by axis. A null axis clears the selection.
			SelectedAxisNumber = axis?.Number ?? InvalidAxisNumber; // store before any other action
			UiProvider.PlugInControl.Axis = axis; // update control content selection
			RunInThread(() =>
			{
				IsBusy = true;
				keepAliveTimer.Stop();

				ControlRequestState requestState = ControlRequestState.ShowHome;

				// reset the operation mode for a new axis selection.
				OperationMode = DeviceOperationMode.Off;

				// Starts as an empty array, so the finally block can still fire
				// PreconditionsChanged if ReadConditionResults throws.
				IConditionResult[] selectResults = new IConditionResult[0];
				try
				{
					selectResults = ReadConditionResults(Strategies.Contracts.PreconditionType.Control);
					SelectAction();

					// Any failing control condition stops the select before control is taken. An
					// empty result set counts as all ok.
					if (!selectResults.All(c => c.IsOk))
					{
						requestState = ControlRequestState.ShowConditions;
						OperationMode = DeviceOperationMode.ControlConditionCheck;
						return;
					}

					TakeControlAction();

					requestState = ControlRequestState.ShowMovementExecution;

					OperationMode = DeviceOperationMode.RunningConditionCheck;
					FireRunConditionsChanged();
				}
				finally
				{
					// Runs on every exit path, including failures. The host therefore always
					// receives a view request, and it is ShowHome if an exception was thrown
					// before the state was updated.
					var args = new RequestControlEventArguments(axis, this, requestState);
					requestCallback?.Invoke(args);
					PreconditionsChanged?.Invoke(this,
						new PreconditionsChangedEventArguments(false, selectResults));
				}
			}, error =>
			{
				FireErrorAndBusy(error, false);
			}, CancellationToken.None, EnterThreadTimeout);
		}

		/// <summary>
		/// Change operation mode to stop.
		/// </summary>
		public void StopAsync()
		{
			// cancel keep alive
			keepAliveTimer.Stop();
			// Cancelled outside the semaphore so that a waiting keep alive call gives up instead
			// of running after the stop.
			cancelKeepAlive?.Cancel();
			RunInThread(() =>
			{
				IsBusy = true;
				StopAction();
				FireRunConditionsChanged();
			}, error =>
			{
				FireErrorAndBusy(error, false);
			}, CancellationToken.None, EnterThreadTimeout);
		}

		#region Serial line exclusive lock and message processing

		/// <summary>
		/// Bypasses the IsBusy setter, so the event always fires and always carries the error, even
		/// when the busy state does not change.
		/// </summary>
		protected void FireErrorAndBusy(Exception ex, bool busy = false)
		{
			isBusy = busy;
			OperationModeChanged?.Invoke(this, new OperationModeEventArgs(operationMode, isBusy, error: ex));
		}

		/// <summary>
		/// Fires the PreconditionsChanged event including typed argument and switches OperationMode if needed.
		/// </summary>
		/// <param name="type"></param>
		/// <param name="res"></param>
		protected void FirePreconditionsChanged(Strategies.Contracts.PreconditionType type,
			IConditionResult[] res)
		{
			var e = new PreconditionsChangedEventArguments(
				type == Strategies.Contracts.PreconditionType.Run, res);
			PreconditionsChanged?.Invoke(this, e);

			// Only run conditions affect the operation mode. Control condition results are
			// published and nothing more.
			if (type != Strategies.Contracts.PreconditionType.Run) return; // leave control condition changes alone...

			allRunningConditionsOk = res.All(c => c.IsOk);
			CalculateOperationMode();
		}

		/// <summary>
		/// Run an action in a thread. Aborts if busy semaphore is held longer than the timeout.
		/// </summary>
		/// <param name="callback"></param>
		protected void RunInThread(Action callback, Action<Exception> done,
			CancellationToken token,
			TimeSpan timeout)
		{
			// Every call is serialized through busySemaphore. Waiting ends after the timeout with
			// a TimeoutException, or when the token or Dispose cancels it.
			ThreadPool.QueueUserWorkItem(_ =>
			{
				Exception ex = null;
				try
				{
					CancellationTokenSource disposeCancel =
						CancellationTokenSource.CreateLinkedTokenSource(token, cancelSourceDispose.Token);
					if (busySemaphore.Wait(timeout, disposeCancel.Token))
					{
						try
						{
							callback?.Invoke();
						}
						finally
						{
							busySemaphore.Release();
						}
					}
					else
					{
						throw new TimeoutException();
					}
				}
				catch (OperationCanceledException)
				{
				}
				catch (InvalidOperationModeException)
				{
				}
				catch (Exception e)
				{
					// Any other error, including a timeout, is reported as a device error status
					// and passed on to done.
					ex = e;
					SendMessage(e.GetFullExceptionText(), StatusMessageType.DeviceError, e);
				}
				finally
				{
					done?.Invoke(ex);
				}
			});
		}

		/// <summary>
		/// Fires Status event with the given message, operation mode and the actual device information.
		/// </summary>
		/// <param name="message"></param>
		/// <param name="messageType"></param>
		/// <param name="error"></param>
		protected void SendMessage(string message, StatusMessageType messageType = StatusMessageType.Info,
			Exception error = null)
		{
			DeviceInfo?.Control?.FireStatus(new StatusMessageEventArguments(
				message,
				this.OperationMode,
				messageType,
				error));
		}

		/// <summary>
		/// Recevived when a run confirmation has returned or fails from the service call. Changes to running
		/// when run condition checks are successful.
		/// </summary>
		/// <param name="isRunning"></param>
		/// <param name="axis"></param>
		/// <param name="keepAliveInterval"></param>
		protected void SetIsRunning(bool isRunning, int axis, TimeSpan keepAliveInterval)
		{
			// Ignores confirmations for other axes while an axis is selected.
			if (SelectedAxisNumber != InvalidAxisNumber && SelectedAxisNumber != axis) return;

			DeviceOperationMode lastMode = OperationMode;

			isRunningFlag = isRunning;
			CalculateOperationMode();
			// Keep alive starts only on a transition into Running, and only when the interval is
			// positive.
			if (lastMode != DeviceOperationMode.Running && OperationMode == DeviceOperationMode.Running &&
			    keepAliveInterval > TimeSpan.Zero)
				StartKeepAlive(keepAliveInterval);
		}

		#endregion Serial line exclusive lock and message processing

		/// <summary>
		/// Evaluates the operation mode based on selected state, run check and the running flag.
		/// </summary>
		private void CalculateOperationMode()
		{
			// Failing run conditions pull Running or ReadyToRun back to RunningConditionCheck and
			// clear the running flag. Off and ControlConditionCheck are left unchanged.
			if (!allRunningConditionsOk)
			{
				// keep ready check if not deselected.
				if (OperationMode == DeviceOperationMode.Running ||
				    OperationMode == DeviceOperationMode.ReadyToRun)
				{
					// reset run mode, when a check before indicates readiness. isRunning is still true
					// at this moment and will be reset when run confirmation returns.
					OperationMode = DeviceOperationMode.RunningConditionCheck;
					isRunningFlag = false;
				}
			}

			// When passing conditions arrive during a check, the mode goes to ReadyToRun only. A
			// running flag set at this point does not make it Running until a later call.
			if (allRunningConditionsOk &&
			    OperationMode == DeviceOperationMode.RunningConditionCheck)
			{
				// set ready.
				// do not trigger run if run state is still true. will be reset as soon as run returns
				// from automation device.
				OperationMode = DeviceOperationMode.ReadyToRun;
				return;
			}

			if (allRunningConditionsOk)
				OperationMode = isRunningFlag
					? DeviceOperationMode.Running
					: DeviceOperationMode.ReadyToRun;
		}

		/// <summary>
		/// Get running conditions, sets the operation mode and fires event.
		/// </summary>
		private void FireRunConditionsChanged()
		{
			IConditionResult[] results =
				ReadConditionResults(Strategies.Contracts.PreconditionType.Run);
			allRunningConditionsOk = results.All(c => c.IsOk);
			OperationMode = allRunningConditionsOk ? DeviceOperationMode.ReadyToRun : DeviceOperationMode.RunningConditionCheck;
			PreconditionsChanged?.Invoke(this, new PreconditionsChangedEventArguments(true, results));
		}

		#region Keepalive functionality

		/// <summary>
		/// Logic that runs on elapsed of the keep alive timer.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnKeepAliveElapsed(object sender, ElapsedEventArgs e)
		{
			try
			{
				// The interval is half the requested period, so dividing by 0.5 gives the full
				// period. For example, a 10 s period makes the timer fire every 5 s and sets
				// minStopTime to 10 s.
				TimeSpan minStopTime = TimeSpan.FromMilliseconds(keepAliveTimer.Interval / KeepAliveFearFactor);
				if (OperationMode != DeviceOperationMode.Running)
				{
					if (!keepAliveTimer.Enabled) return; // needed if timer is in elapsed state but stopped in this point

					// A mode other than Running counts as an unexpected stop only once a full
					// period has passed since the switch to run. In the 10 s example, that is 10
					// s.
					if (timestampSwtichedToRun == DateTime.MinValue || // the first event 
					    timestampSwtichedToRun.Add(minStopTime) >
					    DateTime.Now) // call keepalive within first or last interval(s)
						return;

					keepAliveTimer.Stop();
					// The timer stops before queuing so that the unexpected stop is queued only
					// once.
					RunInThread(UnexpectedStopAction, null, cancelKeepAlive.Token, minStopTime);
				}
				else
				{
					RunInThread(KeepAliveAction, null, cancelKeepAlive.Token, minStopTime);
				}
			}
			catch (ObjectDisposedException)
			{
			}
		}

		#endregion Keepalive functionality

		#region Shutdown

		/// <summary>
		/// Resets any actions for Select and Running state
		/// </summary>
		private void ShutDown(bool isDisposing = false)
		{
			try
			{
				// Stop runs for Running, and also for ReadyToRun during disposal. After the stop,
				// the mode is stepped to ReadyToRun so that the release below follows.
				if (OperationMode == DeviceOperationMode.Running ||
				    (isDisposing && OperationMode == DeviceOperationMode.ReadyToRun))
				{
					StopAction();
					OperationMode = DeviceOperationMode.ReadyToRun;
				}

				if (OperationMode == DeviceOperationMode.ReadyToRun ||
				    OperationMode == DeviceOperationMode.ControlConditionCheck ||
				    OperationMode == DeviceOperationMode.RunningConditionCheck)
					ReleaseAction();
			}
			finally
			{
				// The mode always ends as Off, even when Stop or Release throws.
				OperationMode = DeviceOperationMode.Off;
			}
		}
		
		/// <summary>
		/// Keep alive starts first time with switched to run and fires with keepAliveInterval.
		/// </summary>
		/// <param name="keepAliveInterval"></param>
		private void StartKeepAlive(TimeSpan keepAliveInterval)
		{
			// Replaces the token source so that an earlier StopAsync cancel does not block the new
			// keep alive cycle.
			cancelKeepAlive?.Dispose();
			cancelKeepAlive = new CancellationTokenSource();
			keepAliveTimer.Enabled = false;
			// Sends the first keep alive at once. timestampSwtichedToRun still holds its earlier
			// value at this point, so in this call it is either MinValue or the previous run's
			// time.
			OnKeepAliveElapsed(null, null);
			// Half the requested interval. For example, 10 s gives a 5 s timer, which leaves room
			// before the 10 s limit for an unexpected stop.
			keepAliveTimer.Interval = keepAliveInterval.TotalMilliseconds * KeepAliveFearFactor;
			keepAliveTimer.Enabled = true;
			timestampSwtichedToRun = DateTime.Now;
		}

		#endregion Shutdown
	}
}
