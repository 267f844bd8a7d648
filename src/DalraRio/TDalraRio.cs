/*
 * Tracks idle time, either system-wide or for the application's own input, and reports when an
 * idle period ends. The base timer polls every 10 ms through DoTimer. The component's own Interval
 * is the idle threshold in milliseconds, kept apart from the base timer's tick. In application
 * mode a handler on Application.OnMessage restarts the idle clock on key and mouse-button
 * messages, raising OnResume first if the threshold had been reached. Each event holds a single
 * handler, so adding one replaces the previous one.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Vcl;
using Borland.Vcl.Units;

namespace DalraRio //SolveLio
{
  public partial class TDalraRio: TCustomTimer
  {
    private const int csDesigningFlag = 16;

    internal void SetOnIdle([In] TNotifyEvent Value)
    {
      FOnIdle = Value;
    }

    /// <summary>
    /// Acts only on a real change. Entering itApplication restarts the idle clock and takes over
    /// Application.OnMessage, replacing any handler already there; leaving it clears that hook.
    /// </summary>
    internal void SetKind(TIdleTimerKind Value)
    {
      if ( FKind != Value ) {
         FKind = Value;
         if ( FKind == TIdleTimerKind.itApplication ) {
            ResetApplicationIdleTime();
            Forms.Application.OnMessage = SetApplicationIdleStartDateTime;

         } else {
            Forms.Application.OnMessage = null;
         };
      }
    }

  internal bool RunningInTheIDE()
    {
      // FindWindow returns zero when no top-level window with this class name exists.
      bool Result = Windows. FindWindow("TAppBuilder", null) != 0;

      return (Result);
    }


    /// <summary>
    /// Runs for every message the application takes from its queue; messages not listed pass
    /// through without touching Handled.
    /// </summary>
    protected internal void SetApplicationIdleStartDateTime(ref tagMSG Msg, ref bool Handled)
    {
      {
        if ( Msg.message == Windows.WM_KEYDOWN
          || Msg.message == Windows.WM_LBUTTONDOWN
          || Msg.message == Windows.WM_LBUTTONDBLCLK
          || Msg.message == Windows.WM_RBUTTONDOWN
          || Msg.message == Windows.WM_RBUTTONDBLCLK
          || Msg.message == Windows.WM_MBUTTONDOWN
          || Msg.message == Windows.WM_MBUTTONDBLCLK )
        {
            // Resume fires only if the idle period now ending had reached the threshold: with
            // Interval 5000 and 7000 ms idle it fires, with 3000 ms it does not. A zero Interval
            // never resumes.
            if ( FKind == TIdleTimerKind.itApplication
              && FInterval > 0
              && FInterval <= GetApplicationIdleTime() )
            {
                if (FOnResume != null) {
                   FOnResume(this);
                }
            };
            // The clock then restarts and the fired flag clears, so the next idle period is
            // measured from this input.
            FApplicationIdleStartDateTime = SysUtils.Now();
            FApplicationIdleWasFired = false;
        };
      }
    }


    [Browsable(false)]
    public double Version
    {
      get {
        return ( FVersion );
      }
    }


    public TDalraRio(Component AOwner) : base(AOwner)
    {
      set_OnTimer(DoTimer);
      // This 10 ms value sets the base timer's polling rate; the Interval property declared below
      // hides the base one.
      base.Interval = 10;
      this.FRegistered = false;
      this.FVersion = 1.25;
      this. FSystemIdleWasFired = false;

      this.FOnIdle = null;
      this.FOnResume = null;

      this.FKind = TIdleTimerKind.itSystem;
      this.FInterval = 5000; //REM Default value is 5 sec.;;
      // FKind was set to itSystem just above, so this branch does not run here; a later change of
      // Kind goes through SetKind.
      if (this.FKind == TIdleTimerKind.itApplication) {
         ResetApplicationIdleTime();
         Forms.Application.OnMessage = SetApplicationIdleStartDateTime;
      };

      // The notice appears only at run time, not while a designer is hosting the component (the
      // csDesigning bit is clear).
      if ( ! this.FRegistered  && ((int) TComponentHelper.get_ComponentState(this) & csDesigningFlag) == 0 ) {
         SysUtils.Beep();
         Dialogs. MessageDlg("DalraRio - Demo version by Pelnotix Soft.",  TMsgDlgType.mtInformation, (TMsgDlgButtons) (1 << (int) TMsgDlgBtn.mbOK), 0);
         if ( ! RunningInTheIDE() ) {
            Dialogs. MessageDlg("DalraRio demo version runs only with Delphi/C++Builder IDE.",  TMsgDlgType.mtInformation, (TMsgDlgButtons) (1 << (int) TMsgDlgBtn.mbOK), 0);
         }
      }

    }


    public override void Dispose()
    {
      if ( ! this.Disposed_ ) {
         // Detaching the message hook first keeps the application from calling into a disposed
         // component; in itSystem it hooked nothing, so the application's own handler stays.
         if ( FKind == TIdleTimerKind.itApplication ) {
            Forms.Application.OnMessage = null;
         }

         this.Enabled = false;
         base.Dispose();
         this.Disposed_ = true;
      }
    }


    /// <summary>
    /// Starts the application idle count from now and re-arms the fired flag.
    /// </summary>
    public void ResetApplicationIdleTime()
    {
      FApplicationIdleStartDateTime = SysUtils.Now();
      FApplicationIdleWasFired = false;
    }


    [Browsable(true)]
    [DefaultValue(5000)]
    public uint Interval
    {
      get {
        return FInterval;
      }
      set {
        // The new threshold applies at the next comparison; the idle clock is not reset.
        FInterval = value;
      }
    }


    [Browsable(true)]
    public TIdleTimerKind Kind
    {
      get {
        return FKind;
      }
      set {
        SetKind(value);
      }
    }


    [MethodImpl(MethodImplOptions.Synchronized)]
    public TNotifyEvent get_OnIdle()
    {
      return FOnIdle;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnIdle([In] TNotifyEvent Value)
    {
      SetOnIdle(Value);
    }

    /// <summary>
    /// Add replaces the stored handler rather than combining with it; remove clears it only when
    /// that same delegate is currently set.
    /// </summary>
    public event TNotifyEvent OnIdle
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add {
        set_OnIdle(value);
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove {
        if ( get_OnIdle() == value ) {
           set_OnIdle(null);
        }
      }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public TNotifyEvent get_OnResume()
    {
      return FOnResume;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnResume(TNotifyEvent Value)
    {
      FOnResume = Value;
    }

    public event TNotifyEvent OnResume
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add {
        set_OnResume(value);
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove {
        if ( get_OnResume() == value ) {
           set_OnResume(null);
        }
      }
    }

  }
}
