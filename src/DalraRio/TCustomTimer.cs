/*
 * Wraps one Win32 timer, always identifier 1, in a component that owns a hidden window allocated
 * around WndProc, so ticks arrive as WM_TIMER messages for that window. Interval, Enabled and a
 * single OnTimer handler live in fields, and each setter that changes them calls UpdateTimer,
 * which kills the timer and re-creates it only when all three allow it. Timer raises the handler
 * with the component as sender, and Dispose stops the timer before releasing the window handle.
 * The long run of component, persistence and object members forwards to TComponentHelper,
 * TPersistentHelper and TObjectHelper, with explicit interface members routed through the
 * protected virtual ones.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Borland.Delphi;
using Borland.Vcl;
namespace DalraRio
{
  /// <summary>
  /// TCustomTimer
  /// </summary>
  [Borland.Delphi.TUnitName(@"DalraRio")]
  public partial class TCustomTimer : System.ComponentModel.Component, System.IDisposable
,  Borland.Vcl.__n540d45434920155a96117943, Borland.Vcl.__n55dcf512b8b3d981086a5e3e
  {
    /// <summary>
    /// Metaclass for TCustomTimer: one shared Instance, built in the static constructor, records
    /// the TCustomTimer type handle and can construct timers for an owner.
    /// </summary>
    [System.CLSCompliant(false)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public class TCustomTimerClass : Borland.Delphi.__na21253d601aa31a4612b438b
    {
      public static DalraRio.TCustomTimer.TCustomTimerClass Instance;

      public TCustomTimerClass() : 
          base()
      {
        this.FInstanceTypeHandle = typeof(DalraRio.TCustomTimer).TypeHandle;
      }

      static TCustomTimerClass()
      {
        // Instance is assigned before TCustomTimer's class constructor is forced to run, so code
        // triggered by that constructor already finds Instance set.
        DalraRio.TCustomTimer.TCustomTimerClass.Instance = new DalraRio.TCustomTimer.TCustomTimerClass();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DalraRio.TCustomTimer).TypeHandle);
      }

      /// <summary>
      /// Builds a new TCustomTimer for AOwner and returns it as object, so callers holding only the
      /// metaclass can create timers without naming the type.
      /// </summary>
      public virtual object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
      {
        return new DalraRio.TCustomTimer(AOwner);
      }

      protected internal virtual void UpdateRegistry(bool Register, [System.Runtime.InteropServices.In] string ClassID, [System.Runtime.InteropServices.In] string ProgID)
      {
        Borland.Vcl.TComponentHelper.UpdateRegistry(this, Register, ClassID, ProgID);
      }
    }

    /// <summary>
    /// Kills timer 1 first in every case, then re-creates it only when Interval is nonzero, Enabled
    /// is true and a handler is assigned; re-creating restarts the countdown from the full
    /// interval. Example: Interval 1000, Enabled true, handler null kills the timer and creates
    /// none; assigning a handler afterwards calls SetTimer(handle, 1, 1000, null). KillTimer's
    /// result is ignored, so a call when no timer is running carries on to the checks.
    /// </summary>
    internal void UpdateTimer()
    {
      Borland.Vcl.Units.Windows.KillTimer(this.FWindowHandle, 1);
      if ((this.FInterval != 0) && (this.FEnabled && (this.FOnTimer != null)))
      {
        // SetTimer returns zero when Windows cannot create the timer; that becomes
        // EOutOfResources, and the timer stays stopped because it was killed just above.
        if (Borland.Vcl.Units.Windows.SetTimer(this.FWindowHandle, 1, this.FInterval, null) == 0)
        {
          throw new Borland.Vcl.EOutOfResources("Not enough timers available");
        }
      }
    }

    /// <summary>
    /// Only a changed value restarts the timer, so setting the same interval again leaves the
    /// running countdown alone; setting 0 stops the timer.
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
    /// No equality check here: assigning the same handler again still goes through UpdateTimer and
    /// restarts the countdown, and assigning null stops the timer.
    /// </summary>
    internal void SetOnTimer(Borland.Vcl.TNotifyEvent Value)
    {
      this.FOnTimer = Value;
      this.UpdateTimer();
    }

    /// <summary>
    /// Unchanged values are ignored; setting true starts the timer only if the interval and the
    /// handler also allow it.
    /// </summary>
    internal void SetEnabled(bool Value)
    {
      if (Value != this.FEnabled)
      {
        this.FEnabled = Value;
        this.UpdateTimer();
      }
    }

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
    /// The get_ and set_ methods and the event accessors are Synchronized, so each locks on the
    /// timer instance while it runs.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    protected internal Borland.Vcl.TNotifyEvent get_OnTimer()
    {
      return this.FOnTimer;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    protected internal void set_OnTimer(Borland.Vcl.TNotifyEvent Value)
    {
      this.SetOnTimer(Value);
    }

    /// <summary>
    /// Holds one handler, not a multicast list: add replaces whatever was there, and remove clears
    /// the handler only when the given delegate is the current one.
    /// </summary>
    [System.ComponentModel.Browsable(false)]
    protected internal event Borland.Vcl.TNotifyEvent OnTimer
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      add {
        this.set_OnTimer(value);
      }
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      remove {
        // Compared as object references, so a separately created delegate to the same method does
        // not match and the handler stays set.
        if ((object)this.get_OnTimer() == (object)value)
        {
          this.set_OnTimer(null);
        }
      }
    }

    /// <summary>
    /// Calls the handler with the timer as Sender and does nothing when there is none; subclasses
    /// can override this to add work around the call.
    /// </summary>
    protected internal virtual void Timer()
    {
      if (this.FOnTimer != null)
      {
        this.FOnTimer(this);
      }
    }

    [System.ComponentModel.DefaultValue((Int16)(-1))]
    [System.ComponentModel.Browsable(true)]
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
    /// Starts Enabled with a 1000 ms interval but no handler, so no Win32 timer exists until
    /// OnTimer is set. The hidden window is allocated last, after the component helper has set up
    /// ownership.
    /// </summary>
    public TCustomTimer(System.ComponentModel.Component AOwner)
    {
      Borland.Vcl.TComponentHelper.Create(this, AOwner);
      this.FEnabled = true;
      this.FInterval = 1000;
      this.FWindowHandle = Borland.Vcl.Units.WinUtils.AllocateHWnd(new Borland.Vcl.TWndMethod(this.WndProc));
    }

    /// <summary>
    /// Disposed_ turns repeat calls into no-ops. FEnabled is cleared first so the UpdateTimer call
    /// only kills timer 1 and cannot re-create it, and the timer is stopped while the window it
    /// belongs to still exists, before DeallocateHWnd releases it.
    /// </summary>
    public virtual void Dispose()
    {
      {
        if (!this.Disposed_)
        {
          this.FEnabled = false;
          if (this.FWindowHandle != 0)
          {
            this.UpdateTimer();
            Borland.Vcl.Units.WinUtils.DeallocateHWnd(this.FWindowHandle);
            this.FWindowHandle = 0;
          }
          System.GC.SuppressFinalize(this);
          base.Dispose();
          this.Disposed_ = true;
        }
      }
    }

    /// <summary>
    /// Name handling and the other component members below pass this instance to TComponentHelper
    /// and return its result unchanged.
    /// </summary>
    [return: Borland.Vcl.TComponentName]
    protected internal System.String GetName()
    {
      return Borland.Vcl.TComponentHelper.GetName(this);
    }

    [System.Runtime.CompilerServices.SpecialName]
    [return: Borland.Vcl.TComponentName]
    public System.String get_Name()
    {
      return this.GetName();
    }

    protected internal virtual void SetName([System.Runtime.InteropServices.In] [Borland.Vcl.TComponentName] System.String NewName)
    {
      Borland.Vcl.TComponentHelper.SetName(this, NewName);
    }

    /// <summary>
    /// Explicit interface members like this one forward to the protected virtual method, so an
    /// override in a subclass is reached whether the call comes through the interface or the class.
    /// </summary>
    void Borland.Vcl.__n540d45434920155a96117943.SetName(string NewName)
    {
      this.SetName(NewName);
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void set_Name([System.Runtime.InteropServices.In] [Borland.Vcl.TComponentName] System.String NewName)
    {
      this.SetName(NewName);
    }

    public System.Boolean stored_Name()
    {
      return Borland.Vcl.TComponentHelper.stored_Name(this);
    }

    [return: Borland.Vcl.Variant]
    protected internal System.Object GetTag()
    {
      return Borland.Vcl.TComponentHelper.GetTag(this);
    }

    [System.ComponentModel.Browsable(true)]
    [Borland.Vcl.Variant]
    public System.Object Tag
    {
      [return: Borland.Vcl.Variant]
      get
      {
        return this.GetTag();
      }
      [param: Borland.Vcl.Variant]
      set
      {
        this.SetTag(value);
      }
    }

    protected internal void SetTag([Borland.Vcl.Variant] System.Object Value)
    {
      Borland.Vcl.TComponentHelper.SetTag(this, Value);
    }

    protected internal void ChangeName([System.Runtime.InteropServices.In] [Borland.Vcl.TComponentName] System.String NewName)
    {
      Borland.Vcl.TComponentHelper.ChangeName(this, NewName);
    }

    protected internal virtual void DefineProperties(Borland.Vcl.TFiler Filer)
    {
      Borland.Vcl.TComponentHelper.DefineProperties(this, Filer);
    }

    void Borland.Vcl.__n55dcf512b8b3d981086a5e3e.DefineProperties(Borland.Vcl.TFiler Filer)
    {
      this.DefineProperties(Filer);
    }

    protected internal virtual void GetChildren(Borland.Vcl.TGetChildProc Proc, System.ComponentModel.Component Root)
    {
      Borland.Vcl.TComponentHelper.GetChildren(this, Proc, Root);
    }

    void Borland.Vcl.__n540d45434920155a96117943.GetChildren(Borland.Vcl.TGetChildProc Proc, System.ComponentModel.Component Root)
    {
      this.GetChildren(Proc, Root);
    }

    protected internal virtual System.ComponentModel.Component GetChildOwner()
    {
      return Borland.Vcl.TComponentHelper.GetChildOwner(this);
    }

    System.ComponentModel.Component Borland.Vcl.__n540d45434920155a96117943.GetChildOwner()
    {
      return this.GetChildOwner();
    }

    protected internal virtual System.ComponentModel.Component GetChildParent()
    {
      return Borland.Vcl.TComponentHelper.GetChildParent(this);
    }

    System.ComponentModel.Component Borland.Vcl.__n540d45434920155a96117943.GetChildParent()
    {
      return this.GetChildParent();
    }

    protected internal virtual System.MarshalByRefObject GetOwner()
    {
      return Borland.Vcl.TComponentHelper.GetOwner(this);
    }

    System.MarshalByRefObject Borland.Vcl.__n55dcf512b8b3d981086a5e3e.GetOwner()
    {
      return this.GetOwner();
    }

    protected internal Borland.Vcl.TComponentSite GetSiteObject()
    {
      return Borland.Vcl.TComponentHelper.GetSiteObject(this);
    }

    protected internal void HandleDisposed(System.Object Sender, System.EventArgs Args)
    {
      Borland.Vcl.TComponentHelper.HandleDisposed(this, Sender, Args);
    }

    protected internal virtual void Loaded()
    {
      Borland.Vcl.TComponentHelper.Loaded(this);
    }

    void Borland.Vcl.__n540d45434920155a96117943.Loaded()
    {
      this.Loaded();
    }

    protected internal virtual void Notification(System.ComponentModel.Component AComponent, Borland.Vcl.TOperation Operation)
    {
      Borland.Vcl.TComponentHelper.Notification(this, AComponent, Operation);
    }

    void Borland.Vcl.__n540d45434920155a96117943.Notification(System.ComponentModel.Component AComponent, Borland.Vcl.TOperation Operation)
    {
      this.Notification(AComponent, Operation);
    }

    protected internal virtual void PaletteCreated()
    {
      Borland.Vcl.TComponentHelper.PaletteCreated(this);
    }

    void Borland.Vcl.__n540d45434920155a96117943.PaletteCreated()
    {
      this.PaletteCreated();
    }

    protected internal virtual void ReadState(Borland.Vcl.TReader Reader)
    {
      Borland.Vcl.TComponentHelper.ReadState(this, Reader);
    }

    void Borland.Vcl.__n540d45434920155a96117943.ReadState(Borland.Vcl.TReader Reader)
    {
      this.ReadState(Reader);
    }

    protected internal void SetAncestor(System.Boolean Value)
    {
      Borland.Vcl.TComponentHelper.SetAncestor(this, Value);
    }

    /// <summary>
    /// DefaultParameterValue records true as the default for SetChildren in metadata.
    /// </summary>
    protected internal void SetDesigning(System.Boolean Value, [System.Runtime.InteropServices.DefaultParameterValue(true)] System.Boolean SetChildren)
    {
      Borland.Vcl.TComponentHelper.SetDesigning(this, Value, SetChildren);
    }

    protected internal void SetInline(System.Boolean Value)
    {
      Borland.Vcl.TComponentHelper.SetInline(this, Value);
    }

    protected internal void SetDesignInstance(System.Boolean Value)
    {
      Borland.Vcl.TComponentHelper.SetDesignInstance(this, Value);
    }

    protected internal virtual void SetChildOrder(System.ComponentModel.Component Child, System.Int32 Order)
    {
      Borland.Vcl.TComponentHelper.SetChildOrder(this, Child, Order);
    }

    void Borland.Vcl.__n540d45434920155a96117943.SetChildOrder(System.ComponentModel.Component Child, System.Int32 Order)
    {
      this.SetChildOrder(Child, Order);
    }

    protected internal virtual void Updating()
    {
      Borland.Vcl.TComponentHelper.Updating(this);
    }

    void Borland.Vcl.__n540d45434920155a96117943.Updating()
    {
      this.Updating();
    }

    protected internal virtual void Updated()
    {
      Borland.Vcl.TComponentHelper.Updated(this);
    }

    void Borland.Vcl.__n540d45434920155a96117943.Updated()
    {
      this.Updated();
    }

    protected internal virtual void ValidateRename(System.ComponentModel.Component AComponent, [System.Runtime.InteropServices.In] System.String CurName, [System.Runtime.InteropServices.In] System.String NewName)
    {
      Borland.Vcl.TComponentHelper.ValidateRename(this, AComponent, CurName, NewName);
    }

    void Borland.Vcl.__n540d45434920155a96117943.ValidateRename(System.ComponentModel.Component AComponent, System.String CurName, System.String NewName)
    {
      this.ValidateRename(AComponent, CurName, NewName);
    }

    protected internal virtual void ValidateContainer(System.ComponentModel.Component AComponent)
    {
      Borland.Vcl.TComponentHelper.ValidateContainer(this, AComponent);
    }

    void Borland.Vcl.__n540d45434920155a96117943.ValidateContainer(System.ComponentModel.Component AComponent)
    {
      this.ValidateContainer(AComponent);
    }

    protected internal virtual void ValidateInsert(System.ComponentModel.Component AComponent)
    {
      Borland.Vcl.TComponentHelper.ValidateInsert(this, AComponent);
    }

    void Borland.Vcl.__n540d45434920155a96117943.ValidateInsert(System.ComponentModel.Component AComponent)
    {
      this.ValidateInsert(AComponent);
    }

    protected internal virtual void WriteState(Borland.Vcl.TWriter Writer)
    {
      Borland.Vcl.TComponentHelper.WriteState(this, Writer);
    }

    void Borland.Vcl.__n540d45434920155a96117943.WriteState(Borland.Vcl.TWriter Writer)
    {
      this.WriteState(Writer);
    }

    public void DestroyComponents()
    {
      Borland.Vcl.TComponentHelper.DestroyComponents(this);
    }

    public void Destroying()
    {
      Borland.Vcl.TComponentHelper.Destroying(this);
    }

    public virtual System.Boolean ExecuteAction(Borland.Vcl.TBasicAction Action)
    {
      return Borland.Vcl.TComponentHelper.ExecuteAction(this, Action);
    }

    public System.ComponentModel.Component FindComponent([System.Runtime.InteropServices.In] System.String AName)
    {
      return Borland.Vcl.TComponentHelper.FindComponent(this, AName);
    }

    public void FreeNotification(System.ComponentModel.Component AComponent)
    {
      Borland.Vcl.TComponentHelper.FreeNotification(this, AComponent);
    }

    public void RemoveFreeNotification(System.ComponentModel.Component AComponent)
    {
      Borland.Vcl.TComponentHelper.RemoveFreeNotification(this, AComponent);
    }

    public Borland.Vcl.TComponentEnumerator GetEnumerator()
    {
      return Borland.Vcl.TComponentHelper.GetEnumerator(this);
    }

    public virtual System.ComponentModel.Component GetParentComponent()
    {
      return Borland.Vcl.TComponentHelper.GetParentComponent(this);
    }

    public virtual System.String GetNamePath()
    {
      return Borland.Vcl.TComponentHelper.GetNamePath(this);
    }

    public virtual System.Boolean HasParent()
    {
      return Borland.Vcl.TComponentHelper.HasParent(this);
    }

    public void InsertComponent(System.ComponentModel.Component AComponent)
    {
      Borland.Vcl.TComponentHelper.InsertComponent(this, AComponent);
    }

    public void RemoveComponent(System.ComponentModel.Component AComponent)
    {
      Borland.Vcl.TComponentHelper.RemoveComponent(this, AComponent);
    }

    public virtual void SetParentComponent(System.ComponentModel.Component Value)
    {
      Borland.Vcl.TComponentHelper.SetParentComponent(this, Value);
    }

    public void SetSubComponent(System.Boolean IsSubComponent)
    {
      Borland.Vcl.TComponentHelper.SetSubComponent(this, IsSubComponent);
    }

    public virtual System.Boolean UpdateAction(Borland.Vcl.TBasicAction Action)
    {
      return Borland.Vcl.TComponentHelper.UpdateAction(this, Action);
    }

    public System.Boolean IsImplementorOf([System.Runtime.InteropServices.In] [Borland.Delphi.IInterface] System.Object I)
    {
      return Borland.Vcl.TComponentHelper.IsImplementorOf(this, I);
    }

    public System.Boolean ReferenceInterface([System.Runtime.InteropServices.In] [Borland.Delphi.IInterface] System.Object I, Borland.Vcl.TOperation Operation)
    {
      return Borland.Vcl.TComponentHelper.ReferenceInterface(this, I, Operation);
    }

    /// <summary>
    /// These static helpers act on the component passed in, not on this timer.
    /// </summary>
    public static void ChangeComponentName(System.ComponentModel.Component Instance, [System.Runtime.InteropServices.In] System.String NewName)
    {
      Borland.Vcl.TComponentHelper.ChangeComponentName(Instance, NewName);
    }

    public static void SetComponentParent(System.ComponentModel.Component Instance, System.ComponentModel.Component Parent)
    {
      Borland.Vcl.TComponentHelper.SetComponentParent(Instance, Parent);
    }

    /// <summary>
    /// Assign and AssignTo take the persistence path through TPersistentHelper with this instance.
    /// </summary>
    protected internal virtual void AssignTo(System.MarshalByRefObject Dest)
    {
      Borland.Vcl.TPersistentHelper.AssignTo(this, Dest);
    }

    void Borland.Vcl.__n55dcf512b8b3d981086a5e3e.AssignTo(System.MarshalByRefObject Dest)
    {
      this.AssignTo(Dest);
    }

    public virtual void Assign(System.MarshalByRefObject Source)
    {
      Borland.Vcl.TPersistentHelper.Assign(this, Source);
    }

    public virtual Borland.Vcl.IDesignerNotify GetRootDesigner()
    {
      return Borland.Vcl.TPersistentHelper.GetRootDesigner(this);
    }

    /// <summary>
    /// Free and the class-level members below go through TObjectHelper.
    /// </summary>
    public void Free()
    {
      TObjectHelper.Free(this);
    }

    [return: Borland.Delphi.TAliasType(typeof(Borland.Delphi.__na21253d601aa31a4612b438b))]
    public Borland.Delphi.__na21253d601aa31a4612b438b ClassType()
    {
      return TObjectHelper.ClassType(this);
    }

    /// <summary>
    /// Class-level methods are static and take a TCustomTimerClass metaclass as Self instead of an
    /// instance, such as TCustomTimerClass.Instance.
    /// </summary>
    [Borland.Delphi.TMethod(4u)]
    public static System.String ClassName(DalraRio.TCustomTimer.TCustomTimerClass Self)
    {
      return TObjectHelper.ClassName(Self);
    }

    [Borland.Delphi.TMethod(4u)]
    public static System.Boolean ClassNameIs(DalraRio.TCustomTimer.TCustomTimerClass Self, [System.Runtime.InteropServices.In] System.String Name)
    {
      return TObjectHelper.ClassNameIs(Self, Name);
    }

    [Borland.Delphi.TMethod(4u)]
    [return: Borland.Delphi.TAliasType(typeof(Borland.Delphi.__na21253d601aa31a4612b438b))]
    public static Borland.Delphi.__na21253d601aa31a4612b438b ClassParent(DalraRio.TCustomTimer.TCustomTimerClass Self)
    {
      return TObjectHelper.ClassParent(Self);
    }

    [Borland.Delphi.TMethod(4u)]
    public static System.Type ClassInfo(DalraRio.TCustomTimer.TCustomTimerClass Self)
    {
      return TObjectHelper.ClassInfo(Self);
    }

    [Borland.Delphi.TMethod(4u)]
    public static System.Boolean InheritsFrom(DalraRio.TCustomTimer.TCustomTimerClass Self, Borland.Delphi.__na21253d601aa31a4612b438b AClass)
    {
      return TObjectHelper.InheritsFrom(Self, AClass);
    }

    [Borland.Delphi.TMethod(4u)]
    public static System.Reflection.MemberInfo MethodAddress(DalraRio.TCustomTimer.TCustomTimerClass Self, [System.Runtime.InteropServices.In] System.String AName)
    {
      return TObjectHelper.MethodAddress(Self, AName);
    }

    [Borland.Delphi.TMethod(4u)]
    public static System.String MethodName(DalraRio.TCustomTimer.TCustomTimerClass Self, System.Reflection.MemberInfo ACode)
    {
      return TObjectHelper.MethodName(Self, ACode);
    }

    public System.Object FieldAddress([System.Runtime.InteropServices.In] System.String AName)
    {
      return TObjectHelper.FieldAddress(this, AName);
    }

    /// <summary>
    /// Message is passed by reference, so the helper can replace the object the caller holds.
    /// </summary>
    public void Dispatch(ref System.Object Message)
    {
      TObjectHelper.Dispatch(this, ref Message);
    }

    static TCustomTimer()
    {
      // This forces the DalraRio unit's static constructor to run first, which brings up the
      // runtime units this timer uses, Windows among them.
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DalraRio.Units.DalraRio).TypeHandle);
    }
  }
}
