/*
 * Computes plot points for a cam whose follower rises linearly from initialValue to finalValue
 * over the rise angle. The methods ending in 2 compute the fall back over descentAngle, which
 * starts finalAngle + dwellAngle degrees in. Each override first calls its matching base method
 * and then appends MAPoint2D points to the inherited trajectory lists. Displacement, velocity and
 * acceleration diagrams are angle-versus-value points, while the cam-profile methods turn the
 * motion into x-y points around the origin for knife-edge and roller followers, with and without
 * offset. Roller methods also fill trajectory2, and offset methods fill trajectory3 with the foot
 * of the perpendicular from the origin to the follower line. Angles are stored in degrees and
 * converted to radians at each trigonometric call.
 */
using System;

namespace CycloidalPractice
{
    /// <summary>
    /// Constant-velocity motion: displacement changes by the same stepY for every stepAngle, so the
    /// velocity diagram is one flat level per segment and acceleration appears only at segment
    /// ends.
    /// </summary>
    public class ConstantVelocityProfile : MotionProfile
    {
        /// <summary>
        /// Assigns no fields of its own, so every field a Populate method reads must be set some
        /// other way before that method runs.
        /// </summary>
        public ConstantVelocityProfile()
            : base()
        {
        }

        /// <summary>
        /// Copies each argument into the inherited field of the same name. noOfDivisions divides
        /// every step size, so it must be positive: double division by zero yields infinity or NaN
        /// rather than an exception.
        /// </summary>
        public ConstantVelocityProfile(double _initialAngle, double _finalAngle, double _initialValue,
            double _finalValue, int _noOfDivisions, double _rpm, double _dwellAngle, double _descentAngle,
            double _baseRadius, double _offset, double _rollerRadius)
        {
            initialAngle = _initialAngle;
            finalAngle = _finalAngle;
            initialValue = _initialValue;
            finalValue = _finalValue;
            noOfDivisions = _noOfDivisions;
            dwellAngle = _dwellAngle;
            descentAngle = _descentAngle;
            rpm = _rpm;
            baseRadius = _baseRadius;
            offset = _offset;
            rollerRadius = _rollerRadius;
        }

        public override void PopulateDisplacementTrajectory()
        {
            base.PopulateDisplacementTrajectory();
            // Yields noOfDivisions + 1 evenly spaced (angle, displacement) points. Example: 0 to
            // 90 degrees, 0 to 20, 4 divisions gives steps of 22.5 degrees and 5 units: (0,0),
            // (22.5,5), ..., (90,20).
            double deltaY = finalValue - initialValue;
            double deltaAngle = finalAngle - initialAngle;
            double stepAngle = deltaAngle / noOfDivisions;
            double stepY = deltaY / noOfDivisions;
            double angularVelocity = 2 * Math.PI * rpm / 60; // in rad/s

            MAPoint2D p1;

            for (int i = 0; i <= noOfDivisions; i++)
            {
                // Deriving angle and y from i rather than by repeated addition avoids accumulated
                // rounding, so the last point lands on finalAngle and finalValue.
                double angle = initialAngle + i * stepAngle;
                double y = initialValue + i * stepY;
                p1 = new MAPoint2D(angle, y);
                trajectory.Add(p1);
            }
        }

        /// <summary>
        /// Starts at finalAngle + dwellAngle and steps y down from finalValue by stepY, reaching
        /// initialValue after noOfDivisions steps. Example: finalAngle 90, dwell 30, descent 60, 3
        /// divisions gives angles 120, 140, 160, 180.
        /// </summary>
        public override void PopulateDisplacementTrajectory2()
        {
            base.PopulateDisplacementTrajectory2();
            double deltaY = finalValue - InitialValue;
            double deltaAngle = descentAngle;
            double stepAngle = deltaAngle / noOfDivisions;
            double stepY = deltaY / noOfDivisions;

            MAPoint2D p1;

            for (int i = 0; i <= noOfDivisions; i++)
            {
                double angle = (finalAngle + dwellAngle) + i * stepAngle;
                double y = finalValue - i * stepY;
                p1 = new MAPoint2D(angle, y);
                trajectory.Add(p1);
            }
        }

        public override void PopulateVelocityTrajectory()
        {
            base.PopulateVelocityTrajectory();
            double deltaY = finalValue - initialValue;
            double deltaAngle = finalAngle - initialAngle;
            double stepAngle = deltaAngle / noOfDivisions;
            double stepY = deltaY / noOfDivisions;
            double angularVelocity = 2 * Math.PI * rpm / 60; // in rad/s
            // deltaY divided by the rise angle in radians, times the angular velocity in rad/s,
            // gives the constant follower speed. Example: rise 20 over 90 degrees at 60 rpm gives
            // omega = 2π ≈ 6.283 and 20 / (π/2) ≈ 12.73, so vel ≈ 80.
            double vel = (deltaY * angularVelocity * 180) / (deltaAngle * Math.PI);

            // Four points draw a step: a jump from the baseline initialValue up to vel at
            // initialAngle, the flat speed, and a drop back to the baseline at finalAngle.
            MAPoint2D p1 = new MAPoint2D(initialAngle, initialValue); ;

            trajectory.Add(p1);

            p1 = new MAPoint2D(initialAngle, vel);
            trajectory.Add(p1);

            p1 = new MAPoint2D(finalAngle, vel);
            trajectory.Add(p1);

            p1 = new MAPoint2D(finalAngle, initialValue);
            trajectory.Add(p1);
        }

        public override void PopulateVelocityTrajectory2()
        {
            base.PopulateVelocityTrajectory2();
            double deltaY = finalValue - initialValue;
            double deltaAngle = descentAngle;
            double stepAngle = deltaAngle / noOfDivisions;
            double stepY = deltaY / noOfDivisions;
            double angularVelocity = 2 * Math.PI * rpm / 60; // in rad/s
            // Uses the same positive deltaY, now over descentAngle, so a shorter descent gives a
            // larger magnitude. The points below place the return at -vel.
            double vel = (deltaY * angularVelocity * 180) / (deltaAngle * Math.PI);

            MAPoint2D p1 = new MAPoint2D(finalAngle + dwellAngle, initialValue); ;

            trajectory.Add(p1);

            p1 = new MAPoint2D(finalAngle + dwellAngle, -vel);
            trajectory.Add(p1);

            p1 = new MAPoint2D(finalAngle + dwellAngle + descentAngle, -vel);
            trajectory.Add(p1);

            p1 = new MAPoint2D(finalAngle + dwellAngle + descentAngle, initialValue);
            trajectory.Add(p1);
        }

        public override void PopulateAccelerationTrajectory()
        {
            base.PopulateAccelerationTrajectory();
            // Shows only the jumps at the two ends of the rise, as vertical segments up to 10 and
            // down to -10. These fixed heights do not depend on rpm or the motion size, and the
            // line between them lies on the baseline initialValue.
            MAPoint2D p1 = new MAPoint2D(initialAngle, 10);
            trajectory.Add(p1);

            p1 = new MAPoint2D(initialAngle, initialValue);
            trajectory.Add(p1);

            p1 = new MAPoint2D(finalAngle, initialValue);
            trajectory.Add(p1);
            
            p1 = new MAPoint2D(finalAngle, -10);
            trajectory.Add(p1);
        }

        public override void PopulateAccelerationTrajectory2()
        {
            base.PopulateAccelerationTrajectory2();
            // Mirrors the rise: -10 at the start of the descent and 10 at its end.
            MAPoint2D p1 = new MAPoint2D(finalAngle + dwellAngle , -10);
            trajectory.Add(p1);

            p1 = new MAPoint2D(finalAngle + dwellAngle, initialValue);
            trajectory.Add(p1);

            p1 = new MAPoint2D(finalAngle + dwellAngle + descentAngle, initialValue ); 
            trajectory.Add(p1);

            p1 = new MAPoint2D(finalAngle + dwellAngle + descentAngle, 10 );
            trajectory.Add(p1);
        }

        public override void PopulateCamProfileKnifeEdgeZeroOffset()
        {
            base.PopulateCamProfileKnifeEdgeZeroOffset();
            
            double deltaY = finalValue - initialValue;
            double deltaAngle = finalAngle - initialAngle;
            double stepAngle = deltaAngle / noOfDivisions;
            double stepY = deltaY / noOfDivisions;
            double angularVelocity = 2 * Math.PI * rpm / 60; // in rad/s

            for (int i = 0; i <= noOfDivisions; i++)
            {
                double angle = initialAngle + i * stepAngle;
                double y = initialValue + i * stepY;
                // Polar to Cartesian with radius baseRadius + y. Adding π/2 puts angle 0 on the
                // positive y axis and turns positive angles counterclockwise. Example: baseRadius
                // 40 and y 0 give (0, 40) at angle 0 and (-40, 0) at angle 90, up to rounding.
                MAPoint2D p1 = new MAPoint2D((baseRadius + y) * Math.Cos((Math.PI / 2) + ((angle * Math.PI) / 180)), (baseRadius + y) * Math.Sin((Math.PI / 2) + ((angle * Math.PI) / 180)));
                trajectory.Add(p1);
            }
        }
        /// <summary>
        /// Applies the same polar mapping to the descent angles and falling displacements of
        /// PopulateDisplacementTrajectory2.
        /// </summary>
        public override void PopulateCamProfileKnifeEdgeZeroOffset2()
        {
            base.PopulateCamProfileKnifeEdgeZeroOffset2();

            double deltaY = finalValue - InitialValue;
            double deltaAngle = descentAngle;
            double stepAngle = deltaAngle / noOfDivisions;
            double stepY = deltaY / noOfDivisions;

            for (int i = 0; i <= noOfDivisions; i++)
            {
                double angle = (finalAngle + dwellAngle) + i * stepAngle;
                double y = finalValue - i * stepY;

                MAPoint2D p1 = new MAPoint2D((baseRadius + y) * Math.Cos((Math.PI / 2) + ((angle * Math.PI) / 180)), (baseRadius + y) * Math.Sin((Math.PI / 2) + ((angle * Math.PI) / 180)));
                trajectory.Add(p1);
            }
        }

        public override void PopulateCamProfileKnifeEdgeOffset()
        {
            base.PopulateCamProfileKnifeEdgeOffset();

            double deltaY = finalValue - initialValue;
            // The sweep covers finalAngle degrees starting from initialTheta, not finalAngle -
            // initialAngle.
            double deltaAngle = finalAngle;
            double stepAngle = deltaAngle / noOfDivisions;
            double stepY = deltaY / noOfDivisions;

            // initialTheta is the polar angle, in degrees, at which the base-circle point has x
            // equal to offset. offset must not exceed baseRadius, otherwise Math.Acos returns NaN.
            // Example: offset 10 and baseRadius 20 give 60.
            double initialTheta = Math.Acos(offset / baseRadius) * 180 / Math.PI;

            int i = 0;
            // The update clause runs after the body has incremented i and recomputes angle from i.
            // The body therefore sees initialTheta + i·stepAngle for i = 0 to noOfDivisions, and
            // the exact 120 check below depends on that product.
            for (double angle = initialTheta; i <= noOfDivisions; angle = initialTheta + i * stepAngle)
            {
                double y =initialValue + i * stepY;
                
                // (x1, y1) is the point on the base circle at the current polar angle.
                double x1 = baseRadius * Math.Cos((angle * Math.PI) / 180);
                double y1 = baseRadius * Math.Sin((angle * Math.PI) / 180);
                double a = offset;
                // XC1 and XC2 are the two slopes of lines through (x1, y1) at distance offset from
                // the origin. They are the roots of m²(x1² - a²) - 2·x1·y1·m + (y1² - a²) = 0,
                // written with both signs of the fraction flipped. Where x1² equals a², as at
                // initialTheta, the denominator vanishes and the slopes come out huge, infinite or
                // NaN depending on rounding.
                double XC1 = (-1 * x1 * y1 + a * Math.Sqrt(x1 * x1 + y1 * y1 - a * a)) / (a * a - x1 * x1);
                double XC2 = (-1 * x1 * y1 - a * Math.Sqrt(x1 * x1 + y1 * y1 - a * a)) / (a * a - x1 * x1);
                double Xc;
                // GM1 and GM2 are the points where each candidate line crosses the x axis (x1 -
                // y1/m). The branches below pick a line by which intercept is larger, whether both
                // intercepts share a sign, and the side of the x axis the base point lies on.
                double GM1 = ((-y1) / XC1) + x1;
                double GM2 = ((-y1) / XC2) + x1;
                double XcBig = GM1 > GM2 ? XC1 : XC2;
                double XcSmall = GM1 < GM2 ? XC1 : XC2;

                if (y1 >= 0)
                {
                    if (GM1 * GM2 > 0)
                        Xc = XcSmall;
                    else
                        Xc = XcBig;
                }
                else
                {
                    if (GM1 * GM2 > 0)
                        Xc = XcBig;
                    else
                        Xc = XcSmall;
                }
                

                // C2M1A is the slope perpendicular to the chosen line; the line y = C2M1A·x
                // through the origin meets the chosen line at the foot point.
                double C2M1A = -1 / Xc;

                // Solves C2M1A·x = y1 + Xc·(x - x1). Yi holds the x coordinate and Xi the y
                // coordinate, which is why trajectory3 receives (Yi, Xi).
                double Yi = (y1 - Xc * x1) / (C2M1A - Xc);
                double Xi = C2M1A * Yi;

                // Moves y units from the base point along the chosen line. Atan gives a direction
                // with non-negative x component, and the sign of Xi decides which way along the
                // line the point moves.
                double xr = x1 - y * Math.Cos(Math.Atan(Xc));
                double yr = y1 - y * Math.Sin(Math.Atan(Xc));

                if (Xi < 0)
                {
                    xr = x1 + y * Math.Cos(Math.Atan(Xc));
                    yr = y1 + y * Math.Sin(Math.Atan(Xc));
                }

                // This exact comparison applies only when the computed angle is exactly 120. It
                // then replaces the slope, foot point and follower point with values derived from
                // the polar angle of (x1, y1) and offset, always moving in the minus direction.
                if (angle == 120)
                {
                    double angle1 = Math.Atan(y1 / -x1) * 180 / Math.PI;
                    double angleA = 90 - angle1;
                    double angleC = 90 - 2 * angleA;
                    Xc = -Math.Atan((angleC * Math.PI) / 180);
                    Yi = offset * Math.Cos((180 - 2 * angle1) * Math.PI / 180);
                    Xi = offset * Math.Sin((180 - 2 * angle1) * Math.PI / 180);
                    xr = x1 - y * Math.Cos(Math.Atan(Xc));
                    yr = y1 - y * Math.Sin(Math.Atan(Xc));
                }

                // Each step adds one follower point to trajectory and one foot point to
                // trajectory3, so the two lists stay the same length.
                MAPoint2D p1 = new MAPoint2D(xr, yr);
                trajectory.Add(p1);
                p1 = new MAPoint2D(Yi, Xi);
                trajectory3.Add(p1);
                i++;
            }
        }
        public override void PopulateCamProfileKnifeEdgeOffset2()
        {
            base.PopulateCamProfileKnifeEdgeOffset2();

            double deltaY = finalValue - initialValue;
            double deltaAngle = descentAngle;
            double stepAngle = deltaAngle / noOfDivisions;
            double stepY = deltaY / noOfDivisions;

            double initialTheta = Math.Acos(offset / baseRadius) * 180 / Math.PI;

            int i = 0;
            // Adds stepAngle on each pass; the stepAngle/2 margin keeps the last point despite
            // accumulated rounding, giving noOfDivisions + 1 passes. With a zero descentAngle the
            // step is zero, angle never grows, and the loop does not end.
            for (double angle = initialTheta + finalAngle + dwellAngle ; angle <= initialTheta + finalAngle + dwellAngle + descentAngle + stepAngle / 2; angle += stepAngle)
            {                
                // i is counted separately because angle is accumulated; y falls from finalValue
                // toward initialValue.
                double y = finalValue - i * stepY;
                double angle1 = angle - finalAngle - dwellAngle - initialTheta;

                double x1 = baseRadius * Math.Cos((angle * Math.PI) / 180);
                double y1 = baseRadius * Math.Sin((angle * Math.PI) / 180);
                double a = offset;
                double XC1 = (-1 * x1 * y1 + a * Math.Sqrt(x1 * x1 + y1 * y1 - a * a)) / (a * a - x1 * x1);
                double XC2 = (-1 * x1 * y1 - a * Math.Sqrt(x1 * x1 + y1 * y1 - a * a)) / (a * a - x1 * x1);

                double Xc;
                double GM1 = ((-y1) / XC1) + x1;
                double GM2 = ((-y1) / XC2) + x1;
                double XcBig = GM1 > GM2 ? XC1 : XC2;
                double XcSmall = GM1 < GM2 ? XC1 : XC2;

                // Makes the same choice as the rise except when y1 is exactly zero, which here
                // follows the rules for negative y1.
                if (y1 <= 0)
                {
                    if (GM1 * GM2 > 0)
                        Xc = XcBig;
                    else
                        Xc = XcSmall;
                }
                else
                {
                    if (GM1 * GM2 > 0)
                        Xc = XcSmall;
                    else
                        Xc = XcBig;
                }

                double C2M1A = -1 / Xc;


                double Yi = (y1 - Xc * x1) / (C2M1A - Xc);
                double Xi = C2M1A * Yi;

                double xr, yr;

                // A vertical chosen line makes Xc infinite, and -1 divided by infinity is -0,
                // which compares equal to 0. This branch then moves the point straight down by y
                // instead of using the slope.
                if (C2M1A == 0)
                {
                    xr = x1;
                    yr = y1 - y;
                }
                else
                {
                    xr = x1 + y * Math.Cos(Math.Atan(Xc));
                    yr = y1 + y * Math.Sin(Math.Atan(Xc));
                }
                // By default the descent moves in the plus direction, opposite to the rise. This
                // check runs last, so a positive Xi switches to minus even after the vertical
                // case.
                if (Xi >0)
                {
                    xr = x1 - y * Math.Cos(Math.Atan(Xc));
                    yr = y1 - y * Math.Sin(Math.Atan(Xc));
                }

                MAPoint2D p1 = new MAPoint2D(xr, yr);
                trajectory.Add(p1);
                p1 = new MAPoint2D(Yi, Xi);
                trajectory3.Add(p1);
                i++;                
            }
        }

        public override void PopulateCamProfileRoller()
        {
            base.PopulateCamProfileRoller();

            double deltaY = finalValue - InitialValue;
            double deltaAngle = finalAngle;
            
            double stepAngle = deltaAngle / noOfDivisions;
            double stepY = deltaY / noOfDivisions;

            int i = 0;
            // Starts at 90 degrees so the rise begins on the positive y axis, as in the knife-edge
            // profiles. Both lists share each ray: trajectory gets radius baseRadius + y, and
            // trajectory2 gets the point rollerRadius farther out.
            for (double angle = 90; angle <= 90 + finalAngle + stepAngle / 2; angle += stepAngle)
            {
                double y = initialValue + i * stepY;
                double x = (rollerRadius + baseRadius + y) * Math.Cos(((angle * Math.PI) / 180));
                double yP = (rollerRadius + baseRadius + y) * Math.Sin(((angle * Math.PI) / 180));
                MAPoint2D p1 = new MAPoint2D(x, yP);
                trajectory2.Add(p1);

                x = (baseRadius + y) * Math.Cos(((angle * Math.PI) / 180));
                yP = (baseRadius + y) * Math.Sin(((angle * Math.PI) / 180));
                p1 = new MAPoint2D(x, yP);
                trajectory.Add(p1);

                i++;
            }
        }
        public override void PopulateCamProfileRoller2()
        {
            base.PopulateCamProfileRoller2();

            double deltaY = finalValue - InitialValue;
            double deltaAngle = descentAngle;
            
            double stepAngle = deltaAngle / noOfDivisions;
            double stepY = deltaY / noOfDivisions;

            int i = 0;
            // The descent begins at 90 + finalAngle + dwellAngle and uses the same half-step
            // margin as the other accumulating loops; a zero step would not end.
            for (double angle = 90 + finalAngle + dwellAngle; angle <= 90 + finalAngle + dwellAngle+descentAngle + stepAngle / 2; angle += stepAngle)
            {
                double angle1 = (finalAngle + dwellAngle) + i * stepAngle;
                double y = finalValue - i * stepY;
                double x = (rollerRadius + baseRadius + y) * Math.Cos(((angle * Math.PI) / 180));
                double yP = (rollerRadius + baseRadius + y) * Math.Sin(((angle * Math.PI) / 180));
                MAPoint2D p1 = new MAPoint2D(x, yP);
                trajectory2.Add(p1);

                x = (baseRadius + y) * Math.Cos(((angle * Math.PI) / 180));
                yP = (baseRadius + y) * Math.Sin(((angle * Math.PI) / 180));
                p1 = new MAPoint2D(x, yP);
                trajectory.Add(p1);

                i++;
            }
        }

        public override void PopulateCamProfileRollerOffset()
        {
            base.PopulateCamProfileRollerOffset();

            double deltaY = finalValue - initialValue;
            double deltaAngle = finalAngle;
            double stepAngle = deltaAngle / noOfDivisions;
            double stepY = deltaY / noOfDivisions;

            // Matches the knife-edge offset rise but uses the circle of radius baseRadius +
            // rollerRadius, so offset must not exceed that sum.
            double initialTheta = Math.Acos(offset / (baseRadius+rollerRadius)) * 180 / Math.PI;

            int i = 0;
            for (double angle = initialTheta; angle <= initialTheta + finalAngle + stepAngle / 2; angle += stepAngle)
            {
                double y = initialValue + i * stepY;

                double x1 = (baseRadius + rollerRadius) * Math.Cos((angle * Math.PI) / 180);
                double y1 = (baseRadius + rollerRadius) * Math.Sin((angle * Math.PI) / 180);
                double a = offset;
                double XC1 = (-1 * x1 * y1 + a * Math.Sqrt(x1 * x1 + y1 * y1 - a * a)) / (a * a - x1 * x1);
                double XC2 = (-1 * x1 * y1 - a * Math.Sqrt(x1 * x1 + y1 * y1 - a * a)) / (a * a - x1 * x1);

                double Xc;
                double GM1 = ((-y1) / XC1) + x1;
                double GM2 = ((-y1) / XC2) + x1;
                double XcBig = GM1 > GM2 ? XC1 : XC2;
                double XcSmall = GM1 < GM2 ? XC1 : XC2;

                if (y1 >= 0)
                {
                    if (GM1 * GM2 > 0)
                        Xc = XcSmall;
                    else
                        Xc = XcBig;
                }
                else
                {
                    if (GM1 * GM2 > 0)
                        Xc = XcBig;
                    else
                        Xc = XcSmall;
                }

                double C2M1A = -1 / Xc;


                double Yi = (y1 - Xc * x1) / (C2M1A - Xc);
                double Xi = C2M1A * Yi;

                // The follower point is placed as in the knife-edge offset rise; Xi < 0 switches
                // to the plus direction.
                double xr = x1 - y * Math.Cos(Math.Atan(Xc));
                double yr = y1 - y * Math.Sin(Math.Atan(Xc));

                if (Xi <0)
                {
                    xr = x1 + y * Math.Cos(Math.Atan(Xc));
                    yr = y1 + y * Math.Sin(Math.Atan(Xc));

                }

                MAPoint2D p1 = new MAPoint2D(xr, yr);
                trajectory.Add(p1);

                // The trajectory2 point lies rollerRadius farther along the line direction; when
                // both Xc and Xi are negative, it is placed in the opposite direction.
                double x = xr + rollerRadius * Math.Cos(Math.Atan(Xc));
                double yP = yr + rollerRadius * Math.Sin(Math.Atan(Xc));


                if (Xc < 0 && Xi <0)
                {
                    x = xr - rollerRadius * Math.Cos(Math.Atan(Xc));
                    yP = yr - rollerRadius * Math.Sin(Math.Atan(Xc));
                }

                // This is true only on the first pass, where angle still equals initialTheta.
                // There the y coordinate is set rollerRadius below yr, while x keeps its computed
                // value.
                if(angle == initialTheta)
                {
                    yP = yr - rollerRadius;
                }
                p1 = new MAPoint2D(x, yP);
                trajectory2.Add(p1);

                p1 = new MAPoint2D(Yi, Xi);
                trajectory3.Add(p1);
                i++;
            }
        }
        public override void PopulateCamProfileRollerOffset2()
        {
            base.PopulateCamProfileRollerOffset2();

            double deltaY = finalValue - initialValue;
            double deltaAngle = descentAngle;
            double stepAngle = deltaAngle / noOfDivisions;
            double stepY = deltaY / noOfDivisions; 
            
            double initialTheta = Math.Acos(offset / (baseRadius + rollerRadius)) * 180 / Math.PI;

            int i = 0;
            // Accumulates the angle with a half-step margin; i separately counts passes for the
            // falling displacement.
            for (double angle = initialTheta + finalAngle + dwellAngle; angle <= initialTheta + finalAngle + dwellAngle + descentAngle + stepAngle / 2; angle += stepAngle)
            {
                double y = finalValue - i * stepY;
                double angle1 = angle - finalAngle - dwellAngle - initialTheta;

                double x1 = (baseRadius + rollerRadius) * Math.Cos((angle * Math.PI) / 180);
                double y1 = (baseRadius + rollerRadius) * Math.Sin((angle * Math.PI) / 180);
                double a = offset;
                double XC1 = (-1 * x1 * y1 + a * Math.Sqrt(x1 * x1 + y1 * y1 - a * a)) / (a * a - x1 * x1);
                double XC2 = (-1 * x1 * y1 - a * Math.Sqrt(x1 * x1 + y1 * y1 - a * a)) / (a * a - x1 * x1);

                double Xc;
                double GM1 = ((-y1) / XC1) + x1;
                double GM2 = ((-y1) / XC2) + x1;
                double XcBig = GM1 > GM2 ? XC1 : XC2;
                double XcSmall = GM1 < GM2 ? XC1 : XC2;

                // Uses the same slope selection as PopulateCamProfileKnifeEdgeOffset2, including
                // its handling of y1 exactly zero.
                if (y1 <= 0)
                {
                    if (GM1 * GM2 > 0)
                        Xc = XcBig;
                    else
                        Xc = XcSmall;
                }
                else
                {
                    if (GM1 * GM2 > 0)
                        Xc = XcSmall;
                    else
                        Xc = XcBig;
                }

                double C2M1A = -1 / Xc;

                double Yi = (y1 - Xc * x1) / (C2M1A - Xc);
                double Xi = C2M1A * Yi;

                // Unlike the knife-edge descent, this defaults to the minus direction and switches
                // to plus when Xi < 0, as in the rise.
                double xr = x1 - y * Math.Cos(Math.Atan(Xc));
                double yr = y1 - y * Math.Sin(Math.Atan(Xc));

                if (Xi <0)
                {
                    xr = x1 + y * Math.Cos(Math.Atan(Xc));
                    yr = y1 + y * Math.Sin(Math.Atan(Xc));
                }

                MAPoint2D p1 = new MAPoint2D(xr, yr);
                trajectory.Add(p1);

                double x = xr + rollerRadius * Math.Cos(Math.Atan(Xc));
                double yP = yr + rollerRadius * Math.Sin(Math.Atan(Xc));

                // For any nonzero Xc with negative Xi, this check and the last one below both
                // place the second point rollerRadius back along the line.
                if (Xc < 0 && Xi <0)
                {
                    x = xr - rollerRadius * Math.Cos(Math.Atan(Xc));
                    yP = yr - rollerRadius * Math.Sin(Math.Atan(Xc));
                }

                // For a vertical chosen line, where an infinite Xc makes C2M1A zero, the second
                // point sits rollerRadius straight below (xr, yr).
                if(C2M1A == 0)
                {
                    x = xr;
                    yP = yr - rollerRadius ;
                }

                if (Xc > 0 && Xi <0)
                {
                    x = xr - rollerRadius * Math.Cos(Math.Atan(Xc));
                    yP = yr + rollerRadius * Math.Sin(Math.Atan(Xc));
                }

                // This runs after all the other adjustments, so for Xc > 0 and Xi < 0 these are
                // the values kept.
                if (Xc > 0 && Xi <0)
                {
                    x = xr - rollerRadius * Math.Cos(Math.Atan(Xc));
                    yP = yr - rollerRadius * Math.Sin(Math.Atan(Xc));
                }

                // trajectory gets the follower point, trajectory2 the offset point and trajectory3
                // the foot point, one of each per pass.
                p1 = new MAPoint2D(x, yP);
                trajectory2.Add(p1);
                p1 = new MAPoint2D(Yi, Xi);
                trajectory3.Add(p1);
                i++;
            }
        }
    }
}
