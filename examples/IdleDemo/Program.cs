// The host's part for TDalraRio, as the IDE and a VCL application do it: registers the component,
// drops it on a main window through its class reference, and runs the message loop.
// Usage: IdleDemo.exe [system|application [Interval ms]]
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using Borland.Delphi;
using Borland.Delphi.System;
using DalraRio;

static class Program
{
    [STAThread]
    static int Main(string[] Args)
    {
        Stopwatch Clock = Stopwatch.StartNew();
        // Only the first argument is checked here; a non-numeric Interval makes uint.Parse throw
        // further down.
        if (Args.Length > 0 && Args[0] != "system" && Args[0] != "application")
        {
            Console.Error.WriteLine("Usage: IdleDemo.exe [system|application [Interval ms]]");
            // Exit code 2 marks a usage error, against 0 once the window has closed.
            return 2;
        }
        var Palette = new List<__na21253d601aa31a4612b438b>();
        // The hook must be set before Register runs, since Register hands its classes to it;
        // Palette keeps them in order.
        Borland.Vcl.Classes.Unit.RegisterComponentsProc = (Page, Classes) =>
        {
            Console.WriteLine("Registered on page {0}: {1}", Page, string.Join(", ", Classes.Select(TObjectHelper.ClassName)));
            Palette.AddRange(Classes);
        };
        DalraRio.Unit.Register();

        using (var MainForm = new Form { Text = "IdleDemo" })
        {
            MainForm.Show();
            // Palette[0] is the first class registered, and the form is passed as its owner; if
            // nothing was registered, the index throws.
            var Rio = (TDalraRio) ((TCustomTimer.TCustomTimerClass) Palette[0]).__n44d8890f883820620ec58307(MainForm);
            if (Args.Length > 0)
            {
                // Any other first argument here is "system", because the check above rejected
                // everything else.
                Rio.Kind = Args[0] == "application" ? TIdleTimerKind.itApplication : TIdleTimerKind.itSystem;
            }
            if (Args.Length > 1)
            {
                Rio.Interval = uint.Parse(Args[1]);
            }
            Console.WriteLine("{0} ms: Kind {1}, Interval {2} ms; close the window to stop", Clock.ElapsedMilliseconds, Rio.Kind, Rio.Interval);
            Rio.OnIdle += Sender => Console.WriteLine("{0} ms: OnIdle", Clock.ElapsedMilliseconds);
            Rio.OnResume += Sender => Console.WriteLine("{0} ms: OnResume", Clock.ElapsedMilliseconds);
            // This blocks until the user closes the window.
            Application.Run(MainForm);
            // The component is freed before the using block disposes its owner form.
            Rio.Free();
        }
        return 0;
    }
}
