/*
 * Sets up and draws the OpenGL view of the mechanism held in MAGlobalClass.ActiveMechanism, using
 * an orthographic projection that matches the viewport in pixels. InitGL sets the clear colour,
 * depth test and shading. SetView or OnResize store the size and rebuild the projection, and
 * SetView also turns on lighting. Each RenderScene call places the camera from the pan values,
 * draws the axis indicator in the lower-left corner, applies zoom and rotation, then draws every
 * part, their coordinate systems and the trace for the current frame. The pan, rotation and zoom
 * fields are shared by the camera, the corner indicator and UserControl.
 */
using System;
using System.Windows.Forms;
using OpenTK.Graphics.OpenGL;
using OpenTK;
using ValreNex;
using System.Drawing;

namespace MAModel
{
    public class MAWorld
    {
        // Lighting
        private readonly float[] LightAmbient = { 0.5f, 0.5f, 0.5f, 1.0f };
        private readonly float[] LightDiffuse = { 1.0f, 1.0f, 1.0f, 1.0f };
        /// <summary>
        /// A fourth component of 0 makes this a directional light in OpenGL, shining from the
        /// direction (600, 300, 400) rather than from a point.
        /// </summary>
        private readonly float[] LightPosition = { 600f, 300f, 400.0f, 0.0f };

        /// <summary>
        /// InitGL reads this, so a change takes effect the next time InitGL runs.
        /// </summary>
        public ShadeModel ShadeModel { get; set; }
        public LookAtView LookAtView { get; set; }

        /// <summary>
        /// Set by SetView and OnResize; RenderScene passes them to DrawMarker to place the corner
        /// indicator.
        /// </summary>
        public int Width;
        public int Height;
        public double Zoom = 1;
        /// <summary>
        /// Uniform scale applied by UserControl to the mechanism but not to the corner indicator; 2
        /// doubles drawn size.
        /// </summary>
        public double zoomlevel = 1;
        /// <summary>
        /// Angles in degrees: rotationx turns about the Y axis, and rotationy turns about X with
        /// its sign negated.
        /// </summary>
        public int rotationx = 0;
        public int rotationy = 0;

        public int Rotationx
        {
            get { return rotationx; }
            set
            {
                rotationx = value;
            }
        }

        public int Rotationy
        {
            get { return rotationy; }
            set
            {
                rotationy = value;
            }
        }
        /// <summary>
        /// Pan offsets move the eye and the look-at target together, in world units.
        /// </summary>
        public int panX = 100;
        public int panY = 0;

        public int Panx
        {
            get { return panX; }
            set
            {
                panX = value;
            }
        }

        public int Pany
        {
            get { return panY; }
            set
            {
                panY = value;
            }
        }

        public Vector3 Camera;

        const float zFar = 2000.0f;

        /// <summary>
        /// One cone instance serves as the arrowhead for all three axis indicators.
        /// </summary>
        private MACone coneX = new MACone(5, 10);

        public void InitGL()
        {
            GL.ClearColor(MAGlobalClass.BackgroundColor);
            // DrawTrace and DrawMarkers switch depth testing off and back on, which assumes it is
            // on here.
            GL.Enable(EnableCap.DepthTest);

            switch (this.ShadeModel)
            {
                case ShadeModel.Flat:
                    GL.ShadeModel(ShadingModel.Flat);
                    break;
                case ShadeModel.Smooth:
                    GL.ShadeModel(ShadingModel.Smooth);
                    break;
                case ShadeModel.Wireframe:
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Reapplies the clear colour so a changed background colour takes effect on resize.
        /// </summary>
        public void SetView(int _width, int _height, bool _updateCamera = true)
        {
            GL.ClearColor(MAGlobalClass.BackgroundColor);
            Height = _height;               // viewport's height
            Width = _width;                 // viewport's width
            UpdateProjection(Height, Width);
            EnableLighting();
        }

        /// <summary>
        /// Parameters run height then width, the reverse of GL.Viewport.
        /// </summary>
        public void UpdateProjection(int _h, int _w)
        {
            // Use all of the glControl painting area
            GL.Viewport(0, 0, _w, _h);

            GL.MatrixMode(MatrixMode.Projection);
            GL.LoadIdentity();
            // Centres the origin on screen with one unit per pixel; for 800×600 x spans -400..400,
            // y -300..300, depth -5000..5000.
            GL.Ortho(-_w / 2.0, _w / 2.0, -_h / 2.0, _h / 2.0, -5000, 5000);
            GL.MatrixMode(MatrixMode.Modelview);
        }

        public void OnResize(int width, int height)
        {
            Width = width;
            Height = height;
            UpdateProjection(Height, Width);
        }

        public void EnableLighting()
        {
            GL.Light(LightName.Light1, LightParameter.Ambient, LightAmbient);
            GL.Light(LightName.Light1, LightParameter.Diffuse, LightDiffuse);
            GL.Light(LightName.Light1, LightParameter.Position, LightPosition);
            GL.Enable(EnableCap.ColorMaterial);
            GL.ColorMaterial(MaterialFace.Front, ColorMaterialParameter.AmbientAndDiffuse);
            GL.Enable(EnableCap.Lighting);
            GL.Enable(EnableCap.Light1);
            GL.Enable(EnableCap.Normalize);
        }

        public void RenderScene()
        {
            try
            {
                // Eye and target share x and y, so the view looks straight down -Z; under
                // orthographic projection the distance of 150 does not change size.
                Vector3 eye = new Vector3(panX, panY, 150);           // eye position
                Vector3 at = new Vector3(panX, panY, 0);
                Vector3 up = new Vector3(0, 1, 0);								// up direction


                GL.Clear(ClearBufferMask.ColorBufferBit | ClearBufferMask.DepthBufferBit);
                GL.MatrixMode(MatrixMode.Modelview);

                Matrix4d lookat = Matrix4d.LookAt(eye.X, eye.Y, eye.Z,
                                       at.X, at.Y, at.Z,
                                       up.X, up.Y, up.Z);
                GL.LoadMatrix(ref lookat);
                // Turns the scene a quarter-turn about Z, so DrawMarker swaps the pan components
                // when placing the indicator.
                GL.Rotate(-90, Vector3d.UnitZ);

                // Drawn before UserControl applies the scale, so the indicator keeps a fixed size
                // at any zoom.
                DrawMarker(Height, Width);
                UserControl();             

                MAAssembly mechanism = MAGlobalClass.ActiveMechanism;
                // Read once, so parts, coordinate systems and trace all use the same frame.
                int frame = mechanism.CurrentFrame;
                
                foreach (MAPart part in mechanism.PartsList)
                    part.Draw(frame);

                DrawMarkers(frame);
                DrawTrace(frame);

                GL.PopMatrix();
            }
            catch (Exception ex)
            {
                // Any exception during drawing ends this frame at that point and is shown as a
                // message box.
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// With AlwaysShowTrace and ShowTrace set, every recorded segment of both trace lists is
        /// drawn. Otherwise, while tracing, only the segments between TraceStartFrame and the
        /// current frame are drawn. List indices are frame numbers.
        /// </summary>
        private void DrawTrace(int _frame)
        {
            if (MAGlobalClass.AlwaysShowTrace && MAGlobalClass.ShowTrace)
            {
                // Off so trace lines stay visible over part geometry.
                GL.Disable(EnableCap.DepthTest);

                // Joins each point to the next; a list with fewer than two points draws nothing.
                for (int i = 0; i < MAGlobalClass.TracePointList.Count - 1; i++)
                {
                    MAPoints p1 = MAGlobalClass.TracePointList[i];
                    MAPoints p2 = MAGlobalClass.TracePointList[i + 1];

                    GL.Color3(Color.Brown);
                    GL.LineWidth(2.5f);
                    GL.Begin(BeginMode.Lines);
                    GL.Vertex3(p1.X, p1.Y, p1.Z);
                    GL.Vertex3(p2.X, p2.Y, p2.Z);
                    GL.End();
                }

                for (int i = 0; i < MAGlobalClass.TracePointList1.Count - 1; i++)
                {
                    MAPoints p1 = MAGlobalClass.TracePointList1[i];
                    MAPoints p2 = MAGlobalClass.TracePointList1[i + 1];

                    GL.Color3(Color.DarkSlateBlue);
                    GL.LineWidth(2.5f);
                    GL.Begin(BeginMode.Lines);
                    GL.Vertex3(p1.X, p1.Y, p1.Z);
                    GL.Vertex3(p2.X, p2.Y, p2.Z);
                    GL.End();
                }

                GL.Enable(EnableCap.DepthTest);
            }
            else if (MAGlobalClass.ShowTrace && MAGlobalClass.IsTracing)
            {
                if ((MAGlobalClass.TracePointList.Count > 1) || (MAGlobalClass.TracePointList1.Count > 1))
                {
                    GL.Disable(EnableCap.DepthTest);

                    if (MAGlobalClass.PlayForward == true)
                    {
                        // Forward play: start 10, frame 14 draws segments 10-11 through 13-14,
                        // four in all.
                        for (int i = MAGlobalClass.TraceStartFrame + 1; i <= _frame; i++)
                        {
                            MAPoints p1 = MAGlobalClass.TracePointList[i - 1];
                            MAPoints p2 = MAGlobalClass.TracePointList[i];

                            GL.Color3(Color.Brown);
                            GL.LineWidth(2.5f);
                            GL.Begin(BeginMode.Lines);
                            GL.Vertex3(p1.X, p1.Y, p1.Z);
                            GL.Vertex3(p2.X, p2.Y, p2.Z);
                            GL.End();
                        }

                        if (MAGlobalClass.TracePointList1.Count > 1)
                        {
                            for (int i = MAGlobalClass.TraceStartFrame + 1; i <= _frame; i++)
                            {
                                MAPoints p1 = MAGlobalClass.TracePointList1[i - 1];
                                MAPoints p2 = MAGlobalClass.TracePointList1[i];

                                GL.Color3(Color.DarkSlateBlue);
                                GL.LineWidth(2.5f);
                                GL.Begin(BeginMode.Lines);
                                GL.Vertex3(p1.X, p1.Y, p1.Z);
                                GL.Vertex3(p2.X, p2.Y, p2.Z);
                                GL.End();
                            }
                        }
                    }
                    else
                    {
                        // Reverse play: start 10, frame 7 draws 10-9, 9-8 and 8-7.
                        for (int i = MAGlobalClass.TraceStartFrame; i > _frame; i--)
                        {
                            MAPoints p1 = MAGlobalClass.TracePointList[i];
                            MAPoints p2 = MAGlobalClass.TracePointList[i - 1];

                            GL.Color3(Color.Brown);
                            GL.LineWidth(2.5f);
                            GL.Begin(BeginMode.Lines);
                            GL.Vertex3(p1.X, p1.Y, p1.Z);
                            GL.Vertex3(p2.X, p2.Y, p2.Z);
                            GL.End();
                        }

                        if (MAGlobalClass.TracePointList1.Count > 1)
                        {
                            for (int i = MAGlobalClass.TraceStartFrame; i > _frame; i--)
                            {
                                MAPoints p1 = MAGlobalClass.TracePointList1[i];
                                MAPoints p2 = MAGlobalClass.TracePointList1[i - 1];

                                GL.Color3(Color.DarkSlateBlue);
                                GL.LineWidth(2.5f);
                                GL.Begin(BeginMode.Lines);
                                GL.Vertex3(p1.X, p1.Y, p1.Z);
                                GL.Vertex3(p2.X, p2.Y, p2.Z);
                                GL.End();
                            }
                        }
                    }

                    GL.Enable(EnableCap.DepthTest);
                }
            }
        }

        private void DrawMarkers(int _frame)
        {
            MAAssembly mechanism = MAGlobalClass.ActiveMechanism;

            // Off so each part's coordinate system draws on top of the part geometry.
            GL.Disable(EnableCap.DepthTest);
            foreach (MAPart part in mechanism.PartsList)
                part.DrawCoordSys(_frame);
            GL.Enable(EnableCap.DepthTest);
        }

        /// <summary>
        /// OpenGL multiplies onto the current matrix, so vertices turn about Y first, then about X,
        /// then are scaled about the origin.
        /// </summary>
        internal void UserControl()
        {
            GL.Scale(zoomlevel, zoomlevel, zoomlevel);

            GL.Rotate(-rotationy, Vector3d.UnitX);
            GL.Rotate(rotationx, Vector3d.UnitY);
        }

        /// <summary>
        /// With the pan offsets cancelled and the quarter-turn about Z, the translation lands at
        /// screen (-w/2+30, -h/2+30); for 800×600 that is (-370, -270), thirty units in from the
        /// lower-left corner at any pan.
        /// </summary>
        internal void DrawMarker(int _h, int _w)
        {
            GL.PushMatrix();
            GL.Translate(-panY + (_h / 2) - 30, panX - (_w / 2) + 30, 0);

            GL.PushMatrix();
            // Repeats UserControl's rotations so the indicator arrows follow the mechanism's
            // orientation.
            GL.Rotate(-rotationy, Vector3d.UnitX);
            GL.Rotate(rotationx, Vector3d.UnitY);

            GL.Color3(Color.Green);
            GL.LineWidth(5.0f);
            GL.Begin(BeginMode.Lines);
            GL.Vertex3(0, 0, 0);
            GL.Vertex3(-20, 0, 0);
            GL.End();

            // Turns local +Z to point along -X, so the 20-unit move along Z reaches the line's end
            // at (-20, 0, 0) before the cone is drawn.
            GL.Rotate(-90, Vector3d.UnitY);
            GL.Translate(0, 0, 20);
            ((MAShape)coneX).Draw();
            GL.PopMatrix();

            // Show Orientation Indicator for Y axis
            GL.PushMatrix();
            GL.Rotate(-rotationy, Vector3d.UnitX);
            GL.Rotate(rotationx, Vector3d.UnitY);

            GL.Color3(Color.Red);
            GL.LineWidth(5.0f);
            GL.Begin(BeginMode.Lines);
            GL.Vertex3(0, 0, 0);
            GL.Vertex3(0, 20, 0);
            GL.End();

            // Turns local +Z to +Y, so the cone lands at (0, 20, 0).
            GL.Rotate(-90, Vector3d.UnitX);
            GL.Translate(0, 0, 20);
            ((MAShape)coneX).Draw();
            GL.PopMatrix();

            // Show Orientation Indicator for Z axis
            GL.PushMatrix();
            GL.Rotate(-rotationy, Vector3d.UnitX);
            GL.Rotate(rotationx, Vector3d.UnitY);

            GL.Color3(Color.Blue);
            GL.LineWidth(5.0f);
            GL.Begin(BeginMode.Lines);
            GL.Vertex3(0, 0, 0);
            GL.Vertex3(0, 0, 20);
            GL.End();

            // Leaves +Z unchanged, so the cone lands at (0, 0, 20).
            GL.Rotate(90, Vector3d.UnitZ);
            GL.Translate(0, 0, 20);
            ((MAShape)coneX).Draw();
            GL.PopMatrix();

            GL.Translate(420 - panX, 190 - panY, 0);

            GL.PopMatrix();
        }
    }
}
