/*
 * Declares the kernel32 and user32 entry points the timer code calls through platform invoke, with
 * window handles passed as uint marked by the HWND attribute. Before any of them is used, the
 * static constructor sets up the System and Types units. Each declaration sets SetLastError, so
 * after a failing call its Win32 error code can be read back with Marshal.GetLastWin32Error.
 */
using System;
using System.Windows.Forms;
using Borland.Delphi;
using Borland.Vcl;
namespace Borland.Vcl.Units
{
  /// <summary>
  /// Windows
  /// </summary>
  internal sealed class Windows
  {
    /// <summary>
    /// Milliseconds since system start as a 32-bit count, so it wraps to zero after about 49.7
    /// days; subtracting two readings as uint still gives the right elapsed time across one wrap.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("kernel32.dll", CharSet=System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="GetTickCount", SetLastError=true)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern uint GetTickCount();

    [System.Runtime.InteropServices.DllImport("user32.dll", CharSet=System.Runtime.InteropServices.CharSet.Auto, EntryPoint="DefWindowProc", SetLastError=true)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern int DefWindowProc([Borland.Vcl.HWND] uint hWnd, uint Msg, int wParam, int lParam);

    [System.Runtime.InteropServices.DllImport("user32.dll", CharSet=System.Runtime.InteropServices.CharSet.Auto, EntryPoint="FindWindow", SetLastError=true)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [return: Borland.Vcl.HWND]
    internal static extern uint FindWindow(System.String lpClassName, System.String lpWindowName);

    [System.Runtime.InteropServices.DllImport("user32.dll", CharSet=System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="GetLastInputInfo", SetLastError=true)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern Borland.Delphi.LongBool GetLastInputInfo(out Borland.Vcl.tagLASTINPUTINFO plii);

    [System.Runtime.InteropServices.DllImport("user32.dll", CharSet=System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="KillTimer", SetLastError=true)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern Borland.Delphi.LongBool KillTimer([Borland.Vcl.HWND] uint hWnd, uint uIDEvent);

    /// <summary>
    /// Returns the timer identifier, or zero when the timer could not be created; with a null
    /// callback, Windows posts WM_TIMER messages to hWnd instead of calling a procedure.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("user32.dll", CharSet=System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="SetTimer", SetLastError=true)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern uint SetTimer([Borland.Vcl.HWND] uint hWnd, uint nIDEvent, uint uElapse, Borland.Vcl.TFNTimerProc lpTimerFunc);

    internal static void Initialize()
    {
    }

    static Windows()
    {
      // The dependency units' class constructors run in this order, and only then the empty
      // Initialize.
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Types).TypeHandle);
      Borland.Vcl.Units.Windows.Initialize();
    }
  }
}
