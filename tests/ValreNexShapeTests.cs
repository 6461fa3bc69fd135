using System;
using System.Windows.Forms;
using OpenTK;
using OpenTK.Graphics.OpenGL;
using ValreNex;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    public class ValreNexShapeTests
    {
        // Shapes that nothing else in the program draws yet, each drawn alone in a GL context
        // under Xvfb; a shape counts as drawn when it coloured some of the cleared pixels.
        [Fact]
        public void UncalledShapesColourPixels()
        {
            var shapes = new MAShape[]
            {
                new MAAxes(50f, 3f),
                new MABevelGear(0.2, 20, 20, 45, 10),
                new MACubeShell(20, 40, 10, 30, 20),
                new MACylinderShell(20, 40, 30f),
                new MAHollowCylinder(40, 20, 30),
                new MASector(40, 20, 90),
                new MADisk { OuterRadius = 40, InnerRadius = 20 },
            };
            using (var form = new Form { ClientSize = new System.Drawing.Size(200, 200) })
            using (var gl = new GLControl { Dock = DockStyle.Fill })
            {
                form.Controls.Add(gl);
                form.Show();
                Application.DoEvents();
                gl.MakeCurrent();
                foreach (var shape in shapes)
                    Assert.True(DrawnPixels(gl, shape) > 0, shape.GetType().Name + " drew nothing");
            }
        }

        // Seen from outside, each pixel of a closed cone's outline is covered once by a face
        // turned to the eye and once by a face turned away, so culling either kind leaves the
        // same pixels when all faces wind one way.
        [Fact]
        public void ConeFacesAllWindOneWay()
        {
            using (var form = new Form { ClientSize = new System.Drawing.Size(200, 200) })
            using (var gl = new GLControl { Dock = DockStyle.Fill })
            {
                form.Controls.Add(gl);
                form.Show();
                Application.DoEvents();
                gl.MakeCurrent();
                var cone = new MACone(40, 80);
                GL.Enable(EnableCap.CullFace);
                GL.CullFace(CullFaceMode.Front);
                int front = DrawnPixels(gl, cone);
                GL.CullFace(CullFaceMode.Back);
                Assert.Equal(front, DrawnPixels(gl, cone));
            }
        }

        static int DrawnPixels(GLControl gl, MAShape shape)
        {
            GL.Viewport(0, 0, gl.Width, gl.Height);
            GL.MatrixMode(MatrixMode.Projection);
            GL.LoadIdentity();
            GL.Ortho(-100, 100, -100, 100, -200, 200);
            GL.MatrixMode(MatrixMode.Modelview);
            GL.LoadIdentity();
            GL.Rotate(30, 1, 1, 0);
            GL.ClearColor(0f, 0f, 0f, 1f);
            GL.Clear(ClearBufferMask.ColorBufferBit | ClearBufferMask.DepthBufferBit);
            GL.Color3(1.0, 1.0, 1.0);
            shape.Draw();
            GL.Finish();
            var pixels = new byte[gl.Width * gl.Height * 4];
            GL.ReadPixels(0, 0, gl.Width, gl.Height, PixelFormat.Rgba, PixelType.UnsignedByte, pixels);
            int lit = 0;
            for (int i = 0; i < pixels.Length; i += 4)
                if (pixels[i] + pixels[i + 1] + pixels[i + 2] > 0) lit++;
            return lit;
        }
    }
}
