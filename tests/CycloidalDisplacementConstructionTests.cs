using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using ZedGraph;

namespace Tests
{
    public class CycloidalDisplacementConstructionTests
    {
        // The step-by-step displacement construction (cmdAnimate, then cmd_NextStep until the
        // return dwell ends) for each rise law, each paired with a return law of another sequence
        // length. The red rise must follow the law: at a quarter of the rise angle the lift is the
        // given fraction of the height, at half it is half, at the end the full height.
        [Theory]
        [InlineData("radioButton1", "radioButton8", 0.25)] // uniform velocity
        [InlineData("radioButton2", "radioButton7", 0.1464466094067262)] // harmonic, (1 - cos 45°)/2
        [InlineData("radioButton3", "radioButton6", 0.125)] // uniform acceleration, 2(1/4)²
        [InlineData("radioButton4", "radioButton5", 0.09084505690810465)] // cycloidal, 1/4 - 1/(2π)
        public void ConstructionDrawsTheRiseOfTheChosenLaw(string rise, string ret, double atQuarter)
        {
            using (var form = CycloidalPractice.Program.CreateForm(""))
            {
                form.Show();
                Application.DoEvents();
                ((RadioButton)Field(form, rise)).Checked = true;
                ((RadioButton)Field(form, ret)).Checked = true;
                var animate = (Button)Field(form, "cmdAnimate");
                var next = (Button)Field(form, "cmd_NextStep");

                animate.PerformClick();
                Assert.False(animate.Enabled);
                RunStep(form, next, animate);
                int clicks = 0;
                while (!animate.Enabled)
                {
                    Assert.True(++clicks < 20, "the construction did not end");
                    next.PerformClick();
                    RunStep(form, next, animate);
                }
                Assert.False(next.Enabled);

                double beta = Convert.ToDouble(((TextBox)Field(form, "txtAscentAngle")).Text);
                double h = Convert.ToDouble(((TextBox)Field(form, "txtHeight")).Text);
                var red = ((ZedGraphControl)Field(form, "zedGraphControl5")).GraphPane.CurveList
                    .Where(c => c.Color.ToArgb() == System.Drawing.Color.Red.ToArgb())
                    .SelectMany(c => Enumerable.Range(0, c.Points.Count).Select(i => c.Points[i]))
                    .Where(p => p.X <= beta).ToList();
                Assert.Contains(red, p => Math.Abs(p.X - beta / 4) < 1e-9 && Math.Abs(p.Y - atQuarter * h) < 1e-6);
                Assert.Contains(red, p => Math.Abs(p.X - beta / 2) < 1e-9 && Math.Abs(p.Y - h / 2) < 1e-6);
                Assert.Contains(red, p => Math.Abs(p.X - beta) < 1e-9 && Math.Abs(p.Y - h) < 1e-6);
            }
        }

        // Fires the Tick handlers the code attached to the current timer1 (instead of waiting
        // 200 ms per tick) until the step hands back a button; the step must stop its timer.
        static void RunStep(Form form, Button next, Button animate)
        {
            var onTick = typeof(Timer).GetMethod("OnTick", BindingFlags.NonPublic | BindingFlags.Instance);
            var timer = (Timer)Field(form, "timer1");
            for (int n = 0; !next.Enabled && !animate.Enabled; n++)
            {
                Assert.True(n < 1000, "a step never ended");
                onTick.Invoke(timer, new object[] { EventArgs.Empty });
            }
            Assert.False(timer.Enabled);
        }

        static object Field(Form form, string name)
        {
            return form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }
    }
}
