using System;
using System.Linq;
using System.Windows.Forms;
using MAModel;
using OpenTK;
using OpenTK.Graphics.OpenGL;
using Xunit;

namespace Tests
{
    // Mechanisms build GL display lists while they are constructed, so each test runs with a
    // GLControl's context current, as the model window does.
    public class MAModelMechanismTests : IDisposable
    {
        readonly Form form;
        readonly GLControl gl;

        public MAModelMechanismTests()
        {
            form = new Form { ClientSize = new System.Drawing.Size(300, 300) };
            gl = new GLControl { Dock = DockStyle.Fill };
            form.Controls.Add(gl);
            form.Show();
            Application.DoEvents();
            gl.MakeCurrent();
            MAGlobalClass.InputJointTrajectory = JointTrajectory.Linear;
            MAGlobalClass.ActiveMechanism = null;
        }

        public void Dispose()
        {
            gl.Dispose();
            form.Dispose();
        }

        // Crank 0.06, rod 0.14, no offset: at 90 degrees (frame 25 of 0..360 in 100 steps) the
        // slider is at sqrt(0.14² - 0.06²) from the crank pivot.
        [Fact]
        public void SliderPositionAtRightAngleCrank()
        {
            var slider = new SliderMechanism();
            Assert.Equal(90, slider.InputJoint.JointValueList[25], 9);
            Assert.Equal(Math.Sqrt(0.14 * 0.14 - 0.06 * 0.06), slider.JointsList[3].JointValueList[25], 9);
        }

        // Every frame closes the loop (crank pin to rocker pin is the coupler length, rocker pin
        // to its pivot the rocker length, coupler point at length5 and length6 from the pins),
        // and the coupler point traces a curve.
        [Fact]
        public void FourBarVariantsCloseEveryFrameAndTrace()
        {
            foreach (FourBarVariants variant in Enum.GetValues(typeof(FourBarVariants)))
            {
                var fourBar = new FourBarSpecialMechnism(variant);
                var crankPin = fourBar.PartsList[1].LinkLinearPosList;
                var rockerPin = fourBar.PartsList[3].LinkLinearPosList;
                var couplerPoint = fourBar.PartsList[4].LinkLinearPosList;
                Assert.Equal(fourBar.NoOfSteps + 1, rockerPin.Count);
                for (int i = 0; i < rockerPin.Count; i++)
                {
                    Assert.Equal(fourBar.Length3, Distance(crankPin[i].X, crankPin[i].Y, rockerPin[i].X, rockerPin[i].Y), 1e-9);
                    Assert.Equal(fourBar.Length4, Distance(fourBar.Length1, 0, rockerPin[i].X, rockerPin[i].Y), 1e-9);
                    Assert.Equal(fourBar.Length5, Distance(crankPin[i].X, crankPin[i].Y, couplerPoint[i].X, couplerPoint[i].Y), 1e-9);
                    Assert.Equal(fourBar.Length6, Distance(rockerPin[i].X, rockerPin[i].Y, couplerPoint[i].X, couplerPoint[i].Y), 1e-9);
                }
                var trace = MAGlobalClass.TracePointList;
                Assert.Equal(fourBar.NoOfSteps + 1, trace.Count);
                Assert.True(trace.Max(p => p.Y) - trace.Min(p => p.Y) > 10, variant + " traced no curve");
            }
        }

        // Crank 0.2 on ground 0.2 with coupler 0.1 and rocker 0.18 cannot turn fully: the crank
        // tip reaches the rocker pivot's 0.28 circle at acos(0.02) = 88.9° and its 0.08 circle at
        // acos(0.92) = 23.1°, so the input runs 24..88 and the loop closes at every frame.
        [Fact]
        public void FourBarThatCannotTurnFullyNarrowsInputRange()
        {
            var fourBar = new FourBarSpecialMechnism(FourBarVariants.Normal);
            fourBar.Length2 = 0.2;
            fourBar.UpdateMechanism();
            var input = fourBar.InputJoint.JointValueList;
            Assert.Equal(24, input.Min(), 9);
            Assert.Equal(88, input.Max(), 9);
            Assert.DoesNotContain(fourBar.JointsList[3].JointValueList, double.IsNaN);
        }

        // These classes set the input range before computing: the first animation moves, and a
        // changed Rotations takes effect on that update, not the next.
        [Fact]
        public void MechanismsMoveAtOnceAndTakeANewRotationsAtOnce()
        {
            var mechanisms = new MAAssembly[]
            {
                new CamMechanism(), new GearMechanismVariants(GearMechanismVariant.SimpleGearTrain),
                new GhassaeiLinkage(), new JansenLinkage(), new KlannLinkage(), new PantographMechanism(),
                new SixBar2(SixBar2Variants.WattI), new SixBarMechanism(),
            };
            foreach (var mechanism in mechanisms)
                Assert.True(mechanism.InputJoint.JointValueList.Max() > 0, mechanism.Name + " stands still");

            var jansen = new JansenLinkage();
            jansen.Rotations = 2;
            jansen.UpdateMechanism();
            jansen.Rotations = 3;
            jansen.UpdateMechanism();
            Assert.Equal(1080, jansen.InputJoint.JointValueList.Max(), 9);
        }

        [Fact]
        public void JointGraphHasOnePointPerStep()
        {
            var fourBar = new FourBarSpecialMechnism(FourBarVariants.HoekensLinkage);
            MAGlobalClass.ActiveMechanism = fourBar;
            fourBar.NoOfSteps = 50;
            fourBar.ComputeSimData();
            MAJoint rocker = fourBar.JointsList[3];
            rocker.PopulateGraphPlotTheta();
            Assert.Equal(51, rocker.GraphPlotTheta.PointPairList.Count);
        }

        // Built after SetView, as on every change of mechanism or parameter, a mechanism is still
        // drawn.
        [Fact]
        public void MechanismBuiltAfterSetViewIsDrawn()
        {
            var world = new MAWorld();
            world.InitGL();
            world.SetView(gl.Width, gl.Height);
            MAGlobalClass.ActiveMechanism = new SliderMechanism();
            world.RenderScene();
            GL.Finish();
            var pixels = new byte[gl.Width * gl.Height * 4];
            GL.ReadPixels(0, 0, gl.Width, gl.Height, PixelFormat.Rgba, PixelType.UnsignedByte, pixels);
            int coloured = 0;
            for (int i = 0; i < pixels.Length; i += 4)
                if (pixels[i] + pixels[i + 1] + pixels[i + 2] < 3 * 255) coloured++;
            Assert.True(coloured > 100);
        }

        // A mechanism that draws no trace must not show the previous mechanism's trace.
        [Fact]
        public void NewMechanismStartsWithoutTheOldTrace()
        {
            new SliderCrankSpecialMech(SliderCrankVariants.Normal);
            Assert.NotEmpty(MAGlobalClass.TracePointList);
            var cam = new CamMechanism();
            MAGlobalClass.ActiveMechanism = cam;
            cam.PopulateGraphPlotCouplerCurve();
            Assert.Empty(cam.GraphPlotCouplerCurve.PointPairList);
        }

        // The Linear profile's velocity is the angle step over the time step, whatever
        // NoOfSteps and TimeSpan are.
        [Fact]
        public void LinearProfileVelocityIsStepOverTimeStep()
        {
            var slider = new SliderMechanism();
            slider.NoOfSteps = 50;
            slider.TimeSpan = 2;
            slider.ComputeSimData();
            var input = slider.InputJoint;
            Assert.Equal((input.JointValueList[1] - input.JointValueList[0]) / (slider.timeList[1] - slider.timeList[0]),
                input.JointVelocityList[10], 9);
        }

        [Fact]
        public void ParabolicBlendUsesItsOwnTimeSpan()
        {
            MAGlobalClass.InputJointTrajectory = JointTrajectory.LinearWithParabolicBlends;
            var slider = new SliderMechanism();
            slider.TimeSpan = 2;
            slider.ComputeSimData();
            Assert.Equal(360, slider.InputJoint.JointValueList.Last(), 9);
            Assert.Equal(0, slider.InputJoint.JointVelocityList.Last(), 9);
        }

        // Crank 0.1 and rod 0.1: the slider crank's range is asin(0.1 / 0.1) = 90° less the 1°
        // margin on either side.
        [Fact]
        public void ScottRusselRunsOnlyWhereItAssembles()
        {
            var scottRussel = new SliderCrankSpecialMech(SliderCrankVariants.ScottRussel);
            var input = scottRussel.InputJoint.JointValueList;
            Assert.Equal(-89, input.Min(), 9);
            Assert.Equal(89, input.Max(), 9);
        }

        [Fact]
        public void SliderCouplerAccelerationIsSecondDifferenceOfPosition()
        {
            var slider = new SliderCrankSpecialMech(SliderCrankVariants.Normal);
            slider.NoOfSteps = 2000;
            slider.ComputeSimData();
            MAPart coupler = slider.PartsList[4];
            double dt = slider.timeList[1] - slider.timeList[0];
            for (int i = 100; i < 2000; i += 300)
            {
                var p = coupler.LinkLinearPosList;
                Assert.Equal((p[i + 1].X - 2 * p[i].X + p[i - 1].X) / (dt * dt), coupler.LinkLinearAcclList[i].X, 1e-3);
                Assert.Equal((p[i + 1].Y - 2 * p[i].Y + p[i - 1].Y) / (dt * dt), coupler.LinkLinearAcclList[i].Y, 1e-3);
            }
        }

        // Crank 0.2, rod 0.14, offset 0.02: the rod reaches the slider line from -asin(0.12 / 0.2)
        // = -37° up to asin(0.16 / 0.2) = 53°, less the 1° margins. With offset 0.08 it reaches
        // the line however high the crank is, so the crank passes over the top to 180° +
        // asin(0.06 / 0.2) = 197°.
        [Fact]
        public void OffsetSliderRunsOnlyWhereItAssembles()
        {
            var slider = new SliderMechanism { Length2 = 0.2, Length3 = 0.14, Offset = 0.02 };
            slider.UpdateMechanism();
            var input = slider.InputJoint.JointValueList;
            Assert.Equal(-36, input.Min(), 9);
            Assert.Equal(52, input.Max(), 9);

            slider.Offset = 0.08;
            slider.UpdateMechanism();
            input = slider.InputJoint.JointValueList;
            Assert.Equal(-16, input.Min(), 9);
            Assert.Equal(196, input.Max(), 9);
            Assert.DoesNotContain(slider.JointsList[3].JointValueList, double.IsNaN);
        }

        // In the third inversion link 4 turns with link 3, and link 3's point moves as its
        // position does; in the fourth the frame and crank slide opposite the slider's travel.
        [Fact]
        public void SliderInversionRatesAreDifferencesOfPositions()
        {
            var third = new SliderMechanism { Inversion = Inversion.Third, NoOfSteps = 2000 };
            third.UpdateMechanism();
            MAPart link3 = third.PartsList[2], link4 = third.PartsList[3];
            RateIsDifferenceOf(third, i => link4.LinkAngPositonList[i], i => link4.LinkAngVelocityList[i]);
            RateIsDifferenceOf(third, i => link3.LinkLinearPosList[i].X, i => link3.LinkLinearVelocityList[i].X);
            RateIsDifferenceOf(third, i => link3.LinkLinearPosList[i].Y, i => link3.LinkLinearVelocityList[i].Y);

            var fourth = new SliderMechanism { Inversion = Inversion.Fourth, NoOfSteps = 2000 };
            fourth.UpdateMechanism();
            MAPart crank = fourth.PartsList[1];
            RateIsDifferenceOf(fourth, i => crank.LinkLinearPosList[i].X, i => crank.LinkLinearVelocityList[i].X);
            RateIsDifferenceOf(fourth, i => crank.LinkLinearVelocityList[i].X, i => crank.LinkLinearAcclList[i].X);
        }

        // Joint 6 joins the second loop's coupler and output, so its angle changes at the
        // difference of their rates.
        [Fact]
        public void SixBarJoint6TurnsAtItsRate()
        {
            var sixBar = new SixBarMechanism { NoOfSteps = 2000 };
            sixBar.ComputeSimData();
            MAJoint joint6 = sixBar.JointsList[5];
            RateIsDifferenceOf(sixBar, i => joint6.JointValueList[i], i => joint6.JointVelocityList[i]);
        }

        // Built before any tooth counts are given, the gear train still turns every gear.
        [Fact]
        public void GearTrainBuiltWithoutCountsTurnsEveryGear()
        {
            var gears = new GearMechanism();
            foreach (MAJoint joint in gears.JointsList)
                Assert.DoesNotContain(joint.JointValueList, v => double.IsNaN(v) || double.IsInfinity(v));
        }

        [Fact]
        public void WiperListsAllSevenJoints()
        {
            var wiper = new WiperMechanism();
            MAGlobalClass.ActiveMechanism = wiper;
            Assert.Equal(7, wiper.JointsList.Count);
            foreach (MAJoint joint in wiper.JointsList.Skip(4))
            {
                joint.PopulateGraphPlotTheta();
                joint.PopulateGraphPlotThetaDot();
                Assert.Equal(wiper.NoOfSteps + 1, joint.GraphPlotTheta.PointPairList.Count);
                Assert.Equal(wiper.NoOfSteps + 1, joint.GraphPlotThetaDot.PointPairList.Count);
            }
        }

        // The knife edge rests on the 0.06 base circle and at 180° (frame 50) touches
        // the nose top, 0.06 + 0.03 from the axis.
        [Fact]
        public void KnifeEdgeFollowerLiftsFromBaseCircleToNose()
        {
            var cam = new CamMechanismVariants(CamMechanismVariant.KnifeEdgeFollower);
            var lift = cam.JointsList[2].JointValueList;
            Assert.Equal(cam.NoOfSteps + 1, lift.Count);
            Assert.Equal(0, lift[0], 9);
            Assert.Equal(cam.Length1 + cam.Radius2 - cam.Radius1, lift[50], 9);
        }

        [Fact]
        public void FlatFaceFollowerLiftIsNeverBelowZero()
        {
            var cam = new CamMechanismVariants(CamMechanismVariant.FlatFaceFollower);
            Assert.True(cam.JointsList[2].JointValueList.Min() >= 0);
        }

        // With Radius2 0.02 set as the property grid sets it, the dwell ends at 131.8°
        // (frame 37 is 133.2°), the lift rises from there to 0.02 at 180°, and joint 2 turns
        // against the cam.
        [Fact]
        public void FlatFaceFollowerLiftsSmoothlyWithAnyNoseAndJoint2TurnsBack()
        {
            var cam = new CamMechanismVariants(CamMechanismVariant.FlatFaceFollower);
            cam.Radius2 = 0.02;
            cam.UpdateMechanism();
            var lift = cam.JointsList[2].JointValueList;
            Assert.Equal(0, lift[36], 9);
            Assert.InRange(lift[37], 0, 0.002);
            Assert.Equal(0.02, lift[50], 9);
            Assert.True(cam.JointsList[1].JointVelocityList[50] * cam.JointsList[0].JointVelocityList[50] < 0);
        }

        // The rocker turns a few degrees per step; a jump of a turn would show as a spike.
        [Fact]
        public void FourBarJoint4HasNoJumps()
        {
            foreach (FourBarVariants variant in Enum.GetValues(typeof(FourBarVariants)))
            {
                var joint4 = new FourBarSpecialMechnism(variant).JointsList[3].JointValueList;
                for (int i = 1; i < joint4.Count; i++)
                    Assert.True(Math.Abs(joint4[i] - joint4[i - 1]) < 0.2, variant + " joint 4 jumps at step " + i);
            }
        }

        // At 360 degrees the pin is back where it started, so the slot length is the same.
        [Fact]
        public void GenevaSlotLengthRepeatsAfterATurn()
        {
            var slot = new GenevaMechanism().JointsList[1].JointValueList;
            Assert.Equal(slot[0], slot[slot.Count - 1], 9);
        }

        // Central time differences of a position at a few frames match its rate.
        static void RateIsDifferenceOf(MAAssembly m, Func<int, double> position, Func<int, double> rate)
        {
            for (int i = 100; i < m.NoOfSteps; i += 300)
                Assert.Equal((position(i + 1) - position(i - 1)) / (m.timeList[i + 1] - m.timeList[i - 1]), rate(i), 1e-3);
        }

        static double Distance(double x1, double y1, double x2, double y2)
        {
            return Math.Sqrt((x2 - x1) * (x2 - x1) + (y2 - y1) * (y2 - y1));
        }
    }
}
