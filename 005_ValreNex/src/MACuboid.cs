using OpenTK.Graphics.OpenGL;
using System.Drawing;

namespace ValreNex
{
    /// <summary>
    /// Clase que dibuja un paralelepípedo (cubo)
    /// </summary>
    public class MACuboid : MAShape
    {
        /// <summary>
        /// Valor máximo de la longitud
        /// </summary>
        protected double lengthMax;
        /// <summary>
        /// Valor máximo de la anchura
        /// </summary>
        protected double widthMax;
        /// <summary>
        /// Valor de la altura
        /// </summary>
        protected double height;
        /// <summary>
        /// color del material
        /// </summary>
        protected Color color;

        /// <summary>
        /// longitud maxima del paralelepipedo
        /// </summary>
        public double LengthMax
        {
            get { return lengthMax; }
            set { lengthMax = value; }
        }
        /// <summary>
        /// ancho maximo del paralelepipedo
        /// </summary>
        public double WidthMax
        {
            get { return widthMax; }
            set { widthMax = value; }
        }
        /// <summary>
        /// altura de la figura
        /// </summary>
        public double Height
        {
            get { return height; }
            set { height = value; }
        }

        /// <summary>
        /// Color del material
        /// </summary>
        public Color ShapeColor
        {
            get { return color; }
            set { color = value; }
        }

        /// <summary>
        /// función que asigana los valores de la instancia
        /// </summary>
        /// <param name="length">longitud del cubo</param>
        /// <param name="width">ancho del cubo </param>
        /// <param name="height">alto del cubo</param>
        public MACuboid(double length, double width, double height)
        {
            lengthMax = length;
            widthMax = width;
            this.height = height;
            // Color.Empty tells Draw to leave the current GL colour unchanged.
            color = Color.Empty;
        }
        /// <summary>
        /// función del constructor de la clase
        /// </summary>
        public MACuboid()
        { }
        /// <summary>
        /// función que dibuja un paralelepipedo
        /// </summary>
        public override void Draw()
        {
            GL.PushMatrix();

            GL.Begin(BeginMode.Quads);
            // Color.Empty means no colour was set, so the current GL colour is kept; only an
            // explicit colour overrides it.
            if (color != Color.Empty) GL.Color3(color);
            // The box spans from the origin to (lengthMax, widthMax, height), and each face is
            // given a constant axis-aligned normal.
            GL.Normal3(1, 0, 0);
            GL.Vertex3(lengthMax, widthMax, 0);
            GL.Vertex3(lengthMax, widthMax, height);
            GL.Vertex3(lengthMax, 0, height);
            GL.Vertex3(lengthMax, 0, 0);

            GL.Normal3(0, 0, 1);
            GL.Vertex3(0, 0, height);
            GL.Vertex3(lengthMax, 0, height);
            GL.Vertex3(lengthMax, widthMax, height);
            GL.Vertex3(0, widthMax, height);

            GL.Normal3(0, -1, 0);
            GL.Vertex3(0, 0, 0);
            GL.Vertex3(lengthMax, 0, 0);
            GL.Vertex3(lengthMax, 0, height);
            GL.Vertex3(0, 0, height);

            GL.Normal3(-1, 0, 0);
            GL.Vertex3(0, 0, 0);
            GL.Vertex3(0, 0, height);
            GL.Vertex3(0, widthMax, height);
            GL.Vertex3(0, widthMax, 0);

            GL.Normal3(0, 0, -1);
            GL.Vertex3(0, 0, 0);
            GL.Vertex3(lengthMax, 0, 0);
            GL.Vertex3(lengthMax, widthMax, 0);
            GL.Vertex3(0, widthMax, 0);

            GL.Normal3(0, 1, 0);
            GL.Vertex3(0, widthMax, 0);
            GL.Vertex3(0, widthMax, height);
            GL.Vertex3(lengthMax, widthMax, height);
            GL.Vertex3(lengthMax, widthMax, 0);

            GL.End();
            GL.PopMatrix();
        }
    }
}
