/*
 * Draws a coordinate-axis gizmo at the current origin. It draws a red X line, a green Y line and a
 * blue Z line, each axisSize long, and caps each line with a cone whose radius is twice the line
 * width and whose height is four times it. The static Draw takes both sizes as arguments, while
 * the instance Draw uses the values stored by the constructor; both make the same immediate-mode
 * calls. Each cone is placed by pushing the matrix, turning the cone's +Z build direction onto the
 * axis, moving it out to the tip, and popping the matrix so later drawing is unaffected.
 */
using OpenTK.Graphics.OpenGL;

namespace ValreNex
{
    public class MAAxes : MAShape
    {
        float axisSize;
        float lineWidth;
        public MAAxes(float _axisSize, float _lineWidth)
        {
            this.axisSize = _axisSize;
            this.lineWidth = _lineWidth;
        }

        public static void Draw(float _axisSize, float _lineWidth)
        {
            GL.LineWidth(_lineWidth);
            GL.Begin(PrimitiveType.Lines);
            GL.Color3(1.0, 0.0, 0.0);
            GL.Vertex3(0, 0, 0);
            GL.Vertex3(_axisSize, 0.0, 0.0);
            GL.End();

            GL.Color3(0.0, 1.0, 0.0);
            GL.Begin(PrimitiveType.Lines);
            GL.Vertex3(0, 0, 0);
            GL.Vertex3(0.0, _axisSize, 0.0);
            GL.End();

            GL.Color3(0.0, 0.0, 1.0);
            GL.Begin(PrimitiveType.Lines);
            GL.Vertex3(0, 0, 0);
            GL.Vertex3(0, 0, _axisSize);
            GL.End();

            // Draw axis cones
            MACone aCone = new MACone(_lineWidth * 2, _lineWidth * 4);

            // X-Axis
            GL.Color3(1.0, 0.0, 0.0);

            GL.PushMatrix();
            // Rotating +90° about Y turns +Z onto +X, so the translate along Z that follows moves
            // the cone to the X line's tip; the rotate must come first for the offset to follow
            // the rotated axis.
            GL.Rotate(90.0, 0.0, 1.0, 0.0);
            GL.Translate(0.0, 0.0, _axisSize);
            aCone.Draw();
            GL.PopMatrix();

            // Y-Axis
            GL.Color3(0.0, 1.0, 0.0);
            GL.PushMatrix();
            // Rotating -90° about X turns +Z onto +Y, which puts this cone at the Y tip.
            GL.Rotate(-90.0, 1.0, 0.0, 0.0);
            GL.Translate(0.0, 0.0, _axisSize);
            aCone.Draw();
            GL.PopMatrix();

            // Z-Axis
            GL.Color3(0.0, 0.0, 1.0);
            GL.PushMatrix();
            // The cone is already built along +Z, so only the offset is needed.
            GL.Translate(0.0, 0.0, _axisSize);
            aCone.Draw();
            GL.PopMatrix();
        }

        public override void Draw()
        {
            GL.LineWidth(lineWidth);
            GL.Color3(1.0, 0.0, 0.0);
            GL.Begin(PrimitiveType.Lines);
            GL.Vertex3(0, 0, 0);
            GL.Vertex3(axisSize, 0.0, 0.0);
            GL.End();

            GL.Color3(0.0, 1.0, 0.0);
            GL.Begin(PrimitiveType.Lines);
            GL.Vertex3(0, 0, 0);
            GL.Vertex3(0.0, axisSize, 0.0);
            GL.End();

            GL.Color3(0.0, 0.0, 1.0);
            GL.Begin(PrimitiveType.Lines);
            GL.Vertex3(0, 0, 0);
            GL.Vertex3(0, 0, axisSize);
            GL.End();

            // Draw axis cones
            MACone aCone = new MACone(lineWidth * 2, lineWidth * 4);

            // X-Axis
            GL.Color3(1.0, 0.0, 0.0);

            GL.PushMatrix();
            GL.Rotate(90.0, 0.0, 1.0, 0.0);
            GL.Translate(0.0, 0.0, axisSize);
            aCone.Draw();
            GL.PopMatrix();

            // Y-Axis
            GL.Color3(0.0, 1.0, 0.0);
            GL.PushMatrix();
            GL.Rotate(-90.0, 1.0, 0.0, 0.0);
            GL.Translate(0.0, 0.0, axisSize);
            aCone.Draw();
            GL.PopMatrix();

            // Z-Axis
            GL.Color3(0.0, 0.0, 1.0);
            GL.PushMatrix();
            GL.Translate(0.0, 0.0, axisSize);
            aCone.Draw();
            GL.PopMatrix();
        }
    }
}
