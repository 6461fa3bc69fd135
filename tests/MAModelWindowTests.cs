using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using MAModel;
using OpenTK;
using OpenTK.Graphics.OpenGL;
using ValreNex;
using ZedGraph;
using Xunit;

namespace Tests
{
    // The model window under Xvfb, used through its own controls as the start word `model` opens it.
    public class MAModelWindowTests : IDisposable
    {
        readonly MAModelForm form;
        readonly GLControl gl;

        public MAModelWindowTests()
        {
            MAGlobalClass.InputJointTrajectory = JointTrajectory.Linear;
            form = new MAModelForm();
            form.Show();
            Application.DoEvents();
            gl = Find<GLControl>("glControl");
        }

        public void Dispose()
        {
            form.Dispose();
        }

        // Every mechanism and variant the window offers is built, drawn, and drawn differently a
        // third of the way through its motion.
        [Fact]
        public void EachChoiceOfMechanismAndVariantIsDrawnAndMoves()
        {
            var mechanisms = Find<ComboBox>("cmbMechanism");
            var variants = Find<ComboBox>("cmbVariant");
            Assert.Equal(18, mechanisms.Items.Count);
            for (int m = 0; m < mechanisms.Items.Count; m++)
            {
                mechanisms.SelectedIndex = m;
                for (int v = 0; v < Math.Max(1, variants.Items.Count); v++)
                {
                    MAAssembly before = MAGlobalClass.ActiveMechanism;
                    if (variants.Items.Count > 0)
                        variants.SelectedIndex = v;
                    string choice = mechanisms.SelectedItem + " " + variants.SelectedItem;
                    MAAssembly mechanism = MAGlobalClass.ActiveMechanism;
                    Assert.True(v == 0 || mechanism != before, choice + " was not built");

                    mechanism.CurrentFrame = 0;
                    byte[] first = Render();
                    Assert.True(first.Count(b => b != 255) > 1000, choice + " drew nothing");
                    mechanism.CurrentFrame = mechanism.NoOfSteps / 3;
                    Assert.False(first.SequenceEqual(Render()), choice + " stands still");
                }
            }
        }

        [Fact]
        public void PlayStepsTheFramesAndPauseHoldsThem()
        {
            var play = Find<Button>("btnPlay");
            MAAssembly mechanism = MAGlobalClass.ActiveMechanism;
            int frame = mechanism.CurrentFrame;
            Pump(300);
            Assert.NotEqual(frame, mechanism.CurrentFrame);

            play.PerformClick();
            frame = mechanism.CurrentFrame;
            Pump(300);
            Assert.Equal(frame, mechanism.CurrentFrame);
        }

        // A left drag rotates the view, a right drag pans it and the wheel zooms it.
        [Fact]
        public void MouseRotatesPansAndZoomsTheView()
        {
            MAWorld world = MAGlobalClass.World;
            int rotationx = world.Rotationx, rotationy = world.Rotationy, panx = world.Panx, pany = world.Pany;

            Mouse("OnMouseDown", MouseButtons.Left, 100, 100, 0);
            Mouse("OnMouseMove", MouseButtons.Left, 130, 120, 0);
            Assert.Equal(rotationx + 30, world.Rotationx);
            Assert.Equal(rotationy + 20, world.Rotationy);

            Mouse("OnMouseDown", MouseButtons.Right, 100, 100, 0);
            Mouse("OnMouseMove", MouseButtons.Right, 110, 140, 0);
            Assert.Equal(panx - 10, world.Panx);
            Assert.Equal(pany + 40, world.Pany);
            Assert.Equal(rotationx + 30, world.Rotationx);

            double zoom = world.zoomlevel;
            Mouse("OnMouseWheel", MouseButtons.None, 100, 100, -120);
            Assert.True(world.zoomlevel < zoom);
        }

        // Each joint, link and coupler graph fills the pane with one point per step, also after
        // NoOfSteps is changed in the property grid.
        [Fact]
        public void GraphChoicesFillThePaneWithOnePointPerStep()
        {
            var type = Find<ComboBox>("cmbGraphType");
            var item = Find<ComboBox>("cmbGraphItem");
            var kind = Find<ComboBox>("cmbGraphKind");
            var direction = Find<ComboBox>("cmbGraphDir");
            GraphPane pane = Find<ZedGraphControl>("zedGraphControl").GraphPane;
            MAAssembly mechanism = MAGlobalClass.ActiveMechanism;

            mechanism.NoOfSteps = 50;
            EditedInGrid(100);

            type.SelectedItem = GraphType.JointGraph;
            item.SelectedIndex = 3;
            for (int k = 0; k < 3; k++)
            {
                kind.SelectedIndex = k;
                Assert.Equal(51, pane.CurveList.Single().Points.Count);
            }

            type.SelectedItem = GraphType.LinkGraph;
            item.SelectedIndex = 4;
            for (int k = 0; k < 3; k++)
                for (int d = 0; d < 2; d++)
                {
                    kind.SelectedIndex = k;
                    direction.SelectedIndex = d;
                    Assert.Equal(2, pane.CurveList.Count);
                    Assert.All(pane.CurveList, curve => Assert.Equal(51, curve.Points.Count));
                    Assert.True(pane.CurveList[1].IsY2Axis);
                }

            type.SelectedItem = GraphType.Special;
            Assert.Equal(51, pane.CurveList.Single().Points.Count);
        }

        // Turned 90° both ways, the scene's z axis points down the screen (the turn about y, then
        // the one about x, takes it to x, which the scene's quarter turn sends down), so the
        // indicator in the lower left corner draws below its origin (30, 30) and not above it.
        [Fact]
        public void IndicatorTurnsAsTheSceneDoes()
        {
            MAWorld world = MAGlobalClass.World;
            world.Rotationx = 90;
            world.Rotationy = 90;
            byte[] pixels = Render();
            Func<int, int, bool> drawn = (x, y) => pixels.Skip((y * gl.Width + x) * 4).Take(3).Any(b => b != 255);
            Assert.True(drawn(29, 12));
            Assert.False(drawn(29, 48));
        }

        // A crank shortened in the property grid is drawn at its new length (mm) and gives the
        // in-line slider crank a stroke of twice the new crank.
        [Fact]
        public void ParameterEditedInTheGridChangesTheMotion()
        {
            Find<ComboBox>("cmbMechanism").SelectedItem = MainMechanisms.SliderCrank;
            var slider = (SliderMechanism)MAGlobalClass.ActiveMechanism;
            Assert.Same(slider, Find<PropertyGrid>("propertyGrid").SelectedObject);

            slider.Length2 = 0.05;
            EditedInGrid(0.06);
            Assert.Equal(50, ((MALinkShape)slider.PartsList[1].ShapesList[0]).Length, 9);
            var position = slider.JointsList[3].JointValueList;
            Assert.Equal(0.1, position.Max() - position.Min(), 9);
        }

        // The cycloidal profile starts and ends the input at rest; the linear one moves it evenly.
        [Fact]
        public void TrajectoryChoiceChangesTheInputMotion()
        {
            var input = MAGlobalClass.ActiveMechanism.InputJoint;
            Assert.Equal(input.JointVelocityList[0], input.JointVelocityList[50], 9);

            Find<ComboBox>("cmbTrajectory").SelectedItem = JointTrajectory.Cycloidal;
            input = MAGlobalClass.ActiveMechanism.InputJoint;
            Assert.Equal(0, input.JointVelocityList[0], 9);
            Assert.Equal(720, input.JointVelocityList[50], 9);
        }

        T Find<T>(string name) where T : Control
        {
            return (T)form.Controls.Find(name, true).Single();
        }

        // Draws the window's scene as its paint does, and reads the frame back before the swap.
        byte[] Render()
        {
            gl.MakeCurrent();
            MAGlobalClass.World.RenderScene();
            GL.Finish();
            var pixels = new byte[gl.Width * gl.Height * 4];
            GL.ReadPixels(0, 0, gl.Width, gl.Height, PixelFormat.Rgba, PixelType.UnsignedByte, pixels);
            return pixels;
        }

        static void Pump(int milliseconds)
        {
            for (int t = 0; t < milliseconds; t += 10)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        void Mouse(string method, MouseButtons button, int x, int y, int delta)
        {
            typeof(Control).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(gl, new object[] { new MouseEventArgs(button, 0, x, y, delta) });
        }

        void EditedInGrid(object oldValue)
        {
            typeof(PropertyGrid).GetMethod("OnPropertyValueChanged", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(Find<PropertyGrid>("propertyGrid"), new object[] { new PropertyValueChangedEventArgs(null, oldValue) });
        }
    }
}
