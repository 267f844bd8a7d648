// Stand-in for Borland's VCL.NET runtime (Borland.Vcl.dll), units Windows, WinUtils and Messages:
// the Win32 calls that the component makes, done with Windows Forms windows and timers, and with
// Xlib for what the X server knows (the user's idle time, the top-level windows, the bell).
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Borland.Vcl.Classes;
using Borland.Vcl.Messages;

namespace Borland.Vcl.Messages
{
    public class Unit
    {
    }

    public class TMessage
    {
        public uint Msg;
        public int WParam;
        public int LParam;
        public int Result;

        public TMessage(uint Msg, int WParam, int LParam)
        {
            this.Msg = Msg;
            this.WParam = WParam;
            this.LParam = LParam;
        }
    }
}

namespace Borland.Vcl.WinUtils
{
    public class Unit
    {
        /// <summary>
        /// A hidden window whose messages all go to Method; the handle is the window's as uint.
        /// </summary>
        public static uint AllocateHWnd(TWndMethod Method)
        {
            return new Borland.Vcl.Windows.HiddenWindow(Method).Id;
        }

        public static void DeallocateHWnd(uint Wnd)
        {
            Borland.Vcl.Windows.HiddenWindow Window = Borland.Vcl.Windows.HiddenWindow.Find(Wnd);
            if (Window != null)
            {
                Window.Destroy();
            }
        }
    }
}

namespace Borland.Vcl.Windows
{
    public delegate void TFNTimerProc(uint hwnd, uint uMsg, uint idEvent, uint dwTime);

    public struct tagMSG
    {
        public uint hwnd;
        public uint message;
        public int wParam;
        public int lParam;
    }

    public struct tagLASTINPUTINFO
    {
        public uint cbSize;
        public uint dwTime;
    }

    /// <summary>
    /// A hidden Windows Forms window that hands its messages to a TWndMethod. It is a Control:
    /// Mono destroys a plain NativeWindow's handle only by casting it to a control's window.
    /// </summary>
    internal class HiddenWindow : Control
    {
        static readonly Dictionary<uint, HiddenWindow> Live = new Dictionary<uint, HiddenWindow>();
        internal readonly Dictionary<uint, Timer> Timers = new Dictionary<uint, Timer>();
        TWndMethod Method;
        internal readonly uint Id;

        internal HiddenWindow(TWndMethod Method)
        {
            CreateHandle();
            Id = (uint) Handle.ToInt64();
            Live[Id] = this;
            this.Method = Method;
        }

        internal static HiddenWindow Find(uint Wnd)
        {
            HiddenWindow Window;
            return Live.TryGetValue(Wnd, out Window) ? Window : null;
        }

        /// <summary>Hands the message to the window's method, or with Default to its default procedure.</summary>
        internal int Send(uint Msg, int WParam, int LParam, bool Default = false)
        {
            Message M = Message.Create(Handle, (int) Msg, (IntPtr) WParam, (IntPtr) LParam);
            if (Default)
            {
                DefWndProc(ref M);
            }
            else
            {
                WndProc(ref M);
            }
            return M.Result.ToInt32();
        }

        protected override void WndProc(ref Message M)
        {
            // The messages of the window's creation come before there is a method to take them.
            if (Method == null)
            {
                base.WndProc(ref M);
                return;
            }
            TMessage Msg = new TMessage((uint) M.Msg, M.WParam.ToInt32(), M.LParam.ToInt32());
            Method(Msg);
            M.Result = (IntPtr) Msg.Result;
        }

        internal void Destroy()
        {
            foreach (Timer Timer in Timers.Values)
            {
                Timer.Dispose();
            }
            Timers.Clear();
            Live.Remove(Id);
            Dispose();
        }
    }

    public class Unit
    {
        /// <summary>
        /// Starts, or restarts, timer nIDEvent of the window: every uElapse ms the window gets
        /// WM_TIMER with the id as wParam. Returns 0 when hWnd is no live window.
        /// </summary>
        public static uint SetTimer(uint hWnd, uint nIDEvent, uint uElapse, TFNTimerProc lpTimerFunc)
        {
            HiddenWindow Window = HiddenWindow.Find(hWnd);
            if (Window == null)
            {
                return 0;
            }
            KillTimer(hWnd, nIDEvent);
            Timer Timer = new Timer { Interval = (int) Math.Max(1, uElapse) };
            Timer.Tick += (Sender, Args) => Window.Send(0x113, (int) nIDEvent, 0);
            Window.Timers[nIDEvent] = Timer;
            Timer.Start();
            return nIDEvent;
        }

        public static bool KillTimer(uint hWnd, uint uIDEvent)
        {
            HiddenWindow Window = HiddenWindow.Find(hWnd);
            Timer Timer;
            if (Window == null || !Window.Timers.TryGetValue(uIDEvent, out Timer))
            {
                return false;
            }
            Window.Timers.Remove(uIDEvent);
            Timer.Dispose();
            return true;
        }

        public static int DefWindowProc(uint hWnd, uint Msg, int wParam, int lParam)
        {
            HiddenWindow Window = HiddenWindow.Find(hWnd);
            return Window == null ? 0 : Window.Send(Msg, wParam, lParam, true);
        }

        public static uint GetTickCount()
        {
            return (uint) Environment.TickCount;
        }

        /// <summary>The tick count of the user's last input to the display.</summary>
        public static bool GetLastInputInfo(ref tagLASTINPUTINFO plii)
        {
            IntPtr Display = Xlib.Display();
            if (Display == IntPtr.Zero)
            {
                return false;
            }
            Xlib.XScreenSaverInfo Info = new Xlib.XScreenSaverInfo();
            if (Xlib.XScreenSaverQueryInfo(Display, Xlib.XDefaultRootWindow(Display), ref Info) == 0)
            {
                return false;
            }
            plii.dwTime = GetTickCount() - (uint) Info.idle;
            return true;
        }

        /// <summary>
        /// A top-level window of the display whose WM_CLASS class is lpClassName, or 0. Window
        /// names are not compared: the only caller passes none.
        /// </summary>
        public static uint FindWindow(string lpClassName, string lpWindowName)
        {
            IntPtr Display = Xlib.Display();
            IntPtr Root, Parent, Children;
            uint Count;
            if (Display == IntPtr.Zero || Xlib.XQueryTree(Display, Xlib.XDefaultRootWindow(Display), out Root, out Parent, out Children, out Count) == 0)
            {
                return 0;
            }
            uint Found = 0;
            for (int I = 0; I < Count && Found == 0; I++)
            {
                IntPtr Child = Marshal.ReadIntPtr(Children, I * IntPtr.Size);
                Xlib.XClassHint Hint = new Xlib.XClassHint();
                if (Xlib.XGetClassHint(Display, Child, ref Hint) != 0)
                {
                    if (Marshal.PtrToStringAnsi(Hint.res_class) == lpClassName)
                    {
                        Found = (uint) Child.ToInt64();
                    }
                    Xlib.XFree(Hint.res_name);
                    Xlib.XFree(Hint.res_class);
                }
            }
            if (Children != IntPtr.Zero)
            {
                Xlib.XFree(Children);
            }
            return Found;
        }
    }

    /// <summary>The few Xlib and XScreenSaver calls behind the stand-in, on one display connection.</summary>
    internal static class Xlib
    {
        static IntPtr Connection;

        internal static IntPtr Display()
        {
            if (Connection == IntPtr.Zero)
            {
                Connection = XOpenDisplay(null);
            }
            return Connection;
        }

        [StructLayout(LayoutKind.Sequential)]
        internal struct XScreenSaverInfo
        {
            public IntPtr window;
            public int state;
            public int kind;
            public UIntPtr til_or_since;
            public UIntPtr idle;
            public UIntPtr eventMask;
        }

        [StructLayout(LayoutKind.Sequential)]
        internal struct XClassHint
        {
            public IntPtr res_name;
            public IntPtr res_class;
        }

        [DllImport("libX11.so.6")]
        static extern IntPtr XOpenDisplay(string display_name);

        [DllImport("libX11.so.6")]
        internal static extern IntPtr XDefaultRootWindow(IntPtr display);

        [DllImport("libX11.so.6")]
        internal static extern int XQueryTree(IntPtr display, IntPtr w, out IntPtr root_return, out IntPtr parent_return, out IntPtr children_return, out uint nchildren_return);

        [DllImport("libX11.so.6")]
        internal static extern int XGetClassHint(IntPtr display, IntPtr w, ref XClassHint class_hints_return);

        [DllImport("libX11.so.6")]
        internal static extern int XFree(IntPtr data);

        [DllImport("libX11.so.6")]
        internal static extern int XBell(IntPtr display, int percent);

        [DllImport("libX11.so.6")]
        internal static extern int XFlush(IntPtr display);

        [DllImport("libXss.so.1")]
        internal static extern int XScreenSaverQueryInfo(IntPtr dpy, IntPtr drawable, ref XScreenSaverInfo saver_info);
    }
}
