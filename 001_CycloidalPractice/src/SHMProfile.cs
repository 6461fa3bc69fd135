/*
 * Computes the point lists for a cam whose follower rises and returns with simple harmonic motion.
 * The lists cover lift against cam angle, velocity and acceleration, and the cam outline for
 * knife-edge and roller followers, with and without offset. Each Populate method first calls its
 * base version, which assigns fresh empty lists, then steps the cam angle in noOfDivisions equal
 * parts and appends MAPoint2D values. Methods without a 2 suffix cover the rise; those with it
 * cover the return, which begins at finalAngle plus dwellAngle and lasts descentAngle degrees. No
 * method changes any field but the point lists.
 */
using System;
using System.Windows.Forms;

namespace CycloidalPractice
{
    /// <summary>
    /// Angles are in degrees throughout; rpm is turned into rad/s inside the velocity and
    /// acceleration methods, and lift, radii and offset share whatever length unit the caller uses.
    /// </summary>
    class SHMProfile : MotionProfile
    {
        /// <summary>
        /// Leaves every field at zero, so parameters must be set through the base-class properties
        /// before populating. noOfDivisions must be positive: with zero and a positive span, incr
        /// is infinite, theta becomes infinity, that still passes the &lt;= end test, and the loops
        /// do not end.
        /// </summary>
        public SHMProfile()
        {
        }
        /// <summary>
        /// Sets every parameter the Populate methods read; it does not chain to the base
        /// constructors that take angles, so all of them are assigned here. The point lists stay
        /// null until a Populate method runs.
        /// </summary>
        public SHMProfile(double _initialAngle, double _finalAngle, double _initialValue, double _finalValue, int _noOfDivisions,
            double _rpm, double _dwellAngle,double _descentAngle, double _baseRadius, double _offset, double _rollerRadius)
        {
            initialAngle = _initialAngle;
            finalAngle = _finalAngle;
            initialValue = _initialValue;
            finalValue = _finalValue;
            noOfDivisions = _noOfDivisions;
            rpm = _rpm;
            dwellAngle = _dwellAngle;
            descentAngle = _descentAngle;
            baseRadius = _baseRadius;
            rollerRadius = _rollerRadius;
            offset = _offset;            
        }
        /// <summary>
        /// Fills trajectory with (cam angle, lift) pairs for the rise, lift = initialValue + h/2·(1
        /// - cos(pi·t/beta)) with h the total shift, t the angle since initialAngle and beta the
        /// span. Example: angles 0 to 120, lift 0 to 30, 12 divisions gives incr 10 and 13 points;
        /// at theta 60 the cosine is cos(pi/2) = 0, so lift is 15, and at 120 it is cos(pi) = -1,
        /// so lift is 30.
        /// </summary>
        public override void PopulateDisplacementTrajectory()
        {
            base.PopulateDisplacementTrajectory();              //call base class implementation to remove any existing data
            
            // The rise angle beta is finalAngle - initialAngle, and theta is measured from
            // initialAngle in the cosine, so the curve reaches full lift at finalAngle.
            double totalShift = finalValue - initialValue;
            double angleOfMotion = finalAngle - initialAngle;
            double incr = angleOfMotion / noOfDivisions;

            // Rounding in theta can make the last step overshoot finalAngle, so the end test
            // allows half a step.
            for (double theta = initialAngle; theta <= finalAngle + incr / 2; theta += incr)
            {                
                double xValue = theta;
                double yValue = initialValue + totalShift * 0.5 * (1 - Math.Cos(Math.PI * (theta - initialAngle) / angleOfMotion));
                MAPoint2D p = new MAPoint2D(xValue, yValue);
                trajectory.Add(p);
            }
        }
        /// <summary>
        /// Return lift: x runs from finalAngle + dwellAngle over descentAngle degrees. The cosine
        /// argument is pi·(descentAngle - t)/descentAngle with t the angle into the return, so
        /// cos(pi) = -1 gives totalShift at the start and cos(0) = 1 gives 0 at the end; the
        /// formula has no initialValue term.
        /// </summary>
        public override void PopulateDisplacementTrajectory2()
        {
            base.PopulateDisplacementTrajectory2();
            double totalShift = finalValue - initialValue;
            double angleOfMotion = descentAngle;
            double incr = angleOfMotion / noOfDivisions;

            for (double theta = finalAngle + dwellAngle; theta <= finalAngle + dwellAngle + descentAngle + incr / 2; theta += incr)
            {
                // Rounding to 3 decimals keeps small errors from adding up, and the end test
                // allows half a step, so the last point, exactly 270, passes the <= test.
                theta = Math.Round(theta, 3);
                double xValue = theta;
                double yValue = totalShift * 0.5 * (1 - Math.Cos(Math.PI * (descentAngle - theta + dwellAngle + finalAngle) / angleOfMotion));
                MAPoint2D p = new MAPoint2D(xValue, yValue);
                trajectory.Add(p);
            }
        }

        /// <summary>
        /// Velocity for the rise. camOmega is rpm in rad/s, and 180/angleOfMotion turns the degree
        /// span into radians; the pi in the numerator cancels the one in the denominator, leaving
        /// h·omega·180·sin(pi·t/beta)/(2·beta). Example: h 30, beta 120, rpm 60 gives omega ≈
        /// 6.283, and at mid-rise sin = 1, so velocity ≈ 0.5·30·6.283·1.5 ≈ 141.4 length units per
        /// second; it is zero at both ends.
        /// </summary>
        public override void PopulateVelocityTrajectory()
        {
            base.PopulateVelocityTrajectory();
            double totalShift = finalValue - initialValue;
            double angleOfMotion = finalAngle - initialAngle;
            double incr = angleOfMotion / noOfDivisions;            
            double camOmega = 2 * Math.PI * rpm / 60;

            for (double theta = initialAngle; theta <= finalAngle + incr / 2; theta += incr)
            {
                double xValue = theta;
                double yValue = 0.5 * totalShift * Math.PI * camOmega * Math.Sin(Math.PI * (theta - initialAngle) / angleOfMotion) * 180.0 / (angleOfMotion * Math.PI);
                MAPoint2D p = new MAPoint2D(xValue, yValue);
                trajectory.Add(p);
            }
        }
        /// <summary>
        /// Same magnitude formula as the rise, but over descentAngle with temp the angle into the
        /// return; storing -yValue makes the return velocity negative when totalShift is positive,
        /// and it is zero at both ends of the return.
        /// </summary>
        public override void PopulateVelocityTrajectory2()
        {
            base.PopulateVelocityTrajectory2();
            double totalShift = finalValue - initialValue;
            double angleOfMotion = descentAngle;
            double incr = angleOfMotion / noOfDivisions;
            double camOmega = 2 * Math.PI * rpm / 60;

            // This starts at finalAngle + dwellAngle, as the displacement return does.
            for (double theta = finalAngle+dwellAngle; theta <= finalAngle + dwellAngle + descentAngle + incr / 2; theta += incr)
            {
                // Rounding the loop variable to 3 decimals, exactly as the displacement return
                // does from the same start and step, keeps the x values of both return curves
                // equal.
                theta = Math.Round(theta, 3);
                double xValue = theta;
                double temp = theta - dwellAngle - finalAngle;
                double yValue = 0.5 * totalShift * camOmega * Math.Sin(Math.PI * temp / angleOfMotion) * 180.0 / angleOfMotion;
                MAPoint2D p = new MAPoint2D(xValue, -yValue);
                trajectory.Add(p);
            }
        }
        /// <summary>
        /// Acceleration for the rise: h/2·(omega·180/beta)²·cos(pi·t/beta), the squared factor
        /// coming from differentiating twice. Example: h 30, beta 120, rpm 60 gives (6.283·1.5)² ≈
        /// 88.83, so the first loop point is ≈ +1332 and the last ≈ -1332, crossing zero at
        /// mid-rise. With the extra point before and after the loop, N divisions give N + 3 points.
        /// </summary>
        public override void PopulateAccelerationTrajectory()
        {
            base.PopulateAccelerationTrajectory();
            double totalShift = finalValue - initialValue;
            double angleOfMotion = finalAngle-initialAngle;
            double incr = angleOfMotion / noOfDivisions;
            double camOmega = 2 * Math.PI * rpm / 60;
            //add the first point to origin so that the acceleration curve starts from there            
            MAPoint2D p = new MAPoint2D(initialAngle, initialValue);
            trajectory.Add(p);

            for (double theta = initialAngle; theta <= finalAngle + incr / 2; theta += incr)
            {
                double xValue = theta;
                double yValue = 0.5 * totalShift * Math.Pow(camOmega * 180.0 / angleOfMotion, 2) * Math.Cos(Math.PI * (theta - initialAngle) / angleOfMotion);
                p = new MAPoint2D(xValue, yValue);
                trajectory.Add(p);
            }
            //add the last point to origin
            p = new MAPoint2D(finalAngle, initialValue);
            trajectory.Add(p);
        }
        /// <summary>
        /// Same magnitude over descentAngle, stored negated, so the return starts at -peak, since
        /// cos(0) = 1, and ends at +peak; the added end points sit at finalAngle + dwellAngle and
        /// at that plus descentAngle.
        /// </summary>
        public override void PopulateAccelerationTrajectory2()
        {
            base.PopulateAccelerationTrajectory2();
            double totalShift = finalValue - initialValue;
            double angleOfMotion = descentAngle;
            double incr = angleOfMotion / noOfDivisions;
            double camOmega = 2 * Math.PI * rpm / 60;

            //add the first point to origin so that the acceleration curve starts from there            
            MAPoint2D p = new MAPoint2D(finalAngle+dwellAngle, initialValue);
            trajectory.Add(p);

            for (double theta = finalAngle+dwellAngle; theta <= finalAngle+dwellAngle+descentAngle + incr / 2; theta += incr)
            {
                theta = Math.Round(theta, 3);
                double xValue = theta;
                double temp = theta - dwellAngle - finalAngle;
                double yValue = 0.5 * totalShift * Math.Pow(camOmega * 180.0 / angleOfMotion, 2) * Math.Cos(Math.PI * temp / angleOfMotion);
                p = new MAPoint2D(xValue, -yValue);
                trajectory.Add(p);
            }
            //add the last point to origin
            p = new MAPoint2D(finalAngle + dwellAngle + descentAngle, initialValue);
            trajectory.Add(p);
        }

        /// <summary>
        /// Outline for a follower on a line through the cam centre: radius baseRadius + lift at
        /// polar angle theta + 90°, so the point is (-r·sin theta, r·cos theta), theta 0 lies on
        /// the positive second axis, and angles grow counterclockwise. Example: baseRadius 40, lift
        /// 15 at theta 60 gives r 55 and the point (-47.63, 27.5).
        /// </summary>
        public override void PopulateCamProfileKnifeEdgeZeroOffset()
        {
            base.PopulateCamProfileKnifeEdgeZeroOffset();              //call base class implementation to remove any existing data

            double totalShift = finalValue - initialValue;
            double angleOfMotion = finalAngle - initialAngle;
            double incr = angleOfMotion / noOfDivisions;

            for (double theta = initialAngle; theta <= finalAngle + incr / 2; theta += incr)
            {
                double xValue = theta;
                double yValue0 = initialValue + totalShift * 0.5 * (1 - Math.Cos(Math.PI * (theta - initialAngle) / angleOfMotion));
                double yValue = (baseRadius + yValue0)* Math.Cos(Math.PI / 2.0 + xValue * Math.PI / 180.0);
                double zValue = (baseRadius + yValue0) * Math.Sin(Math.PI / 2.0 + xValue * Math.PI / 180.0);
                MAPoint2D p = new MAPoint2D(yValue, zValue);
                trajectory.Add(p);
            }
        }

        /// <summary>
        /// Return part of the same outline: lift falls from totalShift to 0 as in
        /// PopulateDisplacementTrajectory2, with the same polar placement; this loop does not round
        /// theta.
        /// </summary>
        public override void PopulateCamProfileKnifeEdgeZeroOffset2()
        {
            base.PopulateCamProfileKnifeEdgeZeroOffset2();
            double totalShift = finalValue - initialValue;
            double angleOfMotion = descentAngle;
            double incr = angleOfMotion / noOfDivisions;

            for (double theta = finalAngle + dwellAngle; theta <= finalAngle + dwellAngle + descentAngle + incr / 2; theta += incr)
            {
                double xValue = theta;
                double yValue0 = totalShift * 0.5 * (1 - Math.Cos(Math.PI * (descentAngle - theta + dwellAngle + finalAngle) / angleOfMotion));
                double yValue = (baseRadius + yValue0) * Math.Cos(Math.PI / 2.0 + xValue * Math.PI / 180.0);
                double zValue = (baseRadius + yValue0) * Math.Sin(Math.PI / 2.0 + xValue * Math.PI / 180.0);
                MAPoint2D p = new MAPoint2D(yValue, zValue);
                trajectory.Add(p);
            }
        }

        /// <summary>
        /// Outline for a knife edge whose line of motion is offset from the cam centre. For each
        /// angle it takes a point (y0, z0) on the base circle, finds a line through it that touches
        /// the circle of radius offset about the centre, and moves along that line by the lift.
        /// trajectory gets the moved points and trajectory3 the touching points; the rise spans
        /// finalAngle degrees and starts at theta_dwell.
        /// </summary>
        public override void PopulateCamProfileKnifeEdgeOffset()
        {
            base.PopulateCamProfileKnifeEdgeOffset();

            double totalShift = finalValue - initialValue;
            double angleOfMotion = finalAngle;
            double incr = angleOfMotion / noOfDivisions;
            double incr1 = totalShift / noOfDivisions;

            // Angle in degrees where the base-circle point's first coordinate equals offset;
            // example offset 10, baseRadius 40 gives acos(0.25) ≈ 75.52°. An offset larger than
            // baseRadius makes Math.Acos return NaN, the loop test is then false at once, and no
            // points are added.
            double theta_dwell = Math.Acos(offset / baseRadius) * 180/Math.PI;
            int counter = 0;
            for (double angle = theta_dwell; angle <= theta_dwell + finalAngle + incr / 2; angle += incr)
            {                
                // Lift measured from theta_dwell, so it is initialValue at the first angle and
                // finalValue at theta_dwell + finalAngle.
                double displacement = initialValue + totalShift * 0.5 * (1 - Math.Cos(Math.PI * (angle-theta_dwell) / angleOfMotion));
                
                double y0 = baseRadius * Math.Cos(angle* Math.PI / 180);
                double z0 = baseRadius * Math.Sin(angle * Math.PI / 180);
                double y0_dash = offset;
                // The two slopes m of lines through (y0, z0) at distance offset from the origin:
                // the roots of m²(y0² - d²) - 2m·y0·z0 + z0² - d² = 0 with d = offset. The
                // denominator is zero where y0 equals ±offset, which at the first angle
                // theta_dwell holds up to rounding, giving very large or infinite slopes, that is
                // a near-vertical line.
                double slopeOfNormal_dash_1 = ((-1*y0 * z0 + y0_dash * Math.Sqrt(y0 * y0 + z0 * z0 - y0_dash * y0_dash)) / (y0_dash * y0_dash - y0 * y0));
                double slopeOfNormal_dash_2 = ((-1*y0 * z0 - y0_dash * Math.Sqrt(y0 * y0 + z0 * z0 - y0_dash * y0_dash)) / (y0_dash * y0_dash - y0 * y0));
                double slopeOfNormal_dash;

                // Each intercept is the first coordinate where that line crosses the axis on which
                // the second coordinate is 0 (y0 - z0/m); option_1 is the slope with the larger
                // crossing, option_2 the one with the smaller, and equal crossings make both
                // options slopeOfNormal_dash_2.
                double zIntercept1 = -z0 / slopeOfNormal_dash_1 + y0;
                double zIntercept2 = -z0 / slopeOfNormal_dash_2 + y0;
                double slopeOfNormal_dash_true_option_1 = zIntercept1 > zIntercept2 ? slopeOfNormal_dash_1 : slopeOfNormal_dash_2;
                double slopeOfNormal_dash_true_option_2 = zIntercept1 < zIntercept2 ? slopeOfNormal_dash_1 : slopeOfNormal_dash_2;
                // For z0 >= 0, crossings on the same side of the origin (positive product) pick
                // the smaller crossing, otherwise the larger; for z0 < 0 the choice is reversed.
                if(z0 >=0)
                {
                    if((zIntercept1 * zIntercept2) > 0)
                    {
                        slopeOfNormal_dash = slopeOfNormal_dash_true_option_2;
                    }
                    else
                    {
                        slopeOfNormal_dash = slopeOfNormal_dash_true_option_1;
                    }
                }
                else
                {
                    if((zIntercept1 * zIntercept2) > 0)
                    {
                        slopeOfNormal_dash = slopeOfNormal_dash_true_option_1;
                    }
                    else
                        slopeOfNormal_dash = slopeOfNormal_dash_true_option_2;
                }
                
                // slopeOfNormal is perpendicular to the chosen line, and (y_dash, y_dash_dash) is
                // where the line through the origin with that slope meets it: the foot of the
                // perpendicular from the cam centre, which lies on the offset circle.
                double slopeOfNormal = -1 / slopeOfNormal_dash;
                double y_dash = (z0 - slopeOfNormal_dash * y0) / (slopeOfNormal - slopeOfNormal_dash);
                double y_dash_dash = slopeOfNormal * y_dash;
                // (cos atan m, sin atan m) is a unit step along the chosen line with a
                // non-negative first component, so the point moves exactly the lift along the
                // line; it is subtracted by default and added when the touching point lies below
                // the axis.
                double y = y0 - displacement * Math.Cos(Math.Atan(slopeOfNormal_dash));
                double z = z0 - displacement * Math.Sin(Math.Atan(slopeOfNormal_dash));

                if(y_dash_dash<0)
                {
                    y = y0 + displacement * Math.Cos(Math.Atan(slopeOfNormal_dash));
                    z = z0 + displacement * Math.Sin(Math.Atan(slopeOfNormal_dash));
                }
                if(angle == 120)
                {
                    double theta_dwell_1 = Math.Atan(z0 / (-y0)) * 180 / Math.PI;
                    double alpha = 90 - theta_dwell_1;
                    double alpha_dash = 90 - 2 * alpha;
                    slopeOfNormal_dash = - Math.Atan(alpha_dash * Math.PI / 180);
                    y_dash = offset*Math.Cos((180 - 2 * theta_dwell_1) * Math.PI / 180);
                    y_dash_dash = offset * Math.Sin((180 - 2 * theta_dwell_1) * Math.PI / 180);
                    y = y0 - displacement * Math.Cos(Math.Atan(slopeOfNormal_dash));
                    z = z0 - displacement * Math.Sin(Math.Atan(slopeOfNormal_dash));
                }
                // Both lists get one point per angle, so index i in trajectory and in trajectory3
                // refers to the same cam angle.
                MAPoint2D p = new MAPoint2D(y, z);
                trajectory.Add(p);
                p = new MAPoint2D(y_dash, y_dash_dash);
                trajectory3.Add(p);

                counter++;
            }
        }
        /// <summary>
        /// Return part of the offset knife-edge outline: angles run from theta_dwell + finalAngle +
        /// dwellAngle over descentAngle, and the lift falls from totalShift to 0. The slope choice
        /// below matches the rise for every z0 but exactly 0, where the rise uses its z0 &gt;= 0
        /// branch and this method its z0 &lt;= 0 branch.
        /// </summary>
        public override void PopulateCamProfileKnifeEdgeOffset2()
        {
            base.PopulateCamProfileKnifeEdgeOffset2();
            double totalShift = finalValue - initialValue;
            double angleOfMotion = descentAngle;
            double incr = angleOfMotion / noOfDivisions;
            double incr1 = totalShift / noOfDivisions;
            double theta_dwell = Math.Acos(offset / baseRadius) * 180 / Math.PI;


            int counter = 0;
            for (double angle = theta_dwell + finalAngle + dwellAngle; angle <= theta_dwell + finalAngle + dwellAngle + descentAngle + incr / 2; angle += incr)
            {
                double displacement = totalShift * 0.5 * (1 - Math.Cos(Math.PI * (descentAngle - angle + dwellAngle + finalAngle+theta_dwell) / angleOfMotion));
                double temp = angle  - finalAngle - dwellAngle - angle;

                double y0 = baseRadius * Math.Cos(angle * Math.PI / 180);
                double z0 = baseRadius * Math.Sin(angle * Math.PI / 180);
                double y0_dash = offset;
                double slopeOfNormal_dash_1 = ((-1 * y0 * z0 + y0_dash * Math.Sqrt(y0 * y0 + z0 * z0 - y0_dash * y0_dash)) / (y0_dash * y0_dash - y0 * y0));
                double slopeOfNormal_dash_2 = ((-1 * y0 * z0 - y0_dash * Math.Sqrt(y0 * y0 + z0 * z0 - y0_dash * y0_dash)) / (y0_dash * y0_dash - y0 * y0));
                double slopeOfNormal_dash;

                double zIntercept1 = -z0 / slopeOfNormal_dash_1 + y0;
                double zIntercept2 = -z0 / slopeOfNormal_dash_2 + y0;
                double slopeOfNormal_dash_true_option_1 = zIntercept1 > zIntercept2 ? slopeOfNormal_dash_1 : slopeOfNormal_dash_2;
                double slopeOfNormal_dash_true_option_2 = zIntercept1 < zIntercept2 ? slopeOfNormal_dash_1 : slopeOfNormal_dash_2;
                if (z0 <= 0)
                {
                    if ((zIntercept1 * zIntercept2) > 0)
                    {
                        slopeOfNormal_dash = slopeOfNormal_dash_true_option_1;
                    }
                    else
                    {
                        slopeOfNormal_dash = slopeOfNormal_dash_true_option_2;
                    }
                }
                else
                {
                    if ((zIntercept1 * zIntercept2) > 0)
                    {
                        slopeOfNormal_dash = slopeOfNormal_dash_true_option_2;
                    }
                    else
                        slopeOfNormal_dash = slopeOfNormal_dash_true_option_1;
                }


                double slopeOfNormal = -1 / slopeOfNormal_dash;
                double y_dash = (z0 - slopeOfNormal_dash * y0) / (slopeOfNormal - slopeOfNormal_dash);
                double y_dash_dash = slopeOfNormal * y_dash;
                double y, z;
                // An infinite line slope makes slopeOfNormal -1/infinity, a zero that passes == 0,
                // and the lift then goes straight down the second axis; otherwise the step is
                // added. The y_dash_dash > 0 test after this can replace either result by
                // subtracting the step.
                if (slopeOfNormal == 0)
                {
                    y = y0;
                    z = z0 - displacement;
                }
                else
                {
                    y = y0 + displacement * Math.Cos(Math.Atan(slopeOfNormal_dash));
                    z = z0 + displacement * Math.Sin(Math.Atan(slopeOfNormal_dash));
                }
                if (y_dash_dash > 0)
                {
                    y = y0 - displacement * Math.Cos(Math.Atan(slopeOfNormal_dash));
                    z = z0 - displacement * Math.Sin(Math.Atan(slopeOfNormal_dash));
                }
                MAPoint2D p = new MAPoint2D(y, z);
                trajectory.Add(p);
                p = new MAPoint2D(y_dash, y_dash_dash);
                trajectory3.Add(p);

                counter++;
            }
        }

        /// <summary>
        /// Zero-offset roller: for each rise angle trajectory2 gets the point at radius
        /// rollerRadius + baseRadius + lift and trajectory the point at baseRadius + lift, both at
        /// polar angle theta + 90° as in the knife-edge outline. Example: baseRadius 40,
        /// rollerRadius 10, lift 15 gives radii 65 and 55 on one ray, rollerRadius apart.
        /// </summary>
        public override void PopulateCamProfileRoller()
        {
            base.PopulateCamProfileRoller();              //call base class implementation to remove any existing data

            double totalShift = finalValue - initialValue;
            double angleOfMotion = finalAngle - initialAngle;
            double incr = angleOfMotion / noOfDivisions;

            for (double theta = initialAngle; theta <= finalAngle + incr / 2; theta += incr)
            {
                double xValue = theta;
                double yValue0 = initialValue + totalShift * 0.5 * (1 - Math.Cos(Math.PI * (theta - initialAngle) / angleOfMotion));
                double theta_1 = theta + 90.0;
                double yValue = (rollerRadius + baseRadius + yValue0) * Math.Cos(theta_1 * Math.PI / 180);
                double zValue = (rollerRadius + baseRadius + yValue0) * Math.Sin(theta_1 * Math.PI / 180);
                MAPoint2D p = new MAPoint2D(yValue, zValue);
                trajectory2.Add(p);

                yValue = (baseRadius + yValue0) * Math.Cos(theta_1 * Math.PI / 180);
                zValue = (baseRadius + yValue0) * Math.Sin(theta_1 * Math.PI / 180);
                p = new MAPoint2D(yValue, zValue);
                trajectory.Add(p);
            }
        }

        /// <summary>
        /// Return part of the roller outline: lift falls from totalShift to 0 over descentAngle,
        /// and both lists again hold points on one ray, rollerRadius apart.
        /// </summary>
        public override void PopulateCamProfileRoller2()
        {
            base.PopulateCamProfileRoller2();              //call base class implementation to remove any existing data

            double totalShift = finalValue - initialValue;
            double angleOfMotion = descentAngle;
            double incr = angleOfMotion / noOfDivisions;

            for (double theta = finalAngle + dwellAngle; theta <= finalAngle + dwellAngle + descentAngle + incr / 2; theta += incr)
            {
                double xValue = theta;
                double yValue0 = totalShift * 0.5 * (1 - Math.Cos(Math.PI * (descentAngle - theta + dwellAngle + finalAngle) / angleOfMotion));
                double theta_1 = theta + 90.0;
                double yValue = (rollerRadius + baseRadius + yValue0) * Math.Cos(theta_1 * Math.PI / 180);
                double zValue = (rollerRadius + baseRadius + yValue0) * Math.Sin(theta_1 * Math.PI / 180);
                MAPoint2D p = new MAPoint2D(yValue, zValue);
                trajectory2.Add(p);
               
                yValue = (baseRadius + yValue0) * Math.Cos(theta_1 * Math.PI / 180);
                zValue = (baseRadius + yValue0) * Math.Sin(theta_1 * Math.PI / 180);
                p = new MAPoint2D(yValue, zValue);
                trajectory.Add(p);
            }
        }
        /// <summary>
        /// Offset roller: the same tangent-line construction as the offset knife edge, on the
        /// circle of radius baseRadius + rollerRadius. trajectory gets the base point moved along
        /// the chosen line by the lift, trajectory2 that point moved a further rollerRadius along
        /// the same line, and trajectory3 the touching point, one point per angle in each list.
        /// </summary>
        public override void PopulateCamProfileRollerOffset()
        {
            base.PopulateCamProfileRollerOffset();              //call base class implementation to remove any existing data

            double totalShift = finalValue - initialValue;
            double angleOfMotion = finalAngle;
            double incr = angleOfMotion / noOfDivisions;
            double incr1 = totalShift / noOfDivisions;
            // Uses baseRadius + rollerRadius; example offset 10, baseRadius 40, rollerRadius 10
            // gives acos(0.2) ≈ 78.46°.
            double theta_dwell = Math.Acos(offset / (baseRadius + rollerRadius)) * 180 / Math.PI;

            int counter = 0;
            for (double angle = theta_dwell; angle <= theta_dwell + finalAngle + incr / 2; angle += incr)
            {
                double displacement = initialValue + totalShift * 0.5 * (1 - Math.Cos(Math.PI * (angle - theta_dwell) / angleOfMotion));

                double y0 = (baseRadius + rollerRadius) * Math.Cos(angle * Math.PI / 180);
                double z0 = (baseRadius + rollerRadius) * Math.Sin(angle * Math.PI / 180);
                double y0_dash = offset;
                double slopeOfNormal_dash_1 = ((-1 * y0 * z0 + y0_dash * Math.Sqrt(y0 * y0 + z0 * z0 - y0_dash * y0_dash)) / (y0_dash * y0_dash - y0 * y0));
                double slopeOfNormal_dash_2 = ((-1 * y0 * z0 - y0_dash * Math.Sqrt(y0 * y0 + z0 * z0 - y0_dash * y0_dash)) / (y0_dash * y0_dash - y0 * y0));
                double slopeOfNormal_dash;

                double zIntercept1 = -z0 / slopeOfNormal_dash_1 + y0;
                double zIntercept2 = -z0 / slopeOfNormal_dash_2 + y0;
                double slopeOfNormal_dash_true_option_1 = zIntercept1 > zIntercept2 ? slopeOfNormal_dash_1 : slopeOfNormal_dash_2;
                double slopeOfNormal_dash_true_option_2 = zIntercept1 < zIntercept2 ? slopeOfNormal_dash_1 : slopeOfNormal_dash_2;
                if (z0 >= 0)
                {
                    if ((zIntercept1 * zIntercept2) > 0)
                    {
                        slopeOfNormal_dash = slopeOfNormal_dash_true_option_2;
                    }
                    else
                    {
                        slopeOfNormal_dash = slopeOfNormal_dash_true_option_1;
                    }
                }
                else
                {
                    if ((zIntercept1 * zIntercept2) > 0)
                    {
                        slopeOfNormal_dash = slopeOfNormal_dash_true_option_1;
                    }
                    else
                        slopeOfNormal_dash = slopeOfNormal_dash_true_option_2;
                }

                double slopeOfNormal = -1 / slopeOfNormal_dash;
                double y_dash = (z0 - slopeOfNormal_dash * y0) / (slopeOfNormal - slopeOfNormal_dash);
                double y_dash_dash = slopeOfNormal * y_dash;
                double y = y0 - displacement * Math.Cos(Math.Atan(slopeOfNormal_dash));
                double z = z0 - displacement * Math.Sin(Math.Atan(slopeOfNormal_dash));
                if (y_dash_dash < 0)
                {
                    y = y0 + displacement * Math.Cos(Math.Atan(slopeOfNormal_dash));
                    z = z0 + displacement * Math.Sin(Math.Atan(slopeOfNormal_dash));
                }
                MAPoint2D p = new MAPoint2D(y, z);
                trajectory.Add(p);

                // The rollerRadius step is added by default and subtracted only when the slope is
                // negative and the touching point lies below the axis, so a positive slope with
                // y_dash_dash < 0 still adds.
                double y_2 = y + rollerRadius * Math.Cos(Math.Atan(slopeOfNormal_dash));
                double z_2 = z + rollerRadius * Math.Sin(Math.Atan(slopeOfNormal_dash));
                if(slopeOfNormal_dash<0 && y_dash_dash <0)
                {
                    y_2 = y - rollerRadius * Math.Cos(Math.Atan(slopeOfNormal_dash));
                    z_2 = z - rollerRadius * Math.Sin(Math.Atan(slopeOfNormal_dash));
                }
                // The loop variable starts at theta_dwell, so with a positive step this exact test
                // holds only for the first point, where the line is near vertical; z_2 is set
                // rollerRadius below z while y_2 keeps the value computed above.
                if(angle == theta_dwell)
                {
                    z_2 = z - rollerRadius;
                }
                p = new MAPoint2D(y_2, z_2);
                trajectory2.Add(p);

                p = new MAPoint2D(y_dash, y_dash_dash);
                trajectory3.Add(p);

                counter++;
            }
        }

        /// <summary>
        /// Return part of the offset roller outline over descentAngle, lift falling from totalShift
        /// to 0; slope choice and lift step match the rise, except that the side test uses z0 &lt;=
        /// 0, which differs only when z0 is exactly 0.
        /// </summary>
        public override void PopulateCamProfileRollerOffset2()
        {
            base.PopulateCamProfileRollerOffset2();
            double totalShift = finalValue - initialValue;
            double angleOfMotion = descentAngle;
            double incr = angleOfMotion / noOfDivisions;
            double incr1 = totalShift / noOfDivisions;
            double theta_dwell = Math.Acos(offset / (baseRadius + rollerRadius)) * 180 / Math.PI;


            int counter = 0;
            for (double angle = theta_dwell + finalAngle + dwellAngle; angle <= theta_dwell + finalAngle + dwellAngle + descentAngle + incr / 2; angle += incr)
            {
                double displacement = totalShift * 0.5 * (1 - Math.Cos(Math.PI * (descentAngle - angle + dwellAngle + finalAngle + theta_dwell) / angleOfMotion));
                double temp = angle - finalAngle - dwellAngle - theta_dwell;

                double y0 = (baseRadius + rollerRadius) * Math.Cos(angle * Math.PI / 180);
                double z0 = (baseRadius + rollerRadius) * Math.Sin(angle * Math.PI / 180);
                double y0_dash = offset;
                double slopeOfNormal_dash_1 = ((-1 * y0 * z0 + y0_dash * Math.Sqrt(y0 * y0 + z0 * z0 - y0_dash * y0_dash)) / (y0_dash * y0_dash - y0 * y0));
                double slopeOfNormal_dash_2 = ((-1 * y0 * z0 - y0_dash * Math.Sqrt(y0 * y0 + z0 * z0 - y0_dash * y0_dash)) / (y0_dash * y0_dash - y0 * y0));
                double slopeOfNormal_dash;

                double zIntercept1 = -z0 / slopeOfNormal_dash_1 + y0;
                double zIntercept2 = -z0 / slopeOfNormal_dash_2 + y0;
                double slopeOfNormal_dash_true_option_1 = zIntercept1 > zIntercept2 ? slopeOfNormal_dash_1 : slopeOfNormal_dash_2;
                double slopeOfNormal_dash_true_option_2 = zIntercept1 < zIntercept2 ? slopeOfNormal_dash_1 : slopeOfNormal_dash_2;
                if (z0 <= 0)
                {
                    if ((zIntercept1 * zIntercept2) > 0)
                    {
                        slopeOfNormal_dash = slopeOfNormal_dash_true_option_1;
                    }
                    else
                    {
                        slopeOfNormal_dash = slopeOfNormal_dash_true_option_2;
                    }
                }
                else
                {
                    if ((zIntercept1 * zIntercept2) > 0)
                    {
                        slopeOfNormal_dash = slopeOfNormal_dash_true_option_2;
                    }
                    else
                        slopeOfNormal_dash = slopeOfNormal_dash_true_option_1;
                }


                double slopeOfNormal = -1 / slopeOfNormal_dash;
                double y_dash = (z0 - slopeOfNormal_dash * y0) / (slopeOfNormal - slopeOfNormal_dash);
                double y_dash_dash = slopeOfNormal * y_dash;
                double y = y0 - displacement * Math.Cos(Math.Atan(slopeOfNormal_dash));
                double z = z0 - displacement * Math.Sin(Math.Atan(slopeOfNormal_dash));
                if (y_dash_dash < 0)
                {
                    y = y0 + displacement * Math.Cos(Math.Atan(slopeOfNormal_dash));
                    z = z0 + displacement * Math.Sin(Math.Atan(slopeOfNormal_dash));
                }
                MAPoint2D p = new MAPoint2D(y, z);
                trajectory.Add(p);

                // Later tests override earlier ones: with y_dash_dash < 0 the rollerRadius step
                // ends up subtracted for any nonzero slope; a zero slopeOfNormal, from an infinite
                // line slope, puts the point rollerRadius straight below, and the last test can
                // still replace that.
                double y_2 = y + rollerRadius * Math.Cos(Math.Atan(slopeOfNormal_dash));
                double z_2 = z + rollerRadius * Math.Sin(Math.Atan(slopeOfNormal_dash));
                if ((slopeOfNormal_dash < 0 && y_dash_dash <0))
                {
                    y_2 = y - rollerRadius * Math.Cos(Math.Atan(slopeOfNormal_dash));
                    z_2 = z - rollerRadius * Math.Sin(Math.Atan(slopeOfNormal_dash));
                }
                if(slopeOfNormal == 0)
                {
                    y_2 = y ;
                    z_2 = z - rollerRadius ;
                }
                if (slopeOfNormal_dash > 0 && y_dash_dash < 0)
                {
                    y_2 = y - rollerRadius * Math.Cos(Math.Atan(slopeOfNormal_dash));
                    z_2 = z - rollerRadius * Math.Sin(Math.Atan(slopeOfNormal_dash));
                }
                
                p = new MAPoint2D(y_2, z_2);
                trajectory2.Add(p);

                p = new MAPoint2D(y_dash, y_dash_dash);
                trajectory3.Add(p);

                counter++;
            }
        }
    }
}
