/*
 * Provides a VCL component that reports when the user has been inactive for a set time.
 * TCustomTimer owns a hidden window and a Win32 timer with id 1 on it. Each WM_TIMER reaches
 * WndProc, which calls Timer and so the one stored OnTimer handler; UpdateTimer rebuilds that
 * timer whenever the period, the enabled state or the handler changes. TDalraRio installs its own
 * DoTimer as that handler, ticks every 10 ms and compares the idle time with its own Interval,
 * raising OnIdle once per idle period. In itSystem the idle time comes from the system's
 * last-input tick; in itApplication it comes from a timestamp that an Application.OnMessage hook
 * restarts on key and mouse-button input, which also raises OnResume.
 */
namespace DalraRio
{
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Borland.Delphi;
    using Borland.Delphi.System;
    using Borland.Vcl.Classes;
    using Borland.Vcl.Dialogs;
    using Borland.Vcl.Forms;
    using Borland.Vcl.Messages;
    using Borland.Vcl.SysUtils;
    using Borland.Vcl.Variants;
    using Borland.Vcl.Windows;
    using Borland.Vcl.WinUtils;

    public class Unit
    {
        /// <summary>
        /// Each library unit's class constructor runs here in the listed order, before anything in
        /// this namespace uses them. TCustomTimer and TDalraRio both trigger this constructor from
        /// their own. DalraRio, called last, has an empty body.
        /// </summary>
        static Unit()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.System.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.SysUtils.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Classes.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Windows.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Dialogs.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Messages.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Forms.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.WinUtils.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Variants.Unit).TypeHandle);
            Unit.DalraRio();
        }

        public const byte Precision = 10;

        /// <summary>
        /// Reading IdleTimerInstance runs TDalraRioClass's class constructor if it hasn't run yet,
        /// so the shared class reference exists before it goes into the array.
        /// </summary>
        public static void Register()
        {
            // This registers the TDalraRio class reference, not TCustomTimer, under the palette
            // page given here.
            Borland.Vcl.Classes.Unit.RegisterComponents("Pelnotix Soft", new __na21253d601aa31a4612b438b[] { TDalraRio.TDalraRioClass.IdleTimerInstance });
        }
        
        public static void DalraRio()
        {
        }
    }

    public partial class TCustomTimer : Component, Borland.Vcl.Classes.__nf5c2e5201f92e8f1eee2e061, Borland.Vcl.Classes.__n25f2fd84ce619450d147d096, IDisposable
    {
        /// <summary>
        /// Period in ms that UpdateTimer passes to SetTimer; 0 keeps the OS timer stopped.
        /// TDalraRio declares its own field of the same name, so only code in this class reads this
        /// one.
        /// </summary>
        internal uint FInterval;
        internal bool FEnabled;
        internal TNotifyEvent FOnTimer;
        /// <summary>
        /// Handle returned by AllocateHWnd and the target of SetTimer and KillTimer. Dispose resets
        /// it to 0 after releasing it, and skips the timer and window steps when it is already 0.
        /// </summary>
        internal uint FWindowHandle;
        /// <summary>
        /// Set at the end of Dispose, so later calls do nothing; TDalraRio's Dispose checks and
        /// sets the same flag.
        /// </summary>
        internal bool Disposed_;

        /// <summary>
        /// Triggers Unit's class constructor, so the library units are initialized before any
        /// member of this class runs.
        /// </summary>
        static TCustomTimer()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }

        /// <summary>
        /// The TWndMethod of the hidden window: each WM_TIMER runs Timer, and every other message
        /// gets the default window procedure's result.
        /// </summary>
        protected internal void WndProc(TMessage Message)
        {
            if (Message.Msg == 0x113)
            {
                this.Timer();
            }
            else
            {
                // Every message other than WM_TIMER is passed to DefWindowProc, so the hidden
                // window handles its creation, destruction and system messages like any plain
                // window.
                Message.Result = Borland.Vcl.Windows.Unit.DefWindowProc(this.FWindowHandle, Message.Msg, Message.WParam, Message.LParam);
            }
        }

        /// <summary>
        /// Timer id 1 is always killed first and started again only when all three conditions hold,
        /// so each change leaves at most one timer running, with the current settings. Example:
        /// Enabled false gives KillTimer only; Interval 10, Enabled true and a handler set gives
        /// SetTimer with a 10 ms period. Restarting also restarts the current period, and the null
        /// timer procedure makes Windows post WM_TIMER to the window.
        /// </summary>
        internal void UpdateTimer()
        {
            Borland.Vcl.Windows.Unit.KillTimer(this.FWindowHandle, 1);
            if ((this.FInterval != 0) && (this.FEnabled && (this.FOnTimer != null)))
            {
                // SetTimer returns 0 on failure. The old timer is already gone at that point, and
                // the exception reaches whoever set the property.
                if (Borland.Vcl.Windows.Unit.SetTimer(this.FWindowHandle, 1, this.FInterval, null) == 0)
                {
                    throw new EOutOfResources("Not enough timers available");
                }
            }
        }

        /// <summary>
        /// An unchanged value skips UpdateTimer, so assigning the same interval again does not
        /// restart the current period.
        /// </summary>
        internal void SetInterval(uint Value)
        {
            if (Value != this.FInterval)
            {
                this.FInterval = Value;
                this.UpdateTimer();
            }
        }

        /// <summary>
        /// Restarts every time, even for the same handler. Assigning null stops the OS timer,
        /// because UpdateTimer starts one only when a handler is set.
        /// </summary>
        internal void SetOnTimer(TNotifyEvent Value)
        {
            this.FOnTimer = Value;
            this.UpdateTimer();
        }

        /// <summary>
        /// Only a real change calls UpdateTimer. False kills the timer; true restarts it with the
        /// period in the base FInterval.
        /// </summary>
        internal void SetEnabled(bool Value)
        {
            if (Value != this.FEnabled)
            {
                this.FEnabled = Value;
                this.UpdateTimer();
            }
        }

        /// <summary>
        /// Protected here, and hidden in TDalraRio by a public Interval that uses another field, so
        /// this setter is the only way to change the OS timer period.
        /// </summary>
        protected internal uint Interval
        {
            get
            {
                return this.FInterval;
            }
            set
            {
                this.SetInterval(value);
            }
        }

        /// <summary>
        /// Synchronized locks on this instance, so these accessors and the event accessors below
        /// run one at a time on the same object.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        protected internal TNotifyEvent get_OnTimer()
        {
            return this.FOnTimer;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        protected internal void set_OnTimer(TNotifyEvent Value)
        {
            this.SetOnTimer(Value);
        }

        /// <summary>
        /// Holds one handler, not a list. Add replaces whatever is stored, and remove clears it
        /// only when the stored delegate is the same object, compared by reference.
        /// </summary>
        [Browsable(false)]
        protected internal event TNotifyEvent OnTimer
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.set_OnTimer(value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                if ((object) this.get_OnTimer() == (object) value)
                {
                    this.set_OnTimer(null);
                }
            }
        }

        /// <summary>
        /// Runs the single stored OnTimer handler. For TDalraRio this is DoTimer, which is hooked in
        /// the constructor.
        /// </summary>
        protected internal virtual void Timer()
        {
            if (this.FOnTimer != null)
            {
                this.FOnTimer(this);
            }
        }

        [Browsable(true), DefaultValue((short) -1)]
        public bool Enabled
        {
            get
            {
                return this.FEnabled;
            }
            set
            {
                this.SetEnabled(value);
            }
        }

        /// <summary>
        /// Default period 1000 ms, enabled. The hidden window from AllocateHWnd is the
        /// target of SetTimer, and WndProc receives its messages. No timer starts yet, because
        /// FOnTimer is still null.
        /// </summary>
        public TCustomTimer(Component AOwner)
        {
            TComponentHelper.Create(this, AOwner);
            this.FEnabled = true;
            this.FInterval = 1000;
            this.FWindowHandle = Borland.Vcl.WinUtils.Unit.AllocateHWnd(new TWndMethod(this.WndProc));
        }

        /// <summary>
        /// The order matters. FEnabled is cleared first, so UpdateTimer only kills the timer. Then
        /// the window is released, and then the component base is disposed.
        /// </summary>
        public virtual void Dispose()
        {
            if (!this.Disposed_)
            {
                this.FEnabled = false;
                if (this.FWindowHandle != 0)
                {
                    this.UpdateTimer();
                    Borland.Vcl.WinUtils.Unit.DeallocateHWnd(this.FWindowHandle);
                    this.FWindowHandle = 0;
                }
                GC.SuppressFinalize(this);
                base.Dispose();
                this.Disposed_ = true;
            }
        }

        /// <summary>
        /// The name, tag, streaming, ownership and notification members from here on forward to
        /// TComponentHelper, TPersistentHelper or TObjectHelper with this instance. Each explicit
        /// interface implementation calls the protected virtual version, so an override in a
        /// subclass is also reached through the interface.
        /// </summary>
        [return: TComponentName]
        protected internal string GetName()
        {
            return TComponentHelper.GetName(this);
        }

        [SpecialName]
        [return: TComponentName]
        public string get_Name()
        {
            return this.GetName();
        }

        protected internal virtual void SetName([In, TComponentName] string NewName)
        {
            TComponentHelper.SetName(this, NewName);
        }

        void Borland.Vcl.Classes.__nf5c2e5201f92e8f1eee2e061.SetName(string NewName)
        {
            this.SetName(NewName);
        }

        [SpecialName]
        public void set_Name([In, TComponentName] string NewName)
        {
            this.SetName(NewName);
        }

        public bool stored_Name()
        {
            return TComponentHelper.stored_Name(this);
        }

        [return: Variant]
        protected internal object GetTag()
        {
            return TComponentHelper.GetTag(this);
        }

        [Variant, Browsable(true)]
        public object Tag
        {
            [return: Variant]
            get
            {
                return this.GetTag();
            }
            [param: Variant]
            set
            {
                this.SetTag(value);
            }
        }

        protected internal void SetTag([Variant] object Value)
        {
            TComponentHelper.SetTag(this, Value);
        }

        protected internal void ChangeName([In, TComponentName] string NewName)
        {
            TComponentHelper.ChangeName(this, NewName);
        }

        protected internal virtual void DefineProperties(TFiler Filer)
        {
            TComponentHelper.DefineProperties(this, Filer);
        }

        void Borland.Vcl.Classes.__n25f2fd84ce619450d147d096.DefineProperties(TFiler Filer)
        {
            this.DefineProperties(Filer);
        }

        protected internal virtual void GetChildren(TGetChildProc Proc, Component Root)
        {
            TComponentHelper.GetChildren(this, Proc, Root);
        }

        void Borland.Vcl.Classes.__nf5c2e5201f92e8f1eee2e061.GetChildren(TGetChildProc Proc, Component Root)
        {
            this.GetChildren(Proc, Root);
        }

        protected internal virtual Component GetChildOwner()
        {
            return TComponentHelper.GetChildOwner(this);
        }

        Component Borland.Vcl.Classes.__nf5c2e5201f92e8f1eee2e061.GetChildOwner()
        {
            return this.GetChildOwner();
        }

        protected internal virtual Component GetChildParent()
        {
            return TComponentHelper.GetChildParent(this);
        }

        Component Borland.Vcl.Classes.__nf5c2e5201f92e8f1eee2e061.GetChildParent()
        {
            return this.GetChildParent();
        }

        protected internal virtual MarshalByRefObject GetOwner()
        {
            return TComponentHelper.GetOwner(this);
        }

        MarshalByRefObject Borland.Vcl.Classes.__n25f2fd84ce619450d147d096.GetOwner()
        {
            return this.GetOwner();
        }

        protected internal TComponentSite GetSiteObject()
        {
            return TComponentHelper.GetSiteObject(this);
        }

        protected internal void HandleDisposed(object Sender, EventArgs Args)
        {
            TComponentHelper.HandleDisposed(this, Sender, Args);
        }

        protected internal virtual void Loaded()
        {
            TComponentHelper.Loaded(this);
        }

        void Borland.Vcl.Classes.__nf5c2e5201f92e8f1eee2e061.Loaded()
        {
            this.Loaded();
        }

        protected internal virtual void Notification(Component AComponent, TOperation Operation)
        {
            TComponentHelper.Notification(this, AComponent, Operation);
        }

        void Borland.Vcl.Classes.__nf5c2e5201f92e8f1eee2e061.Notification(Component AComponent, TOperation Operation)
        {
            this.Notification(AComponent, Operation);
        }

        protected internal virtual void PaletteCreated()
        {
            TComponentHelper.PaletteCreated(this);
        }

        void Borland.Vcl.Classes.__nf5c2e5201f92e8f1eee2e061.PaletteCreated()
        {
            this.PaletteCreated();
        }

        protected internal virtual void ReadState(TReader Reader)
        {
            TComponentHelper.ReadState(this, Reader);
        }

        void Borland.Vcl.Classes.__nf5c2e5201f92e8f1eee2e061.ReadState(TReader Reader)
        {
            this.ReadState(Reader);
        }

        protected internal void SetAncestor(bool Value)
        {
            TComponentHelper.SetAncestor(this, Value);
        }

        /// <summary>
        /// SetChildren carries a DefaultParameterValue of true, which callers get when they omit it
        /// in a language that honours that attribute.
        /// </summary>
        protected internal void SetDesigning(bool Value, [DefaultParameterValue(true)] bool SetChildren)
        {
            TComponentHelper.SetDesigning(this, Value, SetChildren);
        }

        protected internal void SetInline(bool Value)
        {
            TComponentHelper.SetInline(this, Value);
        }

        protected internal void SetDesignInstance(bool Value)
        {
            TComponentHelper.SetDesignInstance(this, Value);
        }

        protected internal virtual void SetChildOrder(Component Child, int Order)
        {
            TComponentHelper.SetChildOrder(this, Child, Order);
        }

        void Borland.Vcl.Classes.__nf5c2e5201f92e8f1eee2e061.SetChildOrder(Component Child, int Order)
        {
            this.SetChildOrder(Child, Order);
        }

        protected internal virtual void Updating()
        {
            TComponentHelper.Updating(this);
        }

        void Borland.Vcl.Classes.__nf5c2e5201f92e8f1eee2e061.Updating()
        {
            this.Updating();
        }

        protected internal virtual void Updated()
        {
            TComponentHelper.Updated(this);
        }

        void Borland.Vcl.Classes.__nf5c2e5201f92e8f1eee2e061.Updated()
        {
            this.Updated();
        }

        protected internal virtual void ValidateRename(Component AComponent, [In] string CurName, [In] string NewName)
        {
            TComponentHelper.ValidateRename(this, AComponent, CurName, NewName);
        }

        void Borland.Vcl.Classes.__nf5c2e5201f92e8f1eee2e061.ValidateRename(Component AComponent, string CurName, string NewName)
        {
            this.ValidateRename(AComponent, CurName, NewName);
        }

        protected internal virtual void ValidateContainer(Component AComponent)
        {
            TComponentHelper.ValidateContainer(this, AComponent);
        }

        void Borland.Vcl.Classes.__nf5c2e5201f92e8f1eee2e061.ValidateContainer(Component AComponent)
        {
            this.ValidateContainer(AComponent);
        }

        protected internal virtual void ValidateInsert(Component AComponent)
        {
            TComponentHelper.ValidateInsert(this, AComponent);
        }

        void Borland.Vcl.Classes.__nf5c2e5201f92e8f1eee2e061.ValidateInsert(Component AComponent)
        {
            this.ValidateInsert(AComponent);
        }

        protected internal virtual void WriteState(TWriter Writer)
        {
            TComponentHelper.WriteState(this, Writer);
        }

        void Borland.Vcl.Classes.__nf5c2e5201f92e8f1eee2e061.WriteState(TWriter Writer)
        {
            this.WriteState(Writer);
        }

        public void DestroyComponents()
        {
            TComponentHelper.DestroyComponents(this);
        }

        public void Destroying()
        {
            TComponentHelper.Destroying(this);
        }

        public virtual bool ExecuteAction(TBasicAction Action)
        {
            return TComponentHelper.ExecuteAction(this, Action);
        }

        public Component FindComponent([In] string AName)
        {
            return TComponentHelper.FindComponent(this, AName);
        }

        public void FreeNotification(Component AComponent)
        {
            TComponentHelper.FreeNotification(this, AComponent);
        }

        public void RemoveFreeNotification(Component AComponent)
        {
            TComponentHelper.RemoveFreeNotification(this, AComponent);
        }

        public virtual Component GetParentComponent()
        {
            return TComponentHelper.GetParentComponent(this);
        }

        public virtual string GetNamePath()
        {
            return TComponentHelper.GetNamePath(this);
        }

        public virtual bool HasParent()
        {
            return TComponentHelper.HasParent(this);
        }

        public void InsertComponent(Component AComponent)
        {
            TComponentHelper.InsertComponent(this, AComponent);
        }

        public void RemoveComponent(Component AComponent)
        {
            TComponentHelper.RemoveComponent(this, AComponent);
        }

        public virtual void SetParentComponent(Component Value)
        {
            TComponentHelper.SetParentComponent(this, Value);
        }

        public void SetSubComponent(bool IsSubComponent)
        {
            TComponentHelper.SetSubComponent(this, IsSubComponent);
        }

        public virtual bool UpdateAction(TBasicAction Action)
        {
            return TComponentHelper.UpdateAction(this, Action);
        }

        public bool IsImplementorOf([In] object I)
        {
            return TComponentHelper.IsImplementorOf(this, I);
        }

        public bool ReferenceInterface([In] object I, TOperation Operation)
        {
            return TComponentHelper.ReferenceInterface(this, I, Operation);
        }
        
        /// <summary>
        /// These static forms take the component as a parameter, so they work on any Component, not
        /// only on timers.
        /// </summary>
        public static void ChangeComponentName(Component Instance, [In] string NewName)
        {
            TComponentHelper.ChangeComponentName(Instance, NewName);
        }
        
        public static void SetComponentParent(Component Instance, Component Parent)
        {
            TComponentHelper.SetComponentParent(Instance, Parent);
        }

        protected internal virtual void AssignTo(MarshalByRefObject Dest)
        {
            TPersistentHelper.AssignTo(this, Dest);
        }

        void Borland.Vcl.Classes.__n25f2fd84ce619450d147d096.AssignTo(MarshalByRefObject Dest)
        {
            this.AssignTo(Dest);
        }

        public virtual void Assign(MarshalByRefObject Source)
        {
            TPersistentHelper.Assign(this, Source);
        }

        public virtual IDesignerNotify GetRootDesigner()
        {
            return TPersistentHelper.GetRootDesigner(this);
        }

        public void Free()
        {
            TObjectHelper.Free(this);
        }

        [return: TAliasType(typeof(__na21253d601aa31a4612b438b))]
        public __na21253d601aa31a4612b438b ClassType()
        {
            return TObjectHelper.ClassType(this);
        }
        
        /// <summary>
        /// The static class-level members take the class reference as Self. They answer for the
        /// class passed in, which may be a TDalraRioClass, since it derives from TCustomTimerClass.
        /// </summary>
        public static string ClassName(TCustomTimerClass Self)
        {
            return TObjectHelper.ClassName(Self);
        }

        public static bool ClassNameIs(TCustomTimerClass Self, [In] string Name)
        {
            return TObjectHelper.ClassNameIs(Self, Name);
        }

        [return: TAliasType(typeof(__na21253d601aa31a4612b438b))]
        public static __na21253d601aa31a4612b438b ClassParent(TCustomTimerClass Self)
        {
            return TObjectHelper.ClassParent(Self);
        }

        public static Type ClassInfo(TCustomTimerClass Self)
        {
            return TObjectHelper.ClassInfo(Self);
        }

        public static bool InheritsFrom(TCustomTimerClass Self, __na21253d601aa31a4612b438b AClass)
        {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }

        public static System.Reflection.MemberInfo MethodAddress(TCustomTimerClass Self, [In] string AName)
        {
            return TObjectHelper.MethodAddress(Self, AName);
        }

        public static string MethodName(TCustomTimerClass Self, System.Reflection.MemberInfo ACode)
        {
            return TObjectHelper.MethodName(Self, ACode);
        }

        public object FieldAddress([In] string AName)
        {
            return TObjectHelper.FieldAddress(this, AName);
        }

        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }

        [ComVisible(false), CLSCompliant(false)]
        public partial class TCustomTimerClass : __na21253d601aa31a4612b438b
        {
            /// <summary>
            /// The single shared class reference, filled by the class constructor below.
            /// TDalraRioClass reads it as FClassParent.
            /// </summary>
            public static TCustomTimer.TCustomTimerClass CustomTimerInstance;

            /// <summary>
            /// Ties this class reference to the TCustomTimer type. TDalraRioClass's constructor
            /// runs after this one and overwrites the handle with its own type.
            /// </summary>
            public TCustomTimerClass()
            {
                this.FInstanceTypeHandle = typeof(TCustomTimer).TypeHandle;
            }
            
            /// <summary>
            /// The shared class reference is created before the class constructor of TCustomTimer
            /// is triggered. TDalraRioClass reads it as its parent when it is constructed.
            /// </summary>
            static TCustomTimerClass()
            {
                CustomTimerInstance = new TCustomTimer.TCustomTimerClass();
                RuntimeHelpers.RunClassConstructor(typeof(TCustomTimer).TypeHandle);
            }

            /// <summary>
            /// Creates an instance owned by AOwner. TDalraRioClass overrides it, so a caller
            /// holding only the class reference gets the matching type.
            /// </summary>
            public virtual object __n44d8890f883820620ec58307(Component AOwner)
            {
                return new TCustomTimer(AOwner);
            }

            protected internal virtual void UpdateRegistry(bool Register, [In] string ClassID, [In] string ProgID)
            {
                TComponentHelper.UpdateRegistry(this, Register, ClassID, ProgID);
            }
        }
    }

    public partial class TDalraRio : TCustomTimer
    {
        /// <summary>
        /// Idle threshold in ms, separate from the base field of the same name. DoTimer and
        /// SetApplicationIdleStartDateTime read only this one.
        /// </summary>
        internal new uint FInterval;
        internal TNotifyEvent FOnIdle;
        internal TNotifyEvent FOnResume;
        /// <summary>
        /// Selects the idle source that DoTimer uses. SetKind also installs or clears the
        /// Application.OnMessage hook to match it.
        /// </summary>
        internal TIdleTimerKind FKind;
        internal bool FRegistered;
        internal double FVersion;
        /// <summary>
        /// True once OnIdle has been raised for the current system idle period. The first tick that
        /// sees input within FInterval clears it.
        /// </summary>
        internal bool FSystemIdleWasFired;
        /// <summary>
        /// TDateTime, in days, of the last counted input or reset; GetApplicationIdleTime measures
        /// from it.
        /// </summary>
        internal double FApplicationIdleStartDateTime;
        /// <summary>
        /// Stops DoTimer from raising OnIdle again until input or ResetApplicationIdleTime clears
        /// it.
        /// </summary>
        internal bool FApplicationIdleWasFired;

        /// <summary>
        /// Same Unit initialization as in the base class.
        /// </summary>
        static TDalraRio()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }

        /// <summary>
        /// The OnTimer handler, run every tick. OnIdle is raised once when the idle time reaches
        /// FInterval: in itApplication the time since the last counted input message, in itSystem
        /// the time since the user's last input to the display. In itSystem, input below the
        /// threshold re-arms it; in itApplication that is done by SetApplicationIdleStartDateTime.
        /// </summary>
        protected internal void DoTimer(object Sender)
        {
            if (this.FKind == TIdleTimerKind.itApplication)
            {
                // Example: FInterval 5000 with the idle start 6 s ago gives 6000 ms of idle time,
                // so OnIdle runs once, and later ticks find the flag already set. With FInterval 0
                // this mode never raises OnIdle.
                if ((this.FInterval > 0) && (this.FInterval <= this.GetApplicationIdleTime()) && !this.FApplicationIdleWasFired)
                {
                    this.FApplicationIdleWasFired = true;
                    if (this.FOnIdle != null)
                    {
                        this.FOnIdle(this);
                    }
                }
            }
            else
            {
                tagLASTINPUTINFO LastInput = new tagLASTINPUTINFO();
                // The Win32 call requires cbSize to hold the structure size before
                // GetLastInputInfo fills in dwTime.
                LastInput.cbSize = (uint) Marshal.SizeOf(typeof(tagLASTINPUTINFO));
                Borland.Vcl.Windows.Unit.GetLastInputInfo(ref LastInput);
                // Both values are uint tick counts, so in an unchecked context the subtraction
                // wraps modulo 2^32 and stays correct across a GetTickCount rollover. Example:
                // tick 120000 and last input 114000 give 6000, which is at least 5000, so the user
                // is idle; a last input of 118000 gives 2000, and the else branch re-arms the
                // flag.
                if ((Borland.Vcl.Windows.Unit.GetTickCount() - LastInput.dwTime) >= this.FInterval)
                {
                    if (!this.FSystemIdleWasFired)
                    {
                        this.FSystemIdleWasFired = true;
                        if (this.FOnIdle != null)
                        {
                            this.FOnIdle(this);
                        }
                    }
                }
                else
                {
                    this.FSystemIdleWasFired = false;
                }
            }
        }

        /// <summary>
        /// Milliseconds since the application idle clock was last restarted. TDateTime counts days.
        /// </summary>
        protected internal double GetApplicationIdleTime()
        {
            // Example: 0.0001 days since the start gives 0.0001 × 86400000 = 8640 ms. Now()
            // follows the local clock, so changing the clock shifts this value.
            return (Borland.Vcl.SysUtils.Unit.Now() - this.FApplicationIdleStartDateTime) * 86400000.0;
        }

        /// <summary>
        /// Only stores the handler and does not touch the OS timer; DoTimer reads it on the next
        /// tick.
        /// </summary>
        internal void SetOnIdle([In] TNotifyEvent Value)
        {
            this.FOnIdle = Value;
        }
        
        /// <summary>
        /// Only a real change acts. Entering itApplication restarts the idle clock, so time spent
        /// in itSystem is not counted. It also assigns Application.OnMessage, replacing any handler
        /// already there, so the last component switched to itApplication is the one whose clock
        /// input restarts. Leaving sets OnMessage to null, whoever had installed it.
        /// </summary>
        internal void SetKind(TIdleTimerKind Value)
        {
            if (this.FKind != Value)
            {
                this.FKind = Value;
                if (this.FKind == TIdleTimerKind.itApplication)
                {
                    this.ResetApplicationIdleTime();
                    Borland.Vcl.Forms.Unit.Application.OnMessage = new TMessageEvent(this.SetApplicationIdleStartDateTime);
                }
                else
                {
                    Borland.Vcl.Forms.Unit.Application.OnMessage = null;
                }
            }
        }

        /// <summary>
        /// True when any top-level window with the class name TAppBuilder exists. The constructor
        /// uses it to decide whether to show the second dialog.
        /// </summary>
        internal bool RunningInTheIDE()
        {
            return (Borland.Vcl.Windows.Unit.FindWindow("TAppBuilder", (string) null) != 0);
        }

        /// <summary>
        /// Installed as Application.OnMessage only in itApplication. The listed messages are the
        /// Win32 key-down and the mouse button-down and double-click messages; mouse moves,
        /// button-ups and key-ups do not count as input. Handled is never set, so each message is
        /// still dispatched normally.
        /// </summary>
        protected internal void SetApplicationIdleStartDateTime(ref tagMSG Msg, ref bool Handled)
        {
            if ((((Msg.message == 0x100) || (Msg.message == 0x201)) || ((Msg.message == 0x203) || (Msg.message == 0x204))) || (((Msg.message == 0x206) || (Msg.message == 0x207)) || (Msg.message == 0x209)))
            {
                // OnResume fires only when the threshold had already been reached before this
                // input, and only in itApplication. No code path raises it in itSystem.
                if (((this.FKind == TIdleTimerKind.itApplication) && (this.FInterval > 0)) && ((this.FInterval <= this.GetApplicationIdleTime()) && (this.FOnResume != null)))
                {
                    this.FOnResume(this);
                }
                // Restarting the clock and clearing the flag re-arm OnIdle for the next idle
                // period.
                this.FApplicationIdleStartDateTime = Borland.Vcl.SysUtils.Unit.Now();
                this.FApplicationIdleWasFired = false;
            }
        }

        [Browsable(false)]
        public double Version
        {
            get
            {
                return this.FVersion;
            }
        }

        /// <summary>
        /// Constructor order matters. base.Interval = 10 goes through SetInterval, which starts the
        /// window timer with a 10 ms period because OnTimer was just hooked to DoTimer. TDalraRio's
        /// own FInterval is then set to 5000 directly, with no UpdateTimer call, and the
        /// base keeps 10 in its field. So the OS timer keeps ticking every 10 ms, also when Enabled
        /// restarts it, while FInterval from then on holds the idle threshold.
        /// Example: a tick every 10 ms, and idle reported after 5000.
        /// </summary>
        public TDalraRio(Component AOwner) : base(AOwner)
        {
            this.set_OnTimer(new TNotifyEvent(this.DoTimer));
            base.Interval = 10;
            this.FRegistered = false;
            this.FVersion = 1.25;
            this.FSystemIdleWasFired = false;
            this.FOnIdle = null;
            this.FOnResume = null;
            this.FKind = TIdleTimerKind.itSystem;
            this.FInterval = 5000;
            if (this.FKind == TIdleTimerKind.itApplication)
            {
                this.ResetApplicationIdleTime();
                Borland.Vcl.Forms.Unit.Application.OnMessage = new TMessageEvent(this.SetApplicationIdleStartDateTime);
            }
            // Runs when FRegistered is false and bit 0x10 of ComponentState is clear. MessageDlg
            // is modal, so construction waits until the user closes each dialog.
            if (!this.FRegistered && (((int) TComponentHelper.get_ComponentState(this) & 0x10) == 0))
            {
                Borland.Vcl.SysUtils.Unit.Beep();
                Borland.Vcl.Dialogs.Unit.MessageDlg("DalraRio - Demo version by Pelnotix Soft.", TMsgDlgType.mtInformation, TMsgDlgButtons.@mbOK, 0);
                if (!this.RunningInTheIDE())
                {
                    Borland.Vcl.Dialogs.Unit.MessageDlg("DalraRio demo version runs only with Delphi/C++Builder IDE.", TMsgDlgType.mtInformation, TMsgDlgButtons.@mbOK, 0);
                }
            }
        }

        /// <summary>
        /// In itApplication the handler is cleared first so that no further messages call into this
        /// object; in itSystem the component installed none, so the application's own is kept.
        /// Setting Enabled to false makes the base Dispose kill the timer. As in SetKind, OnMessage
        /// is left null and not restored.
        /// </summary>
        public override void Dispose()
        {
            if (!this.Disposed_)
            {
                if (this.FKind == TIdleTimerKind.itApplication)
                {
                    Borland.Vcl.Forms.Unit.Application.OnMessage = null;
                }
                this.Enabled = false;
                base.Dispose();
                this.Disposed_ = true;
            }
        }

        /// <summary>
        /// Restarts the application idle clock and re-arms OnIdle without any input. SetKind also
        /// calls it when switching to itApplication.
        /// </summary>
        public void ResetApplicationIdleTime()
        {
            this.FApplicationIdleStartDateTime = Borland.Vcl.SysUtils.Unit.Now();
            this.FApplicationIdleWasFired = false;
        }

        /// <summary>
        /// Writes only the field and makes no UpdateTimer call, so the OS tick stays at the base
        /// period and the new threshold is used from the next tick. Example in itSystem: raising it
        /// from 5000 to 8000 after 6000 ms of idle time makes the next tick clear the fired flag,
        /// so OnIdle fires again at 8000.
        /// </summary>
        [Browsable(true), DefaultValue(5000)]
        public uint Interval
        {
            get
            {
                return this.FInterval;
            }
            set
            {
                this.FInterval = value;
            }
        }

        [Browsable(true)]
        public TIdleTimerKind Kind
        {
            get
            {
                return this.FKind;
            }
            set
            {
                this.SetKind(value);
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TNotifyEvent get_OnIdle()
        {
            return this.FOnIdle;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnIdle([In] TNotifyEvent Value)
        {
            this.SetOnIdle(Value);
        }

        /// <summary>
        /// As with OnTimer, add replaces the one stored handler and remove clears it only for the
        /// same delegate object. Unlike OnTimer, assigning it leaves the OS timer alone.
        /// </summary>
        public event TNotifyEvent OnIdle
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.set_OnIdle(value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                if ((object) this.get_OnIdle() == (object) value)
                {
                    this.set_OnIdle(null);
                }
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TNotifyEvent get_OnResume()
        {
            return this.FOnResume;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnResume(TNotifyEvent Value)
        {
            this.FOnResume = Value;
        }

        /// <summary>
        /// Same single-handler rule. The only caller is SetApplicationIdleStartDateTime.
        /// </summary>
        public event TNotifyEvent OnResume
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.set_OnResume(value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                if ((object) this.get_OnResume() == (object) value)
                {
                    this.set_OnResume(null);
                }
            }
        }
        
        [ComVisible(false), CLSCompliant(false)]
        public partial class TDalraRioClass : TCustomTimer.TCustomTimerClass
        {
            /// <summary>
            /// The shared TDalraRio class reference that Register passes to RegisterComponents.
            /// </summary>
            public static TDalraRio.TDalraRioClass IdleTimerInstance;

            /// <summary>
            /// Reading CustomTimerInstance runs TCustomTimerClass's class constructor first if it
            /// hasn't run, so FClassParent never sees an unfilled field.
            /// </summary>
            public TDalraRioClass()
            {
                this.FInstanceTypeHandle = typeof(TDalraRio).TypeHandle;
                this.FClassParent = TCustomTimer.TCustomTimerClass.CustomTimerInstance;
            }
            
            static TDalraRioClass()
            {
                IdleTimerInstance = new TDalraRio.TDalraRioClass();
                RuntimeHelpers.RunClassConstructor(typeof(TDalraRio).TypeHandle);
            }

            /// <summary>
            /// Overrides the base factory, so creating through a TDalraRioClass yields a TDalraRio
            /// with its DoTimer hook and its 5000 ms threshold.
            /// </summary>
            public override object __n44d8890f883820620ec58307(Component AOwner)
            {
                return new TDalraRio(AOwner);
            }
        }
    }
}
