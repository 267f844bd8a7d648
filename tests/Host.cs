using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Borland.Delphi;
using DalraRio;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace DalraRio.Tests
{
    /// <summary>
    /// Does the host's part for the tests, as the IDE and a VCL application would: registers the
    /// component, runs the message loop, and gives real X input, as a user clicking OK on each
    /// demo notice does.
    /// </summary>
    static class Host
    {
        public static __na21253d601aa31a4612b438b[] Register(out string Page)
        {
            string RegisteredPage = null;
            __na21253d601aa31a4612b438b[] Registered = null;
            Borland.Vcl.Classes.Unit.RegisterComponentsProc = (APage, Classes) => { RegisteredPage = APage; Registered = Classes; };
            DalraRio.Unit.Register();
            Page = RegisteredPage;
            return Registered;
        }

        /// <summary>
        /// Creates the registered class in Owner through its class reference, clicking OK on each
        /// modal notice; Notices gets each notice's caption and text.
        /// </summary>
        public static TDalraRio Create(Component Owner, List<string> Notices = null)
        {
            string Page;
            var Class = (TCustomTimer.TCustomTimerClass) Register(out Page)[0];
            var Dismissed = new HashSet<Form>();
            using (var Dismiss = new System.Windows.Forms.Timer { Interval = 100 })
            {
                Dismiss.Tick += (Sender, Args) =>
                {
                    foreach (Form Box in Application.OpenForms.Cast<Form>().Where(Form => Form.Modal && Dismissed.Add(Form)).ToList())
                    {
                        if (Notices != null)
                        {
                            Notices.Add(Box.Text + ": " + Box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Box));
                        }
                        Click(Box.Controls.OfType<Button>().Single());
                    }
                };
                Dismiss.Start();
                return (TDalraRio) Class.__n44d8890f883820620ec58307(Owner);
            }
        }

        public static Form ShowForm()
        {
            var Form = new Form { StartPosition = FormStartPosition.Manual, Location = new Point(50, 50), Size = new Size(200, 200) };
            Form.Show();
            Pump(200);
            return Form;
        }

        public static void Click(Control Target)
        {
            MoveTo(Target);
            Xdotool("click 1");
        }

        public static void MoveTo(Control Target)
        {
            Point Centre = Target.PointToScreen(new Point(Target.ClientSize.Width / 2, Target.ClientSize.Height / 2));
            Xdotool(string.Format("mousemove {0} {1}", Centre.X, Centre.Y));
        }

        public static void Xdotool(string Arguments)
        {
            using (Process Tool = Process.Start(new ProcessStartInfo("xdotool", Arguments) { UseShellExecute = false }))
            {
                Tool.WaitForExit();
            }
        }

        /// <summary>Runs the message loop until Done holds or Ms have passed; returns Done().</summary>
        public static bool PumpUntil(Func<bool> Done, int Ms)
        {
            Stopwatch Clock = Stopwatch.StartNew();
            while (!Done() && Clock.ElapsedMilliseconds < Ms)
            {
                Application.DoEvents();
                Thread.Sleep(5);
            }
            return Done();
        }

        public static void Pump(int Ms)
        {
            PumpUntil(() => false, Ms);
        }
    }
}
