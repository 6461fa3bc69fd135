using OpenTK;
using OpenTK.Graphics.OpenGL;

namespace ValreNex
{
    /// <summary>
    /// Class MAShape to draw graphical objects (Shapes) on the screen
    /// </summary>
    public abstract class MAShape
    {
        /// <summary>
        /// Nothing shown here reads transf while drawing.
        /// </summary>
        protected Matrix4d transf;

        /// <summary>
        /// Get or sets the transformation of the Shape
        /// </summary>
        public Matrix4d Transf
        {
            get { return this.transf; }
            set { this.transf = value; }
        }

        /// <summary>
        /// Draws the Shape
        /// </summary>
        public virtual void Draw()
        {
        }

        /// <summary>
        /// Initialize the Shape
        /// </summary>
        protected MAShape()
        {
        }
    }
}
