/*
 * Connects .NET event handlers to a COM event source through a connection point. Each add method
 * lazily runs Init to find the connection point, then advises one new sink helper that holds just
 * the given handler and the cookie from Advise. The helpers for every event share one list and one
 * connection point. Each remove method looks for the first helper whose matching delegate slot
 * equals the handler, unadvises it, and releases the connection point once the last subscription
 * is gone, so the next add starts over. Every add and remove runs under a lock on this instance.
 */
namespace TrView20Lib
{
    using System;
    using System.Collections;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using System.Threading;

    internal sealed class _DScaleEvents_EventProvider : _DScaleEvents_Event, IDisposable
    {
        /// <summary>
        /// Cast from the constructor argument. Init uses it only to look up the connection point;
        /// nothing in this class releases it.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// Holds one sink helper per successful Advise, in subscription order. It is null before
        /// the first add and again after the last remove, and the remove methods treat null as
        /// "nothing subscribed".
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Created lazily by Init and set back to null when the last subscription is removed. A
        /// null value tells the add methods to run Init before they call Advise.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Called only from the add methods, while they hold the lock and while m_ConnectionPoint
        /// is null. If FindConnectionPoint fails, its error surfaces as an exception and
        /// m_ConnectionPoint stays null, so the next add tries Init again.
        /// </summary>
        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint pConnectionPoint = null;
            // Interface ID of the outgoing event interface, built from its 16-byte form. The
            // container must expose a connection point for this ID.
            Guid riid = new Guid(new byte[] { 140, 0xcd, 0x4f, 0xdf, 0x5d, 0x75, 210, 0x11, 0xad, 220, 0, 0xe0, 0x29, 0x12, 0x23, 8 });
            this.m_ConnectionPointContainer.FindConnectionPoint(ref riid, out pConnectionPoint);
            this.m_ConnectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)pConnectionPoint;
            // Starts an empty list. Init runs only after the fields were nulled, or before they
            // were ever set, so no live helper is dropped here.
            this.m_aEventSinkHelpers = new ArrayList();
        }

        /// <summary>
        /// Each subscription gets its own helper and its own Advise registration. This handler is
        /// stored in the helper's ActualRangeChange slot, which is the field
        /// remove_ActualRangeChange later compares against.
        /// </summary>
        public void add_ActualRangeChange(_DScaleEvents_ActualRangeChangeEventHandler handler)
        {
            // Locking on this instance means adds and removes never run at the same time. That
            // keeps the list and m_ConnectionPoint consistent and stops Init from running twice
            // concurrently.
            Monitor.Enter(this);
            try
            {
                // The first add, or the first add after the last handler was removed, connects to
                // the source here.
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _DScaleEvents_SinkHelper helper = new _DScaleEvents_SinkHelper();
                int num = 0;
                // Advise registers the helper with the source and returns a cookie. Unadvise later
                // accepts only that cookie to end this registration.
                this.m_ConnectionPoint.Advise(helper, out num);
                // The cookie is stored on the helper so that the matching remove can end exactly
                // this registration and no other.
                helper.m_dwCookie = num;
                helper.m_ActualRangeChangeDelegate = handler;
                // The helper is listed only after Advise succeeds. If Advise throws, the list is
                // unchanged and the finally block still releases the lock.
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                // Runs even when Init or Advise throws, so a failed subscription never leaves the
                // instance locked.
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Follows the same steps, using the helper's Click slot. Subscribing one Click handler
        /// twice creates two helpers and two Advise registrations, each with its own cookie. The
        /// event source then holds two separate sinks for the same handler.
        /// </summary>
        public void add_Click(_DScaleEvents_ClickEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _DScaleEvents_SinkHelper helper = new _DScaleEvents_SinkHelper();
                int num = 0;
                this.m_ConnectionPoint.Advise(helper, out num);
                helper.m_dwCookie = num;
                helper.m_ClickDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// All events share the list and the connection point. For example, after one Click add and
        /// one DblClick add, the list holds 2 helpers, there is one connection point, and two
        /// cookies are in use.
        /// </summary>
        public void add_DblClick(_DScaleEvents_DblClickEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _DScaleEvents_SinkHelper helper = new _DScaleEvents_SinkHelper();
                int num = 0;
                this.m_ConnectionPoint.Advise(helper, out num);
                helper.m_dwCookie = num;
                helper.m_DblClickDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Init runs only while m_ConnectionPoint is null. So if Click and then Error are
        /// subscribed, the first call connects and the second call only advises a new helper on the
        /// existing connection point.
        /// </summary>
        public void add_Error(_DScaleEvents_ErrorEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _DScaleEvents_SinkHelper helper = new _DScaleEvents_SinkHelper();
                int num = 0;
                this.m_ConnectionPoint.Advise(helper, out num);
                helper.m_dwCookie = num;
                helper.m_ErrorDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// The helper built here gets only its FormatScaleText slot assigned. The shared list
        /// therefore mixes helpers for different events, and each remove method tells them apart by
        /// which slot holds a non-null delegate.
        /// </summary>
        public void add_FormatScaleText(_DScaleEvents_FormatScaleTextEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _DScaleEvents_SinkHelper helper = new _DScaleEvents_SinkHelper();
                int num = 0;
                this.m_ConnectionPoint.Advise(helper, out num);
                helper.m_dwCookie = num;
                helper.m_FormatScaleTextDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// A null handler is not rejected: a helper is still advised and listed with an empty
        /// InsufficientTextSpace slot. No remove method can match it later, because each one skips
        /// helpers whose slot is null.
        /// </summary>
        public void add_InsufficientTextSpace(_DScaleEvents_InsufficientTextSpaceEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _DScaleEvents_SinkHelper helper = new _DScaleEvents_SinkHelper();
                int num = 0;
                this.m_ConnectionPoint.Advise(helper, out num);
                helper.m_dwCookie = num;
                helper.m_InsufficientTextSpaceDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// The KeyDown handler is written into the helper only after Advise has returned its
        /// cookie. If the connection point lookup fails inside Init, the exception propagates and
        /// no helper is created.
        /// </summary>
        public void add_KeyDown(_DScaleEvents_KeyDownEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _DScaleEvents_SinkHelper helper = new _DScaleEvents_SinkHelper();
                int num = 0;
                this.m_ConnectionPoint.Advise(helper, out num);
                helper.m_dwCookie = num;
                helper.m_KeyDownDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// While the lock is held, KeyPress handlers added from several threads are advised one
        /// after another, and their list order matches the order in which they took the lock.
        /// </summary>
        public void add_KeyPress(_DScaleEvents_KeyPressEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _DScaleEvents_SinkHelper helper = new _DScaleEvents_SinkHelper();
                int num = 0;
                this.m_ConnectionPoint.Advise(helper, out num);
                helper.m_dwCookie = num;
                helper.m_KeyPressDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// New helpers go to the end of the list, and removal scans from the front. So with
        /// duplicate KeyUp subscriptions, the earliest one is the one removed first.
        /// </summary>
        public void add_KeyUp(_DScaleEvents_KeyUpEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _DScaleEvents_SinkHelper helper = new _DScaleEvents_SinkHelper();
                int num = 0;
                this.m_ConnectionPoint.Advise(helper, out num);
                helper.m_dwCookie = num;
                helper.m_KeyUpDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Every list entry corresponds to one Advise that has not yet been undone. The list size
        /// therefore equals the number of live registrations on the connection point, and the
        /// remove methods rely on that.
        /// </summary>
        public void add_MouseDown(_DScaleEvents_MouseDownEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _DScaleEvents_SinkHelper helper = new _DScaleEvents_SinkHelper();
                int num = 0;
                this.m_ConnectionPoint.Advise(helper, out num);
                helper.m_dwCookie = num;
                helper.m_MouseDownDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Assigns the helper's MouseMove slot. Frequent mouse events reach the source's sink
        /// through this helper; this provider adds no work of its own per event.
        /// </summary>
        public void add_MouseMove(_DScaleEvents_MouseMoveEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _DScaleEvents_SinkHelper helper = new _DScaleEvents_SinkHelper();
                int num = 0;
                this.m_ConnectionPoint.Advise(helper, out num);
                helper.m_dwCookie = num;
                helper.m_MouseMoveDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Uses the same lazy Init check. If every earlier subscription was removed, this call
        /// connects again and gets a fresh connection point from the container.
        /// </summary>
        public void add_MouseUp(_DScaleEvents_MouseUpEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _DScaleEvents_SinkHelper helper = new _DScaleEvents_SinkHelper();
                int num = 0;
                this.m_ConnectionPoint.Advise(helper, out num);
                helper.m_dwCookie = num;
                helper.m_MouseUpDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// The cookie from Advise is copied to the helper before the helper is listed, so the
        /// ScaleColorChanged subscription can be removed whenever it is present in the list.
        /// </summary>
        public void add_ScaleColorChanged(_DScaleEvents_ScaleColorChangedEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _DScaleEvents_SinkHelper helper = new _DScaleEvents_SinkHelper();
                int num = 0;
                this.m_ConnectionPoint.Advise(helper, out num);
                helper.m_dwCookie = num;
                helper.m_ScaleColorChangedDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Stores the handler in the ScaleRangeChanged slot. Subscribing it adds one entry to the
        /// shared list and so raises by one the count that the remove methods check before
        /// releasing the connection.
        /// </summary>
        public void add_ScaleRangeChanged(_DScaleEvents_ScaleRangeChangedEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _DScaleEvents_SinkHelper helper = new _DScaleEvents_SinkHelper();
                int num = 0;
                this.m_ConnectionPoint.Advise(helper, out num);
                helper.m_dwCookie = num;
                helper.m_ScaleRangeChangedDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// This is the last of the add methods, and it follows the same pattern: lazy Init, one new
        /// helper, Advise, store the cookie and handler, list the helper, then release the lock in
        /// finally.
        /// </summary>
        public void add_TimeFormatChanged(_DScaleEvents_TimeFormatChangedEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _DScaleEvents_SinkHelper helper = new _DScaleEvents_SinkHelper();
                int num = 0;
                this.m_ConnectionPoint.Advise(helper, out num);
                helper.m_dwCookie = num;
                helper.m_TimeFormatChangedDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Only stores the container. No COM call happens until the first add. A container that
        /// does not implement IConnectionPointContainer makes the cast throw InvalidCastException
        /// here.
        /// </summary>
        public _DScaleEvents_EventProvider(object container)
        {
            this.m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer) container;
        }

        /// <summary>
        /// Looks up a non-public instance method named Finalize through reflection and invokes it
        /// with no arguments.
        /// </summary>
        public void Dispose()
        {
            this.GetType().GetMethod("Finalize", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(this, null);
            // Tells the runtime not to run the finalizer for this object afterwards.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Removes at most one subscription: the first helper whose ActualRangeChange slot equals
        /// the handler. If no helper matches, nothing changes and no COM call is made.
        /// </summary>
        public void remove_ActualRangeChange(_DScaleEvents_ActualRangeChangeEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                // A null list means nothing has been subscribed, either never or since the last
                // removal. The method then returns without touching COM.
                if (this.m_aEventSinkHelpers != null)
                {
                    // Captured before RemoveAt, so it counts the entry about to be removed. The
                    // loop still sees the same size, because the list changes only just before the
                    // break.
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _DScaleEvents_SinkHelper helper = (_DScaleEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                        // Delegate equality compares target and method. A new delegate built from
                        // the same method on the same object therefore matches the one stored at
                        // subscription.
                        if ((helper.m_ActualRangeChangeDelegate != null) && helper.m_ActualRangeChangeDelegate.Equals(handler))
                        {
                            // Removing inside the loop is sound only because the break follows.
                            // The indices after i shift down by one after RemoveAt.
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            // Ends the source's registration for this helper, using its cookie.
                            // The helper has already left the list, so it is gone from the list
                            // even if this call throws.
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // Decides whether this was the last subscription across all events.
                            // With a list of 1, count is 1, so the connection point is released
                            // and both fields are nulled. With a list of 3, only this entry goes
                            // and 2 remain.
                            if (count <= 1)
                            {
                                // Releases the runtime wrapper's reference to the connection
                                // point. Nulling the fields afterwards makes the next add run Init
                                // again.
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            // Stops after the first match. Duplicate subscriptions of the same
                            // handler need one remove call each.
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Only helpers whose Click slot is non-null and equal to the handler qualify. Helpers
        /// created for other events, or advised with a null handler, are skipped.
        /// </summary>
        public void remove_Click(_DScaleEvents_ClickEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _DScaleEvents_SinkHelper helper = (_DScaleEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                        if ((helper.m_ClickDelegate != null) && helper.m_ClickDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Example: with one Click and one DblClick subscription, count is 2. Removing DblClick
        /// unadvises its cookie and leaves 1 helper, and the connection point stays because count
        /// was above 1.
        /// </summary>
        public void remove_DblClick(_DScaleEvents_DblClickEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _DScaleEvents_SinkHelper helper = (_DScaleEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                        if ((helper.m_DblClickDelegate != null) && helper.m_DblClickDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Passing null never matches, because Equals(null) returns false on a non-null delegate.
        /// The list and the connection point are left as they are.
        /// </summary>
        public void remove_Error(_DScaleEvents_ErrorEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _DScaleEvents_SinkHelper helper = (_DScaleEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                        if ((helper.m_ErrorDelegate != null) && helper.m_ErrorDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// After the last removal the list is null. A second call with the same FormatScaleText
        /// handler then returns at the null check.
        /// </summary>
        public void remove_FormatScaleText(_DScaleEvents_FormatScaleTextEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _DScaleEvents_SinkHelper helper = (_DScaleEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                        if ((helper.m_FormatScaleTextDelegate != null) && helper.m_FormatScaleTextDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// This takes the same lock as the add methods, so a removal cannot interleave with Init or
        /// with an Advise in progress.
        /// </summary>
        public void remove_InsufficientTextSpace(_DScaleEvents_InsufficientTextSpaceEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _DScaleEvents_SinkHelper helper = (_DScaleEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                        if ((helper.m_InsufficientTextSpaceDelegate != null) && helper.m_InsufficientTextSpaceDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// With two identical KeyDown subscriptions, the first call removes the earlier one: count
        /// is 2, so the connection stays. The second call removes the other: count is 1, so the
        /// connection point is released.
        /// </summary>
        public void remove_KeyDown(_DScaleEvents_KeyDownEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _DScaleEvents_SinkHelper helper = (_DScaleEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                        if ((helper.m_KeyDownDelegate != null) && helper.m_KeyDownDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// The release decision depends on the total number of subscriptions across all events, not
        /// on how many KeyPress handlers there are. Removing the only KeyPress handler keeps the
        /// connection while any other event is subscribed.
        /// </summary>
        public void remove_KeyPress(_DScaleEvents_KeyPressEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _DScaleEvents_SinkHelper helper = (_DScaleEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                        if ((helper.m_KeyPressDelegate != null) && helper.m_KeyPressDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Scans the helpers in the order their handlers were added. The earliest helper whose
        /// KeyUp slot equals the handler is removed and unadvised, and the search stops there.
        /// </summary>
        public void remove_KeyUp(_DScaleEvents_KeyUpEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _DScaleEvents_SinkHelper helper = (_DScaleEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                        if ((helper.m_KeyUpDelegate != null) && helper.m_KeyUpDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// The search is linear in the number of subscriptions across all events, because the
        /// helpers for every event share one list.
        /// </summary>
        public void remove_MouseDown(_DScaleEvents_MouseDownEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _DScaleEvents_SinkHelper helper = (_DScaleEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                        if ((helper.m_MouseDownDelegate != null) && helper.m_MouseDownDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// The finally block releases the lock even if Unadvise or ReleaseComObject throws partway
        /// through a MouseMove removal.
        /// </summary>
        public void remove_MouseMove(_DScaleEvents_MouseMoveEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _DScaleEvents_SinkHelper helper = (_DScaleEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                        if ((helper.m_MouseMoveDelegate != null) && helper.m_MouseMoveDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Removing a MouseUp handler that was never added scans the whole list, finds no match,
        /// and exits without any COM call.
        /// </summary>
        public void remove_MouseUp(_DScaleEvents_MouseUpEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _DScaleEvents_SinkHelper helper = (_DScaleEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                        if ((helper.m_MouseUpDelegate != null) && helper.m_MouseUpDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Matches on the ScaleColorChanged slot. Only that helper's registration ends; the other
        /// events' helpers keep their cookies and stay advised.
        /// </summary>
        public void remove_ScaleColorChanged(_DScaleEvents_ScaleColorChangedEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _DScaleEvents_SinkHelper helper = (_DScaleEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                        if ((helper.m_ScaleColorChangedDelegate != null) && helper.m_ScaleColorChangedDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Matches on the ScaleRangeChanged slot. If this is the only subscription left, removing
        /// it ends this provider's link to the connection point until the next add.
        /// </summary>
        public void remove_ScaleRangeChanged(_DScaleEvents_ScaleRangeChangedEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _DScaleEvents_SinkHelper helper = (_DScaleEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                        if ((helper.m_ScaleRangeChangedDelegate != null) && helper.m_ScaleRangeChangedDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// This is the last of the remove methods, and it follows the same pattern: find the first
        /// matching TimeFormatChanged helper, drop it from the list, unadvise its cookie, and
        /// disconnect when it was the last subscription.
        /// </summary>
        public void remove_TimeFormatChanged(_DScaleEvents_TimeFormatChangedEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _DScaleEvents_SinkHelper helper = (_DScaleEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                        if ((helper.m_TimeFormatChangedDelegate != null) && helper.m_TimeFormatChangedDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // count still includes the helper just removed, so a value of 1 means
                            // the list is now empty.
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                // Nulling the list here makes later remove calls return at the
                                // null check, and the next add creates a new list through Init.
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }
    }
}
