// Stand-in for Borland's VCL.NET runtime (Borland.Vcl.dll), units Forms, Dialogs, SysUtils and
// Variants: the application's message hook, the message dialog, the clock and the bell, on
// Windows Forms and Xlib.
using System;
using System.Windows.Forms;
using Borland.Vcl.Windows;

namespace Borland.Vcl.Forms
{
    public delegate void TMessageEvent(ref tagMSG Msg, ref bool Handled);

    public class Unit
    {
        public static readonly TApplication Application = new TApplication();
    }

    /// <summary>
    /// While OnMessage is set, it sees every message of the Windows Forms message loop first;
    /// Handled = true keeps the message from being dispatched.
    /// </summary>
    public class TApplication : IMessageFilter
    {
        TMessageEvent FOnMessage;
        bool FFiltering;

        public TMessageEvent OnMessage
        {
            get
            {
                return FOnMessage;
            }
            set
            {
                FOnMessage = value;
                if (value != null && !FFiltering)
                {
                    System.Windows.Forms.Application.AddMessageFilter(this);
                    FFiltering = true;
                }
            }
        }

        bool IMessageFilter.PreFilterMessage(ref Message M)
        {
            TMessageEvent Handler = FOnMessage;
            if (Handler == null)
            {
                return false;
            }
            tagMSG Msg = new tagMSG { hwnd = (uint) M.HWnd.ToInt64(), message = (uint) M.Msg, wParam = M.WParam.ToInt32(), lParam = M.LParam.ToInt32() };
            bool Handled = false;
            Handler(ref Msg, ref Handled);
            return Handled;
        }
    }
}

namespace Borland.Vcl.Dialogs
{
    public enum TMsgDlgType
    {
        mtWarning,
        mtError,
        mtInformation,
        mtConfirmation,
        mtCustom,
    }

    [Flags]
    public enum TMsgDlgButtons
    {
        mbOK = 1 << 2,
    }

    public class Unit
    {
        static readonly string[] Captions = { "Warning", "Error", "Information", "Confirm", "" };
        static readonly MessageBoxIcon[] Icons = { MessageBoxIcon.Warning, MessageBoxIcon.Error, MessageBoxIcon.Information, MessageBoxIcon.Question, MessageBoxIcon.None };

        /// <summary>A modal message box; returns its modal result (mrOk = 1).</summary>
        public static int MessageDlg(string Msg, TMsgDlgType DlgType, TMsgDlgButtons Buttons, int HelpCtx)
        {
            return (int) MessageBox.Show(Msg, Captions[(int) DlgType], MessageBoxButtons.OK, Icons[(int) DlgType]);
        }
    }
}

namespace Borland.Vcl.SysUtils
{
    public class Unit
    {
        /// <summary>The local time as a TDateTime: days since 1899-12-30 and the part of a day.</summary>
        public static double Now()
        {
            return DateTime.Now.ToOADate();
        }

        /// <summary>Rings the display's bell.</summary>
        public static void Beep()
        {
            IntPtr Display = Xlib.Display();
            if (Display != IntPtr.Zero)
            {
                Xlib.XBell(Display, 0);
                Xlib.XFlush(Display);
            }
        }
    }
}

namespace Borland.Vcl.Variants
{
    public class Unit
    {
    }
}
