using OpenTK.Graphics;
using OpenTK.Graphics.OpenGL;

namespace ValreNex
{
    /// <summary>
    /// Box centred on X and Y, spanning -lengthMax..lengthMax and -widthMax..widthMax, and
    /// 0..height in Z, so the full extents are twice the stored length and width.
    /// </summary>
    public class MACube : MAShape
    {
        public double LengthMax
        {
            get { return lengthMax; }
            set { lengthMax = value; }
        }

        public double WidthMax
        {
            get { return widthMax; }
            set { widthMax = value; }
        }
        public double Height
        {
            get { return height; }
            set { height = value; }
        }

        # region protected variables

        protected double lengthMax = 60; //!< Dimension of the longest side
        protected double widthMax = 40; //!< Dimension of the shortest side
        protected double height = 50; //!< Height of the cube

        # endregion

        #region public constructor

        //! Contructor of the MACube class
        /**
         *  \param _lengthMax dimension of the longest side of the cube
         *  \param _widthMax dimension of the shortest side of the cube
         *  \param _height height of the cube
         * */
        public MACube(double _lengthMax, double _widthMax, double _height)
        {
            this.lengthMax = _lengthMax;
            this.widthMax = _widthMax;
            this.height = _height;
        }

        public MACube()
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
            // The matrix is pushed and popped without any transform in between, so the current
            // matrix is left as it was.
            GL.PushMatrix();
            GL.Begin(PrimitiveType.Quads);
            //face 1 right
            GL.Normal3(1, 0, 0);
            // Each face is one quad with one normal set before its four vertices; with the
            // defaults 60, 40, 50 this face sits at x = 60 from y = -40 to 40.
            GL.Vertex3(lengthMax, widthMax, 0);
            GL.Vertex3(lengthMax, widthMax, height);
            GL.Vertex3(lengthMax, (-1) * widthMax, height);
            GL.Vertex3(lengthMax, (-1) * widthMax, 0);
            //face 2 front
            GL.Normal3(0, 1, 0);
            GL.Vertex3(lengthMax, widthMax, 0);
            GL.Vertex3(lengthMax, widthMax, height);
            GL.Vertex3(-1 * lengthMax, widthMax, height);
            GL.Vertex3(-1 * lengthMax, widthMax, 0);
            //face 3 left
            GL.Normal3(-1, 0, 0);
            GL.Vertex3(-1 * lengthMax, widthMax, 0);
            GL.Vertex3(-1 * lengthMax, widthMax, height);
            GL.Vertex3(-1 * lengthMax, (-1) * widthMax, height);
            GL.Vertex3(-1 * lengthMax, (-1) * widthMax, 0);
            //face 4 back
            GL.Normal3(0, -1, 0);
            GL.Vertex3(lengthMax, (-1) * widthMax, 0);
            GL.Vertex3(lengthMax, (-1) * widthMax, height);
            GL.Vertex3((-1) * lengthMax, (-1) * widthMax, height);
            GL.Vertex3((-1) * lengthMax, (-1) * widthMax, 0);
            //face 5 top
            GL.Normal3(0, 0, 1);
            GL.Vertex3(lengthMax, widthMax, height);
            GL.Vertex3(lengthMax, (-1) * widthMax, height);
            GL.Vertex3((-1) * lengthMax, (-1) * widthMax, height);
            GL.Vertex3((-1) * lengthMax, widthMax, height);
            //face 6 bottom
            GL.Normal3(0, 0, -1);
            GL.Vertex3(lengthMax, widthMax, 0);
            GL.Vertex3(lengthMax, (-1) * widthMax, 0);
            GL.Vertex3((-1) * lengthMax, (-1) * widthMax, 0);
            GL.Vertex3((-1) * lengthMax, widthMax, 0);

            GL.End();
            GL.PopMatrix();
        }

        #endregion
    }
}
