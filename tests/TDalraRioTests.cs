/*
 * Drives the TDalraRio idle timer through Host, which creates it, pumps messages and fakes input,
 * and checks when OnIdle and OnResume fire. Every test counts events in the shared Idles and
 * Resumes fields through handlers that Create attaches, so only components built by Create are
 * counted. Helpers expect the kind and interval to be set before pumping. Some tests also check
 * that Application.OnMessage is left null, because it is global state shared between tests.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;
using Borland.Vcl.Classes;
using DalraRio;
using Xunit;

namespace DalraRio.Tests
{
    public class TDalraRioTests
    {
        /// <summary>
        /// Per-test event counters; xUnit builds a new instance for each test, so both start at
        /// zero.
        /// </summary>
        int Idles, Resumes;

        TDalraRio Create(Form Owner = null)
        {
            TDalraRio Rio = Host.Create(Owner);
            Rio.OnIdle += Sender => Idles++;
            Rio.OnResume += Sender => Resumes++;
            return Rio;
        }

        /// <summary>Creates the component in itApplication and waits for its first OnIdle.</summary>
        TDalraRio CreateIdleInApplication(uint Interval, Form Owner = null)
        {
            TDalraRio Rio = Create(Owner);
            Rio.Kind = TIdleTimerKind.itApplication;
            Rio.Interval = Interval;
            // Waiting for exactly one idle puts every caller at a known starting point: the idle
            // period has just been reached.
            Assert.True(Host.PumpUntil(() => Idles == 1, 3000));
            return Rio;
        }

        [Fact]
        public void RegisterHandsTheClassToTheIdeWhoseConstructorCreatesItInTheOwner()
        {
            string Page;
            var Classes = Host.Register(out Page);
            Assert.Equal("Pelnotix Soft", Page);
            // Register must hand over exactly one class, and that class must report the
            // component's own name.
            var Class = Assert.IsType<TDalraRio.TDalraRioClass>(Assert.Single(Classes));
            Assert.Equal("TDalraRio", TCustomTimer.ClassName(Class));
            using (Form Owner = Host.ShowForm())
            using (TDalraRio Rio = Host.Create(Owner))
            {
                Rio.set_Name("IdleTimer1");
                // Finding it by name shows that the constructor inserted the component into the
                // owner's component list.
                Assert.Same(Rio, TComponentHelper.FindComponent(Owner, "IdleTimer1"));
            }
        }

        [Fact]
        public void CreationShowsBothDemoNoticesOutsideTheIdeAndSetsTheDefaults()
        {
            var Notices = new List<string>();
            using (TDalraRio Rio = Host.Create(null, Notices))
            {
                // Created with no owner, the component shows both notices in this order.
                Assert.Equal(new[] { "Information: DalraRio - Demo version by Pelnotix Soft.", "Information: DalraRio demo version runs only with Delphi/C++Builder IDE." }, Notices);
                Assert.Equal(5000u, Rio.Interval);
                Assert.Equal(TIdleTimerKind.itSystem, Rio.Kind);
                Assert.True(Rio.Enabled);
                Assert.Equal(1.25, Rio.Version);
            }
        }

        [Fact]
        public void SystemIdleFiresOnceAndAgainAfterInput()
        {
            using (TDalraRio Rio = Create())
            {
                Rio.Interval = 300;
                Assert.True(Host.PumpUntil(() => Idles == 1, 3000));
                // Staying idle past another full interval must not fire again, because OnIdle
                // fires once per idle period.
                Host.Pump(400);
                Assert.Equal(1, Idles);
                // Two moves to different points make sure the pointer position changes even if it
                // already sat at one of them.
                Host.Xdotool("mousemove 20 20");
                Host.Xdotool("mousemove 30 30");
                Assert.True(Host.PumpUntil(() => Idles == 2, 3000));
                // In itSystem, input starts a new period without raising OnResume.
                Assert.Equal(0, Resumes);
            }
        }

        [Fact]
        public void ApplicationIdleResumesOnKeyOrButtonDownButNotOnMouseMove()
        {
            using (Form Window = Host.ShowForm())
            using (TDalraRio Rio = CreateIdleInApplication(300, Window))
            {
                Host.MoveTo(Window);
                // In itApplication, pointer movement over the window does not count as activity.
                Host.Pump(400);
                Assert.Equal(new[] { 1, 0 }, new[] { Idles, Resumes });
                Host.Xdotool("click 1");
                Assert.True(Host.PumpUntil(() => Resumes == 1, 1000));
                Assert.True(Host.PumpUntil(() => Idles == 2, 3000));
                Host.Xdotool("key a");
                Assert.True(Host.PumpUntil(() => Resumes == 2, 1000));
                // Leaving itApplication must take its handler off Application.OnMessage.
                Rio.Kind = TIdleTimerKind.itSystem;
                Assert.Null(Borland.Vcl.Forms.Unit.Application.OnMessage);
            }
        }

        [Fact]
        public void ResetApplicationIdleTimeRestartsTheIdleClock()
        {
            using (TDalraRio Rio = CreateIdleInApplication(300))
            {
                Stopwatch SinceReset = Stopwatch.StartNew();
                Rio.ResetApplicationIdleTime();
                Assert.True(Host.PumpUntil(() => Idles == 2, 3000));
                // With a 300 ms interval, the next idle cannot come before about 300 ms after the
                // reset; 290 allows for timer slack.
                Assert.InRange(SinceReset.ElapsedMilliseconds, 290, 1000);
            }
        }

        [Fact]
        public void EnabledStopsAndResumesTheTickWhileIntervalMovesOnlyTheThreshold()
        {
            using (TDalraRio Rio = Create())
            {
                Rio.Enabled = false;
                Rio.Interval = 1500;
                // 1800 ms pass with no tick, even though the idle time exceeds the 1500 ms
                // threshold.
                Host.Pump(1800);
                Assert.Equal(0, Idles);
                Stopwatch SinceEnabled = Stopwatch.StartNew();
                Rio.Enabled = true;
                Assert.True(Host.PumpUntil(() => Idles == 1, 3000));
                // Idle time kept growing while the timer was disabled, so the first tick after
                // re-enabling already sees more than 1500 ms and fires within 500 ms.
                Assert.InRange(SinceEnabled.ElapsedMilliseconds, 0, 500);
            }
        }

        [Fact]
        public void DisposeUnhooksTheApplicationAndStopsTheTimerOnce()
        {
            TDalraRio Rio = Create();
            Rio.Kind = TIdleTimerKind.itApplication;
            Rio.Interval = 100;
            Rio.Dispose();
            Assert.Null(Borland.Vcl.Forms.Unit.Application.OnMessage);
            Host.Pump(400);
            Assert.Equal(0, Idles);
            // A handler installed by other code must survive the second Dispose and the disposal
            // of an itSystem component.
            Borland.Vcl.Forms.Unit.Application.OnMessage = delegate { };
            Rio.Dispose();
            Create().Dispose(); // in itSystem it has no handler of its own to remove
            Assert.NotNull(Borland.Vcl.Forms.Unit.Application.OnMessage);
            // Resets the global handler so later tests start with none.
            Borland.Vcl.Forms.Unit.Application.OnMessage = null;
        }

        [Fact]
        public void ZeroIntervalNeverRaisesOnResume()
        {
            using (Form Window = Host.ShowForm())
            using (TDalraRio Rio = Create(Window))
            {
                Rio.Kind = TIdleTimerKind.itApplication;
                // An interval of zero turns off both events: no idle after 300 ms and no resume
                // after a click.
                Rio.Interval = 0;
                Host.Pump(300);
                Host.Click(Window);
                Host.Pump(300);
                Assert.Equal(new[] { 0, 0 }, new[] { Idles, Resumes });
            }
        }

        [Fact]
        public void AssigningTheSameKindAgainLeavesTheIdleClockAlone()
        {
            using (TDalraRio Rio = CreateIdleInApplication(200))
            {
                // Reassigning the current kind must not restart the clock; otherwise a second
                // OnIdle would arrive 200 ms later, inside the 500 ms pumped.
                Rio.Kind = TIdleTimerKind.itApplication;
                Host.Pump(500);
                Assert.Equal(1, Idles);
            }
        }
    }
}
