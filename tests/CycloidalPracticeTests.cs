using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CycloidalPractice;
using Xunit;
using ZedGraph;

namespace Tests
{
    // Form1 as the start opens it with no word, its controls used by name as a user would.
    public class CycloidalPracticeTests
    {
        // A cycloidal rise of 40 over 120° peaks at 40 at 120° and its peak velocity
        // 2·h·ω/β = 2·40·2π/(2π/3) = 240 is shown; the cam profile is drawn.
        [Fact]
        public void DisplayGraphsPlotsTheLawAndItsPeaks()
        {
            using (var form = Open())
            {
                Get<RadioButton>(form, "radioButton4").Checked = true;
                Click(Get<Button>(form, "cmd_DisplayGraphs"));

                var rise = Points(form, "zedGraphControl1").Where(p => p.X <= 120).ToList();
                Assert.Equal(40, rise.Max(p => p.Y), 9);
                Assert.Equal(120, rise.OrderBy(p => p.Y).Last().X, 9);
                string text = Get<RichTextBox>(form, "richTextBox2").Text;
                string velocity = text.Split('\n').First(l => l.StartsWith("Maximum Velocity = "));
                Assert.Equal(240, Convert.ToDouble(velocity.Substring(19)), 9);
                Assert.NotEmpty(Points(form, "zedGraphControl4"));
            }
        }

        // Rise 0→40 over 120°, dwell to 180°, return to 0 by 300°, dwell to 360°.
        [Fact]
        public void DisplacementDiagramRisesDwellsAndReturns()
        {
            using (var form = Open())
            {
                Click(Get<Button>(form, "cmd_ShowDisplacementGraph"));

                var points = Points(form, "zedGraphControl7");
                Assert.Equal(40, points.Where(p => p.X >= 120 && p.X <= 180).Min(p => p.Y), 9);
                Assert.All(points.Where(p => p.X >= 300), p => Assert.Equal(0, p.Y, 9));
                Assert.Equal(360, points.Max(p => p.X), 9);
            }
        }

        // Animate Cam starts timer5, each tick turns the cam one degree; the second press
        // pauses it.
        [Fact]
        public void AnimateCamTurnsTheCamOnEachTick()
        {
            using (var form = Open())
            {
                var button = Get<Button>(form, "cmd_AnimateCam");
                var timer = Get<Timer>(form, "timer5");
                Click(button);
                Assert.True(timer.Enabled);
                Assert.Equal("Pause", button.Text);
                for (int n = 0; n < 3; n++)
                    Tick(timer);
                Assert.Equal(357, Get<double>(form, "CamRotationAngle"));
                Assert.NotEmpty(Points(form, "zedGraphControl4"));

                Click(button);
                Assert.False(timer.Enabled);
                Assert.Equal("Play", button.Text);
            }
        }

        // Draw Cam Profile draws step 1, then Next Cam Step until the construction ends;
        // each follower kind adds its own steps.
        [Theory]
        [InlineData("radioButton9", "0", 6)]
        [InlineData("radioButton9", "10", 7)]
        [InlineData("radioButton10", "0", 8)]
        [InlineData("radioButton10", "10", 9)]
        public void CamProfileConstructionEndsAfterItsSteps(string follower, string offset, int presses)
        {
            using (var form = Open())
            {
                Get<RadioButton>(form, follower).Checked = true;
                Get<TextBox>(form, "txtOffset").Text = offset;
                Assert.Equal(presses, ConstructCam(form));
                Assert.True(Get<Button>(form, "cmd_DrawCamProfile").Enabled);
            }
        }

        // Rise and return of 100° in 12 steps: each law's offset-roller profile keeps its last
        // point despite rounding, so the step-by-step construction runs to its end.
        [Theory]
        [InlineData("radioButton1", "radioButton5")]
        [InlineData("radioButton2", "radioButton6")]
        [InlineData("radioButton3", "radioButton7")]
        [InlineData("radioButton4", "radioButton8")]
        public void OffsetRollerCamProfileKeepsItsLastPoint(string rise, string fall)
        {
            using (var form = Open())
            {
                Get<RadioButton>(form, rise).Checked = true;
                Get<RadioButton>(form, fall).Checked = true;
                Get<RadioButton>(form, "radioButton10").Checked = true;
                Get<TextBox>(form, "txtAscentAngle").Text = "100";
                Get<TextBox>(form, "txtDescentAngle").Text = "100";
                Get<TextBox>(form, "txtOffset").Text = "10";
                Assert.Equal(9, ConstructCam(form));
            }
        }

        // A non-numeric box throws before the step counter moves, so after mending the text the
        // next press starts the step that was due.
        [Fact]
        public void NonNumericInputLeavesTheCamStepWhereItWas()
        {
            using (var form = Open())
            {
                var next = Get<Button>(form, "cmd_NextStepCam");
                Click(Get<Button>(form, "cmd_DrawCamProfile"));
                RunCamStep(form);
                Get<TextBox>(form, "txtOffset").Text = "ten";
                Assert.Throws<FormatException>(() => Click(next));
                Assert.Equal(1, Get<int>(form, "stepnumber3"));

                Get<TextBox>(form, "txtOffset").Text = "0";
                Click(next);
                Assert.Equal(2, Get<int>(form, "stepnumber3"));
                RunCamStep(form);
                Assert.True(next.Enabled);
            }
        }

        // A box cleared while a cam step animates holds the step until it is a number again.
        [Fact]
        public void ClearedBoxHoldsTheAnimatedCamStep()
        {
            using (var form = Open())
            {
                Click(Get<Button>(form, "cmd_DrawCamProfile"));
                var timer = Get<Timer>(form, "timer3");
                Tick(timer);
                Get<TextBox>(form, "txtHeight").Text = "";
                Tick(timer);
                Assert.Equal(80, Get<double>(form, "_currentAngl"));

                Get<TextBox>(form, "txtHeight").Text = "40";
                RunCamStep(form);
                Assert.True(Get<Button>(form, "cmd_NextStepCam").Enabled);
            }
        }

        // The offset roller's return profile follows the chosen return law (here SHM), point for
        // point as the law's own profile class gives it.
        [Fact]
        public void OffsetRollerReturnFollowsTheReturnLaw()
        {
            using (var form = Open())
            {
                Get<RadioButton>(form, "radioButton10").Checked = true;
                Get<RadioButton>(form, "radioButton6").Checked = true;
                Get<TextBox>(form, "txtOffset").Text = "10";
                ConstructCam(form);

                var shm = (MotionProfile)Activator.CreateInstance(typeof(MotionProfile).Assembly.GetType("CycloidalPractice.SHMProfile"),
                    new object[] { 0.0, 120.0, 0.0, 40.0, 12, 60.0, 60.0, 120.0, 50.0, 10.0, 10.0 });
                shm.PopulateCamProfileRollerOffset2();
                var red = Points(form, "zedGraphControl6", System.Drawing.Color.Red);
                for (int i = 0; i <= 12; i++)
                    Assert.Contains(red, p => Math.Abs(p.X - shm.Trajectory2[i].X) < 1e-9 && Math.Abs(p.Y - shm.Trajectory2[i].Y) < 1e-9);
            }
        }

        // A rise that runs straight into the return (dwell 0) still draws every graph and the
        // cam, for each follower.
        [Theory]
        [InlineData("radioButton9", "0")]
        [InlineData("radioButton9", "10")]
        [InlineData("radioButton10", "0")]
        [InlineData("radioButton10", "10")]
        public void ZeroDwellDrawsTheCam(string follower, string offset)
        {
            using (var form = Open())
            {
                Get<RadioButton>(form, follower).Checked = true;
                Get<TextBox>(form, "txtDwellAngle").Text = "0";
                Get<TextBox>(form, "txtOffset").Text = offset;
                Click(Get<Button>(form, "cmd_DisplayGraphs"));
                Assert.NotEmpty(Points(form, "zedGraphControl4"));
            }
        }

        // Uniform acceleration: the rise accelerates at 4·h·ω²/β² = 1440 over its first half and
        // decelerates at -1440 over its second, as the results text says.
        [Fact]
        public void ConstantAccelerationRiseDeceleratesInItsSecondHalf()
        {
            using (var form = Open())
            {
                Get<RadioButton>(form, "radioButton3").Checked = true;
                Click(Get<Button>(form, "cmd_DisplayGraphs"));

                var rise = Points(form, "zedGraphControl3", System.Drawing.Color.Red).Where(p => p.X <= 120).ToList();
                Assert.Contains(rise, p => p.X < 60 && Math.Abs(p.Y - 1440) < 1e-6);
                Assert.Contains(rise, p => p.X > 60 && Math.Abs(p.Y + 1440) < 1e-6);
            }
        }

        // The window as the start opens it, left unshown: the clicks and ticks below run the
        // wired handlers directly, and a hidden window skips repainting its graphs on every tick.
        static Form Open()
        {
            return Program.CreateForm("");
        }

        // Draw Cam Profile, then Next Cam Step while the code enables it; returns the presses.
        static int ConstructCam(Form form)
        {
            var next = Get<Button>(form, "cmd_NextStepCam");
            Click(Get<Button>(form, "cmd_DrawCamProfile"));
            RunCamStep(form);
            int presses = 0;
            while (next.Enabled)
            {
                Assert.True(++presses < 20, "the construction did not end");
                Click(next);
                RunCamStep(form);
            }
            return presses;
        }

        // Fires timer3's Tick handlers (instead of waiting 20 ms each) until the step stops it.
        static void RunCamStep(Form form)
        {
            var timer = Get<Timer>(form, "timer3");
            for (int n = 0; timer.Enabled; n++)
            {
                Assert.True(n < 1000, "a step never ended");
                Tick(timer);
            }
        }

        // What a press does once the button is enabled: its Click handlers run.
        static void Click(Button button)
        {
            var onClick = typeof(Button).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance);
            ((Action<EventArgs>)onClick.CreateDelegate(typeof(Action<EventArgs>), button))(EventArgs.Empty);
        }

        static void Tick(Timer timer)
        {
            typeof(Timer).GetMethod("OnTick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(timer, new object[] { EventArgs.Empty });
        }

        static List<PointPair> Points(Form form, string graph, System.Drawing.Color? color = null)
        {
            return Get<ZedGraphControl>(form, graph).GraphPane.CurveList
                .Where(c => color == null || c.Color.ToArgb() == color.Value.ToArgb())
                .SelectMany(c => Enumerable.Range(0, c.Points.Count).Select(i => c.Points[i])).ToList();
        }

        static T Get<T>(Form form, string name)
        {
            return (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }
    }
}
