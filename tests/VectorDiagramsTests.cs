using System;
using System.Windows.Forms;
using VectorDiagramsV2;
using Xunit;

namespace Tests
{
    // The jobs of 004_VectorDiagramsV2, run as a user runs them: start with the word vectors,
    // pick a mechanism in MainForm, type its inputs, press the job's button.
    public class VectorDiagramsTests
    {
        static MainForm Open(string mechanism)
        {
            var form = (MainForm)CycloidalPractice.Program.CreateForm("vectors");
            form.Show();
            Application.DoEvents();
            form.Mechanism.SelectedItem = mechanism;
            return form;
        }

        [Theory]
        [InlineData("SliderCrank", true)]
        [InlineData("FourBar", true)]
        [InlineData("FourBarQuickReturn", true)]
        [InlineData("QuickReturn", true)]
        [InlineData("WhitWorth", true)]
        [InlineData("ScotchYoke", true)]
        [InlineData("SixBar", false)]
        [InlineData("EllipticalTrammel", false)]
        [InlineData("DavisSteering", false)]
        public void EveryButtonDrawsItsDiagram(string mechanism, bool staticForce)
        {
            using (var form = Open(mechanism))
            {
                Assert.Equal(mechanism, form.mechanism.GetType().Name);
                Assert.Equal(staticForce, form.StaticForce.Enabled);
                foreach (var zg in new[] { form.zgPosition, form.zgVelocity, form.zgAccel, form.zgSFA })
                    zg.GraphPane.CurveList.Clear();
                form.Position.PerformClick();
                Assert.NotEmpty(form.zgPosition.GraphPane.CurveList);
                form.Acceleration.PerformClick();
                Assert.NotEmpty(form.zgVelocity.GraphPane.CurveList);
                Assert.NotEmpty(form.zgAccel.GraphPane.CurveList);
                if (staticForce)
                {
                    int sketch = form.zgSFA.GraphPane.CurveList.Count;
                    form.StaticForce.PerformClick();
                    Assert.True(form.zgSFA.GraphPane.CurveList.Count > sketch, "no force diagrams");
                }
            }
        }

        // Crank 60 upright (90°), rod 180, no offset: the rod leans at asin(-1/3) and the slider
        // sits at sqrt(180² - 60²).
        [Fact]
        public void SliderCrankPositionFromTypedInputs()
        {
            using (var form = Open("SliderCrank"))
            {
                var crank = (SliderCrank)form.mechanism;
                crank.Th2 = Math.PI / 2;
                form.Position.PerformClick();
                Assert.Equal(Math.Sqrt(180 * 180 - 60 * 60), crank.Length4, 6);
                Assert.Equal(2 * Math.PI - Math.Asin(1.0 / 3), crank.Th3, 6);
            }
        }

        // At 90° the rod does not turn (ω3 = 0) and the slider moves at L1·ω2 = 60·10.5 = 630.
        // Then 180·α3·cos θ3 = 60·ω2², so α3 = 6615/169.706 = 38.979. The class turns B along
        // th2 + 270° for positive ω2 and α2, so with both at -10.5 and -2 the pin's tangential
        // 60·2 = 120 points back along the slider, against the rod's 180·38.979/3 = 2338.8:
        // the slider accelerates at 2218.8.
        [Fact]
        public void SliderCrankVelocityAndAcceleration()
        {
            using (var form = Open("SliderCrank"))
            {
                var crank = (SliderCrank)form.mechanism;
                crank.Th2 = Math.PI / 2;
                form.Acceleration.PerformClick();
                Assert.Equal(0, crank.Omega3, 6);
                Assert.Equal(630, crank.VSlider, 6);
                Assert.Equal(6615 / Math.Sqrt(180 * 180 - 60 * 60), crank.Alpha3, 3);
                Assert.Equal(6615 / Math.Sqrt(180 * 180 - 60 * 60) * 60 - 120, crank.ASlider, 3);
            }
        }

        // Crank 40 at 60°, F1 = 55 at 120° acting 15 from A: moment 15·55·sin 60°. F2 = 60 pointing
        // left at B and F3 = 50 pointing right at D reach the crank pin only as their horizontal
        // sum, 10 to the left: moment +40·sin 60°·10. Input torque = 1225·sin 60° = 1060.88.
        [Fact]
        public void ScotchYokeStaticForceGivesTheTorque()
        {
            using (var form = Open("ScotchYoke"))
            {
                var yoke = (ScotchYoke)form.mechanism;
                yoke.fth2 = Math.PI;
                form.StaticForce.PerformClick();
                Assert.Equal(1225 * Math.Sin(Math.PI / 3), yoke.torque, 6);
            }
        }

        // I13 lies where the coupler line BC meets the ground line AD (the x axis).
        [Fact]
        public void FourBarICBetweenLinkOneAndThree()
        {
            using (var form = Open("FourBar"))
            {
                var fourBar = (FourBar)form.mechanism;
                form.Link1.SelectedItem = "Link3";
                form.Link2.SelectedItem = "Link1";
                form.ICbetTwoLinks.PerformClick();
                double bx = 25 * Math.Cos(fourBar.Th2), by = 25 * Math.Sin(fourBar.Th2);
                double cx = bx + 70 * Math.Cos(fourBar.Th3), cy = by + 70 * Math.Sin(fourBar.Th3);
                Assert.Equal(bx - by * (cx - bx) / (cy - by), fourBar.vectorIC.X, 6);
                Assert.Equal(0, fourBar.vectorIC.Y, 6);
                Assert.Equal("I13", fourBar.label);
                Assert.NotEmpty(form.zgICpolygon.GraphPane.CurveList);
            }
        }

        // Open branch with the rocker below the ground line: at 240° the coupler points up and
        // right, at 40° up and left. Both close, so C lies |BC| from B along Th3.
        [Theory]
        [InlineData(70, 95, 45, 85, 240)]
        [InlineData(40, 60, 50, 65, 40)]
        public void FourBarOpenBranchCloses(double l1, double l2, double l3, double l4, double th2)
        {
            using (var form = Open("FourBar"))
            {
                var m = (FourBar)form.mechanism;
                m.Length1 = l1; m.Length2 = l2; m.Length3 = l3; m.Length4 = l4;
                m.Th2 = th2 * Math.PI / 180; m.IsOrientation = 1;
                form.Position.PerformClick();
                Assert.True(m.IsMechanism);
                Assert.Equal(l4 + l3 * Math.Cos(m.Th4), l1 * Math.Cos(m.Th2) + l2 * Math.Cos(m.Th3), 6);
                Assert.Equal(l3 * Math.Sin(m.Th4), l1 * Math.Sin(m.Th2) + l2 * Math.Sin(m.Th3), 6);
            }
        }

        // QuickReturn without F1: there is no crank triangle, and the torque, which F1 does not
        // enter, is the same as with F1.
        [Fact]
        public void QuickReturnStaticForceWithoutF1()
        {
            using (var form = Open("QuickReturn"))
            {
                var m = (QuickReturn)form.mechanism;
                m.force1 = 0;
                form.StaticForce.PerformClick();
                double torque = m.torque;
                m.force1 = 50;
                form.StaticForce.PerformClick();
                Assert.Equal(m.torque, torque, 6);
            }
        }

        // Whitworth at 30°: the crank's reactions at C point along about 256°, past th2 + 180°,
        // so they turn the crank clockwise. A slider force at 90° has its arrow drawn up to E
        // from below.
        [Fact]
        public void WhitWorthStaticForceFromTypedInputs()
        {
            using (var form = Open("WhitWorth"))
            {
                var m = (WhitWorth)form.mechanism;
                m.Th2 = Math.PI / 6;
                form.StaticForce.PerformClick();
                Assert.True(m.torque2 < 0);
                Assert.True(m.torque4 < 0);

                m.fth4 = Math.PI / 2;
                form.StaticForce.PerformClick();
                Assert.Equal(m.vectorE.X, m.vectorK.X, 9);
                Assert.Equal(m.vectorE.Y - 0.3 * m.Length2, m.vectorK.Y, 9);
            }
        }

        // 10/10/10/100 cannot close: the last diagram stays, and Grashof reports these lengths
        // (10 + 100 > 10 + 10), not the ones before.
        [Fact]
        public void FourBarThatDoesNotAssemble()
        {
            using (var form = Open("FourBar"))
            {
                var fourBar = (FourBar)form.mechanism;
                double th3 = fourBar.Th3;
                fourBar.Length1 = fourBar.Length2 = fourBar.Length3 = 10;
                fourBar.Length4 = 100;
                form.Position.PerformClick();
                Assert.False(fourBar.IsMechanism);
                Assert.False(fourBar.Grashof);
                Assert.Equal(th3, fourBar.Th3);
                Assert.NotEmpty(form.zgPosition.GraphPane.CurveList);
            }
        }

        // Davis steering, defaults: th3 = atan(7/47) and ω3 = VelE·cos²θ3/47 = 10·47/2258, the
        // same however often the diagrams are redrawn. The tangential parts a1→a and b1→b give
        // α3 = AccelE·cos²θ3/47 = 5·47/2258 and α4 = 5·47/2938 (θ4 = atan(27/47)).
        [Fact]
        public void DavisSteeringAnglesSurviveRedraws()
        {
            using (var form = Open("DavisSteering"))
            {
                var steering = (DavisSteering)form.mechanism;
                form.Velocity.PerformClick();
                form.Acceleration.PerformClick();
                steering.UpdateDiagrams();
                Assert.Equal(Math.Atan(7.0 / 47), steering.Th3, 9);
                Assert.Equal(470.0 / 2258, steering.Omega3, 9);
                Assert.Equal(235.0 / 2258, steering.Alpha3, 9);
                Assert.Equal(235.0 / 2938, steering.Alpha4, 9);
            }
        }

        // Five resultants and ten components, then three curves per arrowhead on the five
        // resultants.
        [Fact]
        public void SixBarAccelerationHasArrowheads()
        {
            using (var form = Open("SixBar"))
            {
                form.Acceleration.PerformClick();
                Assert.Equal(5 + 10 + 5 * 3, form.zgAccel.GraphPane.CurveList.Count);
            }
        }

        // Whitworth 80/150/180/220 at 250°, ω 7, α -3: differentiating E's position twice in time
        // gives α4 = 25.018 and the slider's 5113.70 (link DE is length5).
        [Fact]
        public void WhitWorthAccelerationFromTypedInputs()
        {
            using (var form = Open("WhitWorth"))
            {
                var m = (WhitWorth)form.mechanism;
                m.Length1 = 80; m.Length2 = 150; m.Length4 = 180; m.Length5 = 220;
                m.Th2 = 250 * Math.PI / 180; m.Omega2 = 7; m.Alpha = -3;
                form.Acceleration.PerformClick();
                Assert.Equal(25.018, m.Alpha4, 3);
                Assert.Equal(5113.70, m.ASlider, 2);
            }
        }

        // Trammel 120 at 60°, ω 6, α 4: B = (-L cos θ, 0) moves at Lω sin θ = 623.54 and
        // accelerates at L(ω² cos θ + α sin θ) = 2575.69; C = (0, L sin θ) at 360 and 3501.23.
        [Fact]
        public void EllipticalTrammelSlidersFromTypedInputs()
        {
            using (var form = Open("EllipticalTrammel"))
            {
                var m = (EllipticalTrammel)form.mechanism;
                m.Length1 = 120; m.Th1 = Math.PI / 3; m.Omega = 6; m.Alpha = 4;
                form.Acceleration.PerformClick();
                Assert.Equal(720 * Math.Sin(Math.PI / 3), m.VelSliderB, 6);
                Assert.Equal(360, m.VelSliderC, 6);
                Assert.Equal(120 * (18 + 4 * Math.Sin(Math.PI / 3)), m.AccelSliderB, 6);
                Assert.Equal(120 * (36 * Math.Sin(Math.PI / 3) - 2), m.AccelSliderC, 6);
            }
        }

        // Defaults: differentiating the two loops' angles twice in time gives α5 = 8.428 and
        // α6 = 29.280; link 4 turns the other way from the class's fixed tangential direction.
        [Fact]
        public void SixBarSecondLoopAcceleration()
        {
            using (var form = Open("SixBar"))
            {
                var m = (SixBar)form.mechanism;
                form.Acceleration.PerformClick();
                Assert.Equal(8.428, m.Alpha5, 3);
                Assert.Equal(29.280, m.Alpha6, 3);
            }
        }

        // Crank 100, rod 50 at 90° cannot close: the message says so and no velocity diagram is
        // drawn. QuickReturn has no instant centre for links 2 and 4, and says so too.
        [Fact]
        public void LinkageThatCannotBeAssembledIsReported()
        {
            using (var form = Open("SliderCrank"))
            {
                var m = (SliderCrank)form.mechanism;
                m.Length1 = 100; m.Length2 = 50; m.Th2 = Math.PI / 2;
                form.zgVelocity.GraphPane.CurveList.Clear();
                form.Velocity.PerformClick();
                Assert.Contains("cannot be assembled", form.MsgBox.Text);
                Assert.Empty(form.zgVelocity.GraphPane.CurveList);
                form.Mechanism.SelectedItem = "QuickReturn";
                form.Link1.SelectedItem = "Link2";
                form.Link2.SelectedItem = "Link4";
                form.ICbetTwoLinks.PerformClick();
                Assert.Contains("no instant centre", form.MsgBox.Text);
            }
        }

        // Defaults, F3 edited from 50 to 20 in the field grid: 15·55·sin 60° - 40·sin 60°·20.
        [Fact]
        public void EditedForceChangesTheTorque()
        {
            using (var form = Open("ScotchYoke"))
            {
                foreach (DataGridViewRow row in form.Fields.Rows)
                    if ((string)row.Cells[0].Value == "force3") row.Cells[1].Value = 20.0;
                form.StaticForce.PerformClick();
                Assert.Equal(25 * Math.Sin(Math.PI / 3), ((ScotchYoke)form.mechanism).torque, 6);
            }
        }
    }
}
