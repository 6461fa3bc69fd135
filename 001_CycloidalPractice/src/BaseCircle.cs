/*
 * Adds points at a radius of baseRadius every 10 degrees to the inherited trajectory, from 0
 * through 360, so the last point repeats the first.
 */
using System;

namespace CycloidalPractice
{
    class BaseCircle:MotionProfile
    {
        public BaseCircle()
        {
        }
        public BaseCircle(double _baseRadius)
        {
            baseRadius = _baseRadius;
        }
        public override void PopulateBaseCircle()
        {
            base.PopulateBaseCircle();
            MAPoint2D p;
            // Whole-number steps add exactly in double, so this gives 37 points.
            for (double teta = 0; teta <= 360; teta += 10)
            {
                p = new MAPoint2D(baseRadius * Math.Cos(teta * Math.PI / 180), baseRadius * Math.Sin(teta * Math.PI / 180));
                trajectory.Add(p);
            }
        }
    }
}
