/*
 * Holds a 2D point or direction as two doubles and provides vector arithmetic on it. The operators
 * and Normalize return a new Vector each time and leave their operands unchanged, while RotateBy
 * changes the instance it is called on. Normalize builds on magnitude and the scalar * operator.
 */
using System;

namespace VectorDiagramsV2
{
    /// <summary>
    /// 2D vector class 
    /// </summary>
    public class Vector
    {
        private double x = 0;
        private double y = 0;

        #region Properties
        public double X
        {
            get { return x; }
            set { x = value; }
        }
        
        public double Y
        {
            get { return y; }
            set { y = value; }
        }
        #endregion

        public Vector()
        {
            x = 0;
            y = 0;
        }

        public Vector(double _x, double _y)
        {
            x = _x;
            y = _y;
        }

        public static Vector operator -(Vector _vectorA, Vector _vectorB)
        {
            Vector temp = new Vector();

            temp.X = _vectorA.X - _vectorB.X;
            temp.Y = _vectorA.Y - _vectorB.Y;

            return temp;
        }

        public static Vector operator +(Vector _vectorA, Vector _vectorB)
        {
            Vector temp = new Vector();

            temp.X = _vectorA.X + _vectorB.X;
            temp.Y = _vectorA.Y + _vectorB.Y;

            return temp;
        }


        public static Vector operator *(Vector _vectorA, double _scalar)
        {
            Vector temp = new Vector();

            temp.X = _vectorA.X * _scalar;
            temp.Y = _vectorA.Y * _scalar;

            return temp;
        }

        /// <summary>
        /// Dividing by zero follows double rules, giving infinities or NaN rather than throwing.
        /// </summary>
        public static Vector operator /(Vector _vectorA, double _scalar)
        {
            Vector temp = new Vector();

            temp.X = _vectorA.X / _scalar;
            temp.Y = _vectorA.Y / _scalar;

            return temp;
        }

        /// <summary>
        /// Reads only _direction, not this instance, and multiplies it by the reciprocal of its
        /// length; e.g. (3,4) has magnitude 5 and becomes (0.6,0.8). A zero vector gives an
        /// infinite reciprocal and NaN components.
        /// </summary>
        public Vector Normalize(Vector _direction)
        {

            Vector tempDirection = _direction;
            double magnitude = tempDirection.magnitude();
            double inverseMagnitude = 1.0 / magnitude;
            return tempDirection * inverseMagnitude;
        }

        // returns the magnitude of the vector
        public double magnitude()
        {
            return Math.Sqrt(x * x + y * y);
        }

        // rotates this vector in place, counter-clockwise by _angle radians
        public void RotateBy(double _angle)
        {
            // The new x waits in tempX because computing y still needs the old x; e.g. (1,0)
            // rotated by π/2 gives about (0,1).
            double tempX = x * Math.Cos(_angle) - y * Math.Sin(_angle);
            y = x * Math.Sin(_angle) + y * Math.Cos(_angle);
            x = tempX;
        }
    }

}
