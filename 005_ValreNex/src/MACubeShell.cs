/*
 * Draws a hollow rectangular tube as immediate-mode quads. It has four inner walls at x =
 * ±lengthMin and y = ±widthMin and four outer walls at ±lengthMax and ±widthMax, all running from
 * z = 0 to height, with a flat ring closing each end. It reuses the outer extents and height held
 * by MACube and adds the inner extents, so every wall is centred on the origin and each extent is
 * a half-size. Each quad gets one normal before its four vertices: inner walls face the hollow
 * middle and outer walls face away from it.
 */
using OpenTK.Graphics;
using OpenTK.Graphics.OpenGL;

namespace ValreNex
{
    public class MACubeShell : MACube
    {
        #region private properties

        /// <summary>
        /// Inner half-extent along X. The parameterless constructor leaves this at 0, and the inner
        /// walls then collapse to zero-area quads on the Z axis.
        /// </summary>
        private double lengthMin;
        private double widthMin;

        #endregion

        #region public constructor

        public double LengthMin
        {
            get { return lengthMin; }
            set { lengthMin = value; }
        }

        public double WidthMin
        {
            get { return widthMin; }
            set { widthMin = value; }
        }

        //! Contructor of the MACubeShell class
        /**
         *  \param _lengthMin inner dimension of the longest side of the shell
         *  \param _lengthMax dimension of the longest side of the cube
         *  \param _widthMin inner dimension of the shortest side of the shell
         *  \param _widthMax dimension of the shortest side of the cube
         *  \param _height height of the cube
         * */
        public MACubeShell(double _lengthMin, double _lengthMax, double _widthMin, double _widthMax, double _height)
        {
            // MACube's field initializers have already set the 60/40/50 defaults by this point;
            // these assignments overwrite them. Nothing here checks that each Min value is below
            // its Max value.
            this.lengthMin = _lengthMin;
            this.lengthMax = _lengthMax;
            this.widthMin = _widthMin;
            this.widthMax = _widthMax;
            this.height = _height;
        }

        /// <summary>
        /// Keeps MACube's defaults (60, 40, 50) for the outer box and leaves both inner extents at
        /// 0.
        /// </summary>
        public MACubeShell()
        {
        }
        #endregion

        #region Public methodes

        //! Function to view the Cube.
        /**!
         *    This function draw the cube between the 6 faces in the three dimentionable space.
         * */
        public override void Draw()
        {
            GL.PushMatrix();
            GL.Begin(PrimitiveType.Quads);
            //face 1 right
            GL.Normal3(-1, 0, 0);
            // This is the inner wall at x = +lengthMin; its normal (-1, 0, 0) points back toward
            // the axis, into the hollow.
            GL.Vertex3(lengthMin, widthMin, 0);
            GL.Vertex3(lengthMin, widthMin, height);
            GL.Vertex3(lengthMin, (-1) * widthMin, height);
            GL.Vertex3(lengthMin, (-1) * widthMin, 0);
            //face 1' right (déjà inversé!)
            GL.Normal3(0, -1, 0);
            GL.Vertex3(lengthMin, widthMin, 0);
            GL.Vertex3(lengthMin, widthMin, height);
            GL.Vertex3(-1 * lengthMin, widthMin, height);
            GL.Vertex3(-1 * lengthMin, widthMin, 0);
            //face 2' front (déjà inversé!)
            GL.Normal3(1, 0, 0);
            GL.Vertex3(-1 * lengthMin, widthMin, 0);
            GL.Vertex3(-1 * lengthMin, widthMin, height);
            GL.Vertex3(-1 * lengthMin, (-1) * widthMin, height);
            GL.Vertex3(-1 * lengthMin, (-1) * widthMin, 0);
            //face 2 front
            GL.Normal3(0, 1, 0);
            GL.Vertex3(lengthMin, (-1) * widthMin, 0);
            GL.Vertex3(lengthMin, (-1) * widthMin, height);
            GL.Vertex3((-1) * lengthMin, (-1) * widthMin, height);
            GL.Vertex3((-1) * lengthMin, (-1) * widthMin, 0);

            //face 3 right
            GL.Normal3(1, 0, 0);
            // The outer walls start here; they use the same vertices as MACube's four sides, with
            // outward normals.
            GL.Vertex3(lengthMax, widthMax, 0);
            GL.Vertex3(lengthMax, widthMax, height);
            GL.Vertex3(lengthMax, (-1) * widthMax, height);
            GL.Vertex3(lengthMax, (-1) * widthMax, 0);
            //face 3' right
            GL.Normal3(0, 1, 0);
            GL.Vertex3(lengthMax, widthMax, 0);
            GL.Vertex3(lengthMax, widthMax, height);
            GL.Vertex3(-1 * lengthMax, widthMax, height);
            GL.Vertex3(-1 * lengthMax, widthMax, 0);
            //face 4' front
            GL.Normal3(-1, 0, 0);
            GL.Vertex3(-1 * lengthMax, widthMax, 0);
            GL.Vertex3(-1 * lengthMax, widthMax, height);
            GL.Vertex3(-1 * lengthMax, (-1) * widthMax, height);
            GL.Vertex3(-1 * lengthMax, (-1) * widthMax, 0);
            //face 4 front
            GL.Normal3(0, -1, 0);
            GL.Vertex3(lengthMax, (-1) * widthMax, 0);
            GL.Vertex3(lengthMax, (-1) * widthMax, height);
            GL.Vertex3((-1) * lengthMax, (-1) * widthMax, height);
            GL.Vertex3((-1) * lengthMax, (-1) * widthMax, 0);

            //face 5 top
            GL.Normal3(0, 0, -1);
            // The z = 0 end ring is split into four quads facing -Z. Two end strips span the full
            // width between x = lengthMin and lengthMax (and the mirrored side), and two side
            // strips lie between widthMin and widthMax for x within ±lengthMin. With 50/60/30/40
            // the strips cover 2·(10·80) + 2·(100·10) = 3600, which equals 120·80 − 100·60.
            GL.Vertex3(lengthMax, widthMax, 0);
            GL.Vertex3(lengthMin, widthMax, 0);
            GL.Vertex3(lengthMin, (-1) * widthMax, 0);
            GL.Vertex3(lengthMax, (-1) * widthMax, 0);

            GL.Normal3(0, 0, -1);
            GL.Vertex3(lengthMin, widthMax, 0);
            GL.Vertex3(lengthMin, widthMin, 0);
            GL.Vertex3((-1) * lengthMin, widthMin, 0);
            GL.Vertex3((-1) * lengthMin, widthMax, 0);

            GL.Normal3(0, 0, -1);
            GL.Vertex3((-1) * lengthMax, widthMax, 0);
            GL.Vertex3((-1) * lengthMin, widthMax, 0);
            GL.Vertex3((-1) * lengthMin, (-1) * widthMax, 0);
            GL.Vertex3((-1) * lengthMax, (-1) * widthMax, 0);

            GL.Normal3(0, 0, -1);
            GL.Vertex3((-1) * lengthMin, (-1) * widthMax, 0);
            GL.Vertex3((-1) * lengthMin, (-1) * widthMin, 0);
            GL.Vertex3(lengthMin, (-1) * widthMin, 0);
            GL.Vertex3(lengthMin, (-1) * widthMax, 0);
            //face 5 bot
            GL.Normal3(0, 0, 1);
            // The z = height ring repeats the same four quads with the +Z normal.
            GL.Vertex3(lengthMax, widthMax, height);
            GL.Vertex3(lengthMin, widthMax, height);
            GL.Vertex3(lengthMin, (-1) * widthMax, height);
            GL.Vertex3(lengthMax, (-1) * widthMax, height);

            GL.Normal3(0, 0, 1);
            GL.Vertex3(lengthMin, widthMax, height);
            GL.Vertex3(lengthMin, widthMin, height);
            GL.Vertex3((-1) * lengthMin, widthMin, height);
            GL.Vertex3((-1) * lengthMin, widthMax, height);

            GL.Normal3(0, 0, 1);
            GL.Vertex3((-1) * lengthMax, widthMax, height);
            GL.Vertex3((-1) * lengthMin, widthMax, height);
            GL.Vertex3((-1) * lengthMin, (-1) * widthMax, height);
            GL.Vertex3((-1) * lengthMax, (-1) * widthMax, height);

            GL.Normal3(0, 0, 1);
            GL.Vertex3((-1) * lengthMin, (-1) * widthMax, height);
            GL.Vertex3((-1) * lengthMin, (-1) * widthMin, height);
            GL.Vertex3(lengthMin, (-1) * widthMin, height);
            GL.Vertex3(lengthMin, (-1) * widthMax, height);
            GL.End();
            GL.PopMatrix();
        }

        #endregion
    }
}
