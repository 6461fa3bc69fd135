using System;

namespace CycloidalPractice
{
    /// <summary>
    /// Uniform-acceleration (parabolic) follower motion. Rise and return are each split at their
    /// midpoint into an accelerating half and a decelerating half, and the methods ending in 2
    /// cover the return that follows the dwell.
    /// </summary>
    class ConstantAccelerationProfile:MotionProfile
    {
        public ConstantAccelerationProfile()
        {

        }
        /// <summary>
        /// All angles are in degrees. noOfDivisions must be nonzero, because every loop steps by
        /// the span divided by it. offset must not be larger than baseRadius, or than baseRadius
        /// plus rollerRadius for a roller, or the Acos in the offset methods returns NaN.
        /// </summary>
        public ConstantAccelerationProfile(double _initialAngle, double _finalAngle, double _initialValue, double _finalValue, int _noOfDivisions, 
            double _rpm,double _dwellAngle, double _descentAngle, double _baseRadius, double _offset, double _rollerRadius)
        {
            initialAngle = _initialAngle;
            finalAngle = _finalAngle;
            initialValue = _initialValue;
            finalValue = _finalValue;
            noOfDivisions = _noOfDivisions;
            rpm = _rpm;
            descentAngle = _descentAngle; // Descent Angle.
            dwellAngle = _dwellAngle;
            baseRadius = _baseRadius;
            rollerRadius = _rollerRadius;
            offset = _offset;
        }

        public override void PopulateDisplacementTrajectory()
        {
            base.PopulateDisplacementTrajectory();
            // VARIABLES
            double heightOfRise = finalValue - initialValue;    // Height of rise.
            double totalDegrees = finalAngle - initialAngle;    // Total Degrees.
            // For a rise from 0 to 120 degrees in 6 divisions the step is 20 degrees, and the loop
            // below produces 7 points.
            double step = totalDegrees / noOfDivisions;         // If the total values are distributed in n number of divisions(equal), then one step can be termed as a small change in the angle.
            double angVelocity = 2 * Math.PI * rpm / 60;        // Angular velocity.

            //  CALCULATIONS
            double heightOfSegments = 4 * heightOfRise * angVelocity * angVelocity / (totalDegrees * totalDegrees); // Calculation of follower rise/fall in one of the segments.

            // The stepping is floating point, so the end test allows half a step to keep the
            // last point at finalAngle.
            for (double angle = initialAngle; angle <= finalAngle + step / 2; angle += step)
            {
                double time, output;    // Time = Angle / Angular velocity.

                double input = angle;   // for displaying x axis values on the trajectory screen.
                // This compares the angle measured from initialAngle with half the span, so the
                // switch falls at the midpoint.
                if (angle - initialAngle <= totalDegrees / 2)
                {
                    time = (angle - initialAngle) / angVelocity;
                    // With angle 60, span 120 and a rise of 40, 0.5*4*40*60^2/120^2 gives 20,
                    // which is half the rise at the midpoint.
                    output = initialValue + 0.5 * heightOfSegments * time * time;
                }
                else
                {
                    time = (finalAngle - angle) / angVelocity;
                    // The second half mirrors the first about the end of the rise, so the curve
                    // reaches finalValue when angle equals finalAngle.
                    output = finalValue - 0.5 * heightOfSegments * time * time;
                }
                MAPoint2D p = new MAPoint2D(input, output);
                trajectory.Add(p);
            }
        }
        public override void PopulateDisplacementTrajectory2()
        {
            base.PopulateDisplacementTrajectory2();
            // VARIABLES
            double heightOfRise = finalValue - initialValue;    // Height of rise.
            double totalDegrees = descentAngle;    // Total Degrees.
            double step = totalDegrees / noOfDivisions;         // If the total values are distributed in n number of divisions(equal), then one step can be termed as a small change in the angle.
            double angVelocity = 2 * Math.PI * rpm / 60;        // Angular velocity.

            //  CALCULATIONS
            double heightOfSegments = 4 * heightOfRise * angVelocity * angVelocity / (totalDegrees * totalDegrees); // Calculation of follower rise/fall in one of the segments.

            // The return begins after the rise and the dwell, at finalAngle + dwellAngle, and its
            // angle is measured from there.
            for (double angle = finalAngle + dwellAngle; angle <= finalAngle + dwellAngle + descentAngle + step / 2; angle += step)
            {
                double time, output;    // Time = Angle / Angular velocity.
                double input = angle;   // for displaying x axis values on the trajectory screen.
                // value is the angle still left before the end of the return, so the half nearest
                // the end is computed first.
                double value = finalAngle + dwellAngle + descentAngle - angle;
                if (value <= totalDegrees / 2)
                {
                    time = value / angVelocity;
                    // As in the cam profile versions of the return, this adds initialValue.
                    output = initialValue + 0.5 * heightOfSegments * time * time;
                }
                else
                {
                    time = (angle - finalAngle - dwellAngle) / angVelocity;
                    output = finalValue - 0.5 * heightOfSegments * time * time;
                }
                MAPoint2D p = new MAPoint2D(input, output);
                trajectory.Add(p);
            }
        }

        public override void PopulateVelocityTrajectory()
        {
            base.PopulateVelocityTrajectory();
            double heightOfRise = finalValue - initialValue;    // Height of rise.
            double totalDegrees = finalAngle - initialAngle;    // Total Degrees.
            double step = totalDegrees / noOfDivisions;         // If the total values are distributed in n number of divisions(equal), then one step can be termed as a small change in the angle.
            double angVelocity = 2 * Math.PI * rpm / 60;        // Angular velocity.

            //  CALCULATIONS
            double heightOfSegments = 2 * heightOfRise * angVelocity / (totalDegrees*Math.PI/180); // Calculation of follower rise/fall in one of the segments.
            MAPoint2D p = new MAPoint2D(initialAngle, initialValue);
            trajectory.Add(p);
            // The x value of the peak is initialAngle plus half the span, so it sits at the
            // midpoint.
            p = new MAPoint2D(initialAngle + (finalAngle - initialAngle) / 2, heightOfSegments);
            trajectory.Add(p);
            p = new MAPoint2D(finalAngle, initialValue);
            trajectory.Add(p);
        }

        public override void PopulateVelocityTrajectory2()
        {
            base.PopulateVelocityTrajectory2();
            double heightOfRise = finalValue - initialValue;    // Height of rise.
            double totalDegrees = descentAngle;    // Total Degrees.
            double step = totalDegrees / noOfDivisions;         // If the total values are distributed in n number of divisions(equal), then one step can be termed as a small change in the angle.
            double angVelocity = 2 * Math.PI * rpm / 60;        // Angular velocity.

            //  CALCULATIONS
            double heightOfSegments = 2 * heightOfRise * angVelocity / (totalDegrees * Math.PI / 180); // Calculation of follower rise/fall in one of the segments.
            // The return diagram starts at finalAngle + dwellAngle, as the displacement return
            // does.
            MAPoint2D p = new MAPoint2D(finalAngle+ dwellAngle, initialValue);
            trajectory.Add(p);
            // The velocity is negative on the return because the follower is falling.
            p = new MAPoint2D(finalAngle+ dwellAngle + 0.5*totalDegrees, -heightOfSegments);
            trajectory.Add(p);
            p = new MAPoint2D(finalAngle + dwellAngle + descentAngle, initialValue);
            trajectory.Add(p);
        }

        public override void PopulateAccelerationTrajectory()
        {
            base.PopulateAccelerationTrajectory();
            double heightOfRise = finalValue - initialValue;    // Height of rise.
            double totalDegrees = finalAngle - initialAngle;    // Total Degrees.
            double angVelocity = 2 * Math.PI * rpm / 60;        // Angular velocity.

            //  CALCULATIONS
            double heightOfSegments = 4 * heightOfRise * angVelocity * angVelocity / Math.Pow(totalDegrees * Math.PI / 180,2);

            MAPoint2D p = new MAPoint2D(initialAngle, initialValue);
            trajectory.Add(p);
            p = new MAPoint2D(initialAngle, heightOfSegments);
            trajectory.Add(p);
            p = new MAPoint2D(initialAngle + totalDegrees / 2, heightOfSegments);
            trajectory.Add(p);
            p = new MAPoint2D(initialAngle + totalDegrees / 2, -heightOfSegments);
            trajectory.Add(p);
            p = new MAPoint2D(finalAngle, -heightOfSegments);
            trajectory.Add(p);
            p = new MAPoint2D(finalAngle, initialValue);
            trajectory.Add(p);
        }

        public override void PopulateAccelerationTrajectory2()
        {
            base.PopulateAccelerationTrajectory2();
            double heightOfRise = finalValue - initialValue;    // Height of rise.
            double totalDegrees = descentAngle;    // Total Degrees.
            double angVelocity = 2 * Math.PI * rpm / 60;        // Angular velocity.

            //  CALCULATIONS
            double heightOfSegments = 4 * heightOfRise * angVelocity * angVelocity / Math.Pow(totalDegrees * Math.PI / 180,2); // Calculation of follower rise/fall in one of the segments.
            MAPoint2D p = new MAPoint2D(finalAngle + dwellAngle, initialValue);
            trajectory.Add(p);
            p = new MAPoint2D(finalAngle + dwellAngle, -heightOfSegments);
            trajectory.Add(p);
            p = new MAPoint2D(finalAngle + dwellAngle + 0.5 * totalDegrees, -heightOfSegments);
            trajectory.Add(p);
            p = new MAPoint2D(finalAngle + dwellAngle + 0.5 * totalDegrees, heightOfSegments);
            trajectory.Add(p);
            p = new MAPoint2D(finalAngle+ dwellAngle + descentAngle, heightOfSegments);
            trajectory.Add(p);
            p = new MAPoint2D(finalAngle + dwellAngle + descentAngle, initialValue);
            trajectory.Add(p);
        }

        /// <summary>
        /// The cam profile is produced by adding each displacement to baseRadius along a radial
        /// line. The extra PI/2 starts the profile at the top of the cam (the +y axis).
        /// </summary>
        public override void PopulateCamProfileKnifeEdgeZeroOffset()
        {
            base.PopulateCamProfileKnifeEdgeZeroOffset();
            // VARIABLES
            double heightOfRise = finalValue - initialValue;    // Height of rise.
            double totalDegrees = finalAngle -  initialAngle;    // Total Degrees.
            double step = totalDegrees / noOfDivisions;         // If the total values are distributed in n number of divisions(equal), then one step can be termed as a small change in the angle.
            double angVelocity = 2 * Math.PI * rpm / 60;        // Angular velocity.

            //  CALCULATIONS
            double heightOfSegments = 4 * heightOfRise * angVelocity * angVelocity / (totalDegrees * totalDegrees); // Calculation of follower rise/fall in one of the segments.

            for (double angle = initialAngle; angle <= finalAngle + step / 2; angle += step)
            {
                double time, output;    // Time = Angle / Angular velocity.

                double input = angle;   // for displaying x axis values on the trajectory screen.
                // The half-span test measures the angle from initialAngle, as in the displacement
                // rise.
                if (angle - initialAngle <= totalDegrees / 2)
                {
                    time = (angle - initialAngle) / angVelocity;
                    output = initialValue + 0.5 * heightOfSegments * time * time;
                }
                else
                {
                    time = (finalAngle-angle) / angVelocity;
                    output = finalValue - 0.5 * heightOfSegments * time * time;
                }
                MAPoint2D p = new MAPoint2D((baseRadius + output) * Math.Cos(Math.PI / 2 + input * Math.PI / 180), (baseRadius + output) * Math.Sin(Math.PI / 2 + input * Math.PI / 180));
                trajectory.Add(p);
            }
        }

        public override void PopulateCamProfileKnifeEdgeZeroOffset2()
        {
            base.PopulateCamProfileKnifeEdgeZeroOffset2();
            // VARIABLES
            double heightOfRise = finalValue - initialValue;    // Height of rise.
            double totalDegrees = descentAngle;    // Total Degrees.
            double step = totalDegrees / noOfDivisions;         // If the total values are distributed in n number of divisions(equal), then one step can be termed as a small change in the angle.
            double angVelocity = 2 * Math.PI * rpm / 60;        // Angular velocity.

            //  CALCULATIONS
            double heightOfSegments = 4 * heightOfRise * angVelocity * angVelocity / (totalDegrees * totalDegrees); // Calculation of follower rise/fall in one of the segments.

            for (double angle = finalAngle+dwellAngle; angle <= finalAngle+dwellAngle+descentAngle + step / 2; angle += step)
            {
                double time, output;    // Time = Angle / Angular velocity.

                double input = angle;   // for displaying x axis values on the trajectory screen.
                double value = finalAngle + dwellAngle + descentAngle - angle;
                if (value <= totalDegrees / 2)
                {
                    time = value / angVelocity;
                    // As in the displacement return, this adds initialValue.
                    output = initialValue+0.5 * heightOfSegments * time * time;
                }
                else
                {
                    time = (angle-finalAngle-dwellAngle) / angVelocity;
                    output = finalValue - 0.5 * heightOfSegments * time * time;
                }
                MAPoint2D p = new MAPoint2D((baseRadius + output) * Math.Cos(Math.PI / 2 + input * Math.PI / 180), (baseRadius + output) * Math.Sin(Math.PI / 2 + input * Math.PI / 180));
                trajectory.Add(p);
            }
        }
        /// <summary>
        /// Knife-edge follower with an offset. The follower axis is the vertical line x = offset.
        /// Each point on the base circle is moved outward by the displacement along a line whose
        /// slope pfoll1Y is solved from that point and the offset.
        /// </summary>
        public override void PopulateCamProfileKnifeEdgeOffset()
        {
            base.PopulateCamProfileKnifeEdgeOffset();
            // VARIABLES
            double heightOfRise = finalValue - initialValue;    // Height of rise.
            // Here totalDegrees is finalAngle rather than the span, so initialAngle is taken to be
            // 0.
            double totalDegrees = finalAngle;    // Total Degrees.
            double step = totalDegrees / noOfDivisions;         // If the total values are distributed in n number of divisions(equal), then one step can be termed as a small change in the angle.
            double stepHeight = heightOfRise / noOfDivisions;
            // presV is the polar angle of the base-circle point at x = offset. For an offset of 20
            // and a base radius of 40, Acos(0.5) gives 60 degrees.
            double presV = Math.Acos(offset / baseRadius) * 180 / Math.PI;
            double angVelocity = 2 * Math.PI * rpm / 60;        // Angular velocity.
            double heightOfSegments = 4 * heightOfRise * angVelocity * angVelocity / (totalDegrees * totalDegrees); // Calculation of follower rise/fall in one of the segments.
            // The rise is swept starting from presV, so the displacement uses angle - presV.
            for (double angle = presV; angle <= presV + finalAngle + step / 2; angle += step)
            {
                double time, output;    // Time = Angle / Angular velocity.

                if (angle - presV <= totalDegrees / 2)
                {
                    time = (angle - presV) / angVelocity;
                    output = initialValue + 0.5 * heightOfSegments * time * time;
                }
                else
                {
                    time = (finalAngle-angle+presV) / angVelocity;
                    output = finalValue - 0.5 * heightOfSegments * time * time;
                }

                double pcam1X = baseRadius * Math.Cos(angle * Math.PI / 180);
                double pcam1Y = baseRadius * Math.Sin(angle * Math.PI / 180);
                double pfoll1X = offset;
                // pfoll1Y will be calculated.

                // Quadratic eqn to get y
                double pfoll1YA = (-1 * pcam1X * pcam1Y + pfoll1X * Math.Sqrt(pcam1X * pcam1X + pcam1Y * pcam1Y - pfoll1X * pfoll1X)) / (pfoll1X * pfoll1X - pcam1X * pcam1X);
                double pfoll1YB = (-1 * pcam1X * pcam1Y - pfoll1X * Math.Sqrt(pcam1X * pcam1X + pcam1Y * pcam1Y - pfoll1X * pfoll1X)) / (pfoll1X * pfoll1X - pcam1X * pcam1X);

                double pfoll1Y;

                // minV and minV2 are each root tested against the point, and their signs decide
                // which root is used in each half-plane below.
                double minV = -pcam1Y / pfoll1YA + pcam1X;
                double minV2 = -pcam1Y / pfoll1YB + pcam1X;

                double max =minV > minV2 ? pfoll1YA : pfoll1YB;
                double min =minV < minV2 ? pfoll1YA : pfoll1YB;



                // Below the x axis the root choice is reversed.
                if (pcam1Y >= 0)
                {
                    if (minV * minV2 > 0)
                    {
                        pfoll1Y = min;
                    }
                    else
                        pfoll1Y = max;
                }
                else
                {
                    if (minV * minV2 > 0)
                        pfoll1Y = max;
                    else
                        pfoll1Y = min;
                }

                // m2 is the perpendicular slope. It becomes infinite when pfoll1Y is 0.
                double m2 = -1 / (pfoll1Y);
                // (b1, b1m2) is a construction point for each step. It is collected in trajectory3
                // for plotting alongside the profile.
                double b1 = (pcam1Y - pfoll1Y * pcam1X) / (m2 - pfoll1Y);
                double b1m2 = m2 * b1;
                double pcam2X = pcam1X - output * Math.Cos(Math.Atan(pfoll1Y));
                double pcam2Y = pcam1Y - output * Math.Sin(Math.Atan(pfoll1Y));

                // The sign of b1m2 picks whether the displacement is applied along +slope or
                // -slope.
                if (b1m2 < 0)
                {
                    pcam2X = pcam1X + output * Math.Cos(Math.Atan(pfoll1Y));
                    pcam2Y = pcam1Y + output * Math.Sin(Math.Atan(pfoll1Y));
                }

                // At exactly 120 degrees the general root choice is replaced by an angle-based
                // construction. It only matches when the floating-point step lands on 120 exactly.
                if (angle == 120)
                {
                    double resAng = Math.Atan(pcam1Y / -pcam1X) * 180 / Math.PI;

                    double resAng2 = 90 - resAng;
                    double slopeAngle = 90 - 2 * resAng2;

                    pfoll1Y = -Math.Atan(slopeAngle * Math.PI / 180);
                    b1 = offset * Math.Cos((180 - 2 * resAng) * Math.PI / 180);
                    b1m2 = offset * Math.Sin((180 - 2 * resAng) * Math.PI / 180);
                    pcam2X = pcam1X - output * Math.Cos(Math.Atan(pfoll1Y));
                    pcam2Y = pcam1Y - output * Math.Sin(Math.Atan(pfoll1Y));
                }

                MAPoint2D p = new MAPoint2D(pcam2X , pcam2Y );
                trajectory.Add(p);
                p = new MAPoint2D(b1 , b1m2 );
                trajectory3.Add(p);
                
            }
        }

        public override void PopulateCamProfileKnifeEdgeOffset2()
        {
            base.PopulateCamProfileKnifeEdgeOffset2();
            // VARIABLES
            double heightOfRise = finalValue - initialValue;    // Height of rise.
            double totalDegrees = descentAngle;    // Total Degrees.
            double step = totalDegrees / noOfDivisions;         // If the total values are distributed in n number of divisions(equal), then one step can be termed as a small change in the angle.
            double stepHeight = heightOfRise / noOfDivisions;
            double angVelocity = 2 * Math.PI * rpm / 60;        // Angular velocity.
            double heightOfSegments = 4 * heightOfRise * angVelocity * angVelocity / (totalDegrees * totalDegrees); // Calculation of follower rise/fall in one of the segments.
            double presV = Math.Acos(offset / baseRadius) * 180 / Math.PI;
            for (double angle = presV + finalAngle + dwellAngle; angle <= presV + finalAngle + dwellAngle + descentAngle + step / 2; angle += step)
            {
                double time, output;    // Time = Angle / Angular velocity.

                double value = finalAngle + dwellAngle + descentAngle - angle + presV;
                if (value <= totalDegrees / 2)
                {
                    time = (value) / angVelocity;
                    output = initialValue + 0.5 * heightOfSegments * time * time;
                }
                else
                {
                    time = (angle - presV-finalAngle - dwellAngle) / angVelocity;
                    output = finalValue - 0.5 * heightOfSegments * time * time;
                }
                // This always evaluates to -(finalAngle + dwellAngle), because angle cancels out.
                double value2 = angle - finalAngle - dwellAngle - angle;

                double pcam1X = baseRadius * Math.Cos(angle * Math.PI / 180);
                double pcam1Y = baseRadius * Math.Sin(angle * Math.PI / 180);
                double pfoll1X = offset;
                // pfoll1Y will be calculated.

                // Quadratic eqn to get y
                double pfoll1YA = (-1 * pcam1X * pcam1Y + pfoll1X * Math.Sqrt(pcam1X * pcam1X + pcam1Y * pcam1Y - pfoll1X * pfoll1X)) / (pfoll1X * pfoll1X - pcam1X * pcam1X);
                double pfoll1YB = (-1 * pcam1X * pcam1Y - pfoll1X * Math.Sqrt(pcam1X * pcam1X + pcam1Y * pcam1Y - pfoll1X * pfoll1X)) / (pfoll1X * pfoll1X - pcam1X * pcam1X);

                double pfoll1Y;

                double minV = -pcam1Y / pfoll1YA + pcam1X;
                double minV2 = -pcam1Y / pfoll1YB + pcam1X;

                double max = minV > minV2 ? pfoll1YA : pfoll1YB;
                double min = minV < minV2 ? pfoll1YA : pfoll1YB;



                if (pcam1Y <= 0)
                {
                    if (minV * minV2 > 0)
                    {
                        pfoll1Y = max;
                    }
                    else
                        pfoll1Y = min;
                }
                else
                {
                    if (minV * minV2 > 0)
                        pfoll1Y = min;
                    else
                        pfoll1Y = max;
                }

                double m2 = -1 / (pfoll1Y);
                double b1 = (pcam1Y - pfoll1Y * pcam1X) / (m2 - pfoll1Y);
                double b1m2 = m2 * b1;
                double pcam2X, pcam2Y;

                // A zero perpendicular slope means the slope is infinite, so the point drops
                // straight down by the displacement.
                if (m2 == 0)
                {
                    pcam2X = pcam1X;
                    pcam2Y = pcam1Y-output;
                }
                else
                {
                    pcam2X = pcam1X + output * Math.Cos(Math.Atan(pfoll1Y));
                    pcam2Y = pcam1Y + output * Math.Sin(Math.Atan(pfoll1Y));
                }

                // When b1m2 is positive this overrides the branch above, including the m2 == 0
                // case.
                if (b1m2 > 0)
                {
                    pcam2X = pcam1X - output * Math.Cos(Math.Atan(pfoll1Y));
                    pcam2Y = pcam1Y - output * Math.Sin(Math.Atan(pfoll1Y));
                }

                MAPoint2D p = new MAPoint2D(pcam2X, pcam2Y);
                trajectory.Add(p);
                p = new MAPoint2D(b1, b1m2);
                trajectory3.Add(p);
            }
        }

        /// <summary>
        /// For a roller follower, trajectory2 collects the roller-centre path, which is the pitch
        /// curve offset outward by rollerRadius. trajectory collects the profile computed at
        /// baseRadius + displacement.
        /// </summary>
        public override void PopulateCamProfileRoller()
        {
            base.PopulateCamProfileRoller();
            // VARIABLES
            double heightOfRise = finalValue - initialValue;    // Height of rise.
            double totalDegrees = finalAngle - initialAngle;    // Total Degrees.
            double step = totalDegrees / noOfDivisions;         // If the total values are distributed in n number of divisions(equal), then one step can be termed as a small change in the angle.
            double angVelocity = 2 * Math.PI * rpm / 60;        // Angular velocity.

            //  CALCULATIONS
            double heightOfSegments = 4 * heightOfRise * angVelocity * angVelocity / (totalDegrees * totalDegrees); // Calculation of follower rise/fall in one of the segments.

            for (double angle = initialAngle; angle <= finalAngle + step / 2; angle += step)
            {
                double time, output;    // Time = Angle / Angular velocity.

                double input = angle;   // for displaying x axis values on the trajectory screen.
                if (angle - initialAngle <= totalDegrees / 2)
                {
                    time = (angle - initialAngle) / angVelocity;
                    output = initialValue + 0.5 * heightOfSegments * time * time;
                }
                else
                {
                    time = (finalAngle - angle) / angVelocity;
                    output = finalValue - 0.5 * heightOfSegments * time * time;
                }

                double ang = angle + 90;
                double xx2 = (rollerRadius + baseRadius + output) * Math.Cos(ang * Math.PI / 180);
                double yy2 = (rollerRadius + baseRadius + output) * Math.Sin(ang * Math.PI / 180);
                MAPoint2D p = new MAPoint2D(xx2 , yy2 );
                trajectory2.Add(p);
                // For Cam Profile
                double xx = (baseRadius + output) * Math.Cos(ang * Math.PI / 180);
                double yy = (baseRadius + output) * Math.Sin(ang * Math.PI / 180);
                p = new MAPoint2D(xx , yy );
                trajectory.Add(p);
                
                
            }
        }

        public override void PopulateCamProfileRoller2()
        {
            base.PopulateCamProfileRoller2();
            // VARIABLES
            double heightOfRise = finalValue - initialValue;    // Height of rise.
            double totalDegrees = descentAngle;    // Total Degrees.
            double step = totalDegrees / noOfDivisions;         // If the total values are distributed in n number of divisions(equal), then one step can be termed as a small change in the angle.
            double angVelocity = 2 * Math.PI * rpm / 60;        // Angular velocity.

            //  CALCULATIONS
            double heightOfSegments = 4 * heightOfRise * angVelocity * angVelocity / (totalDegrees * totalDegrees); // Calculation of follower rise/fall in one of the segments.

            for (double angle = finalAngle+dwellAngle; angle <= finalAngle+dwellAngle+descentAngle + step / 2; angle += step)
            {
                double time, output;    // Time = Angle / Angular velocity.

                double input = angle;   // for displaying x axis values on the trajectory screen.
                double value = finalAngle + dwellAngle + descentAngle - angle;
                if (value <= totalDegrees / 2)
                {
                    time = (value) / angVelocity;
                    output = initialValue + 0.5 * heightOfSegments * time * time;
                }
                else
                {
                    time = (angle - finalAngle - dwellAngle) / angVelocity;
                    output = finalValue - 0.5 * heightOfSegments * time * time;
                }
                
                
                double ang = angle + 90;
                double xx2 = (rollerRadius + baseRadius + output) * Math.Cos(ang * Math.PI / 180);
                double yy2 = (rollerRadius + baseRadius + output) * Math.Sin(ang * Math.PI / 180);
                MAPoint2D p = new MAPoint2D(xx2 , yy2 );
                trajectory2.Add(p);
                // For cam profile
                double xx = (baseRadius + output) * Math.Cos(ang * Math.PI / 180);
                double yy = (baseRadius + output) * Math.Sin(ang * Math.PI / 180);
                p = new MAPoint2D(xx , yy );
                trajectory.Add(p);

            }
        }

        public override void PopulateCamProfileRollerOffset()
        {
            base.PopulateCamProfileRollerOffset();
            // VARIABLES
            double heightOfRise = finalValue - initialValue;    // Height of rise.
            double totalDegrees = finalAngle;    // Total Degrees.
            double step = totalDegrees / noOfDivisions;         // If the total values are distributed in n number of divisions(equal), then one step can be termed as a small change in the angle.
            double stepHeight = heightOfRise / noOfDivisions;
            // With a roller, the follower axis meets the circle of radius baseRadius +
            // rollerRadius, so presV is taken from that radius.
            double presV = Math.Acos(offset / (baseRadius+rollerRadius)) * 180 / Math.PI;
            double angVelocity = 2 * Math.PI * rpm / 60;        // Angular velocity.
            double heightOfSegments = 4 * heightOfRise * angVelocity * angVelocity / (totalDegrees * totalDegrees); // Calculation of follower rise/fall in one of the segments.
            for (double angle = presV; angle <= presV + finalAngle + step / 2; angle += step)
            {
                double time, output;    // Time = Angle / Angular velocity.

                if (angle-presV <= totalDegrees / 2)
                {
                    time = (angle-presV) / angVelocity;
                    output = initialValue + 0.5 * heightOfSegments * time * time;
                }
                else
                {
                    time = (finalAngle-angle+presV) / angVelocity;
                    output = finalValue - 0.5 * heightOfSegments * time * time;
                }
               

                double pcam1X = (baseRadius+rollerRadius) * Math.Cos(angle * Math.PI / 180);
                double pcam1Y = (baseRadius + rollerRadius) * Math.Sin(angle * Math.PI / 180);
                double pfoll1X = offset;
                // pfoll1Y will be calculated.

                // Quadratic eqn to get y
                double pfoll1YA = (-1 * pcam1X * pcam1Y + pfoll1X * Math.Sqrt(pcam1X * pcam1X + pcam1Y * pcam1Y - pfoll1X * pfoll1X)) / (pfoll1X * pfoll1X - pcam1X * pcam1X);
                double pfoll1YB = (-1 * pcam1X * pcam1Y - pfoll1X * Math.Sqrt(pcam1X * pcam1X + pcam1Y * pcam1Y - pfoll1X * pfoll1X)) / (pfoll1X * pfoll1X - pcam1X * pcam1X);

                double pfoll1Y;

                double minV = -pcam1Y / pfoll1YA + pcam1X;
                double minV2 = -pcam1Y / pfoll1YB + pcam1X;

                double max = minV > minV2 ? pfoll1YA : pfoll1YB;
                double min = minV < minV2 ? pfoll1YA : pfoll1YB;



                if (pcam1Y >= 0)
                {
                    if (minV * minV2 > 0)
                    {
                        pfoll1Y = min;
                    }
                    else
                        pfoll1Y = max;
                }
                else
                {
                    if (minV * minV2 > 0)
                        pfoll1Y = max;
                    else
                        pfoll1Y = min;
                }

                double m2 = 0, b1 = 0, b1m2 = 0;

                m2 = -1 / (pfoll1Y);
                b1 = (pcam1Y - pfoll1Y * pcam1X) / (m2 - pfoll1Y);
                b1m2 = m2 * b1;

                double pcam2X = pcam1X - output * Math.Cos(Math.Atan(pfoll1Y));
                double pcam2Y = pcam1Y - output * Math.Sin(Math.Atan(pfoll1Y));

                if (b1m2 < 0)
                {
                    pcam2X = pcam1X + output * Math.Cos(Math.Atan(pfoll1Y));
                    pcam2Y = pcam1Y + output * Math.Sin(Math.Atan(pfoll1Y));
                }


                MAPoint2D p = new MAPoint2D(pcam2X, pcam2Y);
                trajectory.Add(p);

                // The roller centre lies rollerRadius further along the same slope direction as
                // the displacement.
                double pfoll2X = pcam2X + rollerRadius * Math.Cos(Math.Atan(pfoll1Y));
                double pfoll2Y = pcam2Y + rollerRadius * Math.Sin(Math.Atan(pfoll1Y));

                // Special Cases

                if (pfoll1Y < 0 && b1m2 < 0)
                {
                    pfoll2X = pcam2X - rollerRadius * Math.Cos(Math.Atan(pfoll1Y));
                    pfoll2Y = pcam2Y - rollerRadius * Math.Sin(Math.Atan(pfoll1Y));
                }

                // At the first point the roller centre is placed straight below, because the slope
                // solved there comes from a zero denominator.
                if (angle == presV)
                {
                    pfoll2Y = pcam2Y-rollerRadius;
                }


                // End Of Special Cases

                // Calculation Of Roller Center.
                p = new MAPoint2D(pfoll2X , pfoll2Y );
                trajectory2.Add(p);
                p = new MAPoint2D(b1 , b1m2 );
                trajectory3.Add(p);
                
                
            }
        }

        public override void PopulateCamProfileRollerOffset2()
        {
            base.PopulateCamProfileRollerOffset2();
            // VARIABLES
            double heightOfRise = finalValue - initialValue;    // Height of rise.
            double totalDegrees = descentAngle;    // Total Degrees.
            double step = totalDegrees / noOfDivisions;         // If the total values are distributed in n number of divisions(equal), then one step can be termed as a small change in the angle.
            double stepHeight = heightOfRise / noOfDivisions;
            double angVelocity = 2 * Math.PI * rpm / 60;        // Angular velocity.
            double heightOfSegments = 4 * heightOfRise * angVelocity * angVelocity / (totalDegrees * totalDegrees); // Calculation of follower rise/fall in one of the segments.
            double presV = Math.Acos(offset / (baseRadius+rollerRadius)) * 180 / Math.PI;
            // count is incremented each step but not read.
            int count = 0;
            for (double angle = finalAngle + dwellAngle + presV; angle <= finalAngle + dwellAngle + presV+ descentAngle + step / 2; angle += step)
            {
                double time, output;    // Time = Angle / Angular velocity.

                double value = finalAngle + dwellAngle + descentAngle - angle+presV;
                if (value <= totalDegrees / 2)
                {
                    time = value / angVelocity;
                    output = initialValue + 0.5 * heightOfSegments * time * time;
                }
                else
                {
                    time = (angle-finalAngle-dwellAngle-presV) / angVelocity;
                    output = finalValue - 0.5 * heightOfSegments * time * time;
                }

                double value2 = angle - finalAngle - dwellAngle - presV;

                double pcam1X = (baseRadius + rollerRadius) * Math.Cos(angle * Math.PI / 180);
                double pcam1Y = (baseRadius + rollerRadius) * Math.Sin(angle * Math.PI / 180);
                double pfoll1X = offset;
                // pfoll1Y will be calculated.

                // Quadratic eqn to get y
                double pfoll1YA = (-1 * pcam1X * pcam1Y + pfoll1X * Math.Sqrt(pcam1X * pcam1X + pcam1Y * pcam1Y - pfoll1X * pfoll1X)) / (pfoll1X * pfoll1X - pcam1X * pcam1X);
                double pfoll1YB = (-1 * pcam1X * pcam1Y - pfoll1X * Math.Sqrt(pcam1X * pcam1X + pcam1Y * pcam1Y - pfoll1X * pfoll1X)) / (pfoll1X * pfoll1X - pcam1X * pcam1X);

                double pfoll1Y;

                double minV = -pcam1Y / pfoll1YA + pcam1X;
                double minV2 = -pcam1Y / pfoll1YB + pcam1X;

                double max = minV > minV2 ? pfoll1YA : pfoll1YB;
                double min = minV < minV2 ? pfoll1YA : pfoll1YB;



                if (pcam1Y <= 0)
                {
                    if (minV * minV2 > 0)
                    {
                        pfoll1Y = max;
                    }
                    else
                        pfoll1Y = min;
                }
                else
                {
                    if (minV * minV2 > 0)
                        pfoll1Y = min;
                    else
                        pfoll1Y = max;
                }

                double m2 = 0, b1 = 0, b1m2 = 0;

                m2 = -1 / (pfoll1Y);
                b1 = (pcam1Y - pfoll1Y * pcam1X) / (m2 - pfoll1Y);
                b1m2 = m2 * b1;

                double pcam2X = pcam1X - output * Math.Cos(Math.Atan(pfoll1Y));
                double pcam2Y = pcam1Y - output * Math.Sin(Math.Atan(pfoll1Y));


                if (b1m2 < 0)
                {
                    pcam2X = pcam1X + output * Math.Cos(Math.Atan(pfoll1Y));
                    pcam2Y = pcam1Y + output * Math.Sin(Math.Atan(pfoll1Y));
                }
                MAPoint2D p = new MAPoint2D(pcam2X, pcam2Y);
                trajectory.Add(p);

                double pfoll2X = pcam2X + rollerRadius * Math.Cos(Math.Atan(pfoll1Y));
                double pfoll2Y = pcam2Y + rollerRadius * Math.Sin(Math.Atan(pfoll1Y));

                // Special Cases

                if (pfoll1Y < 0 && b1m2 < 0)
                {
                    pfoll2X = pcam2X - rollerRadius * Math.Cos(Math.Atan(pfoll1Y));
                    pfoll2Y = pcam2Y - rollerRadius * Math.Sin(Math.Atan(pfoll1Y));
                }

                // When m2 is zero the slope is vertical, so the roller centre drops straight down.
                if (m2 == 0)
                {
                    pfoll2X = pcam2X;
                    pfoll2Y = pcam2Y-rollerRadius;
                }

                // This condition matches the one below, so the later assignment always replaces
                // this one's Y value.
                if (pfoll1Y > 0 && b1m2 < 0)
                {
                    pfoll2X = pcam2X - rollerRadius * Math.Cos(Math.Atan(pfoll1Y));
                    pfoll2Y = pcam2Y +rollerRadius * Math.Sin(Math.Atan(pfoll1Y));
                }

                if (pfoll1Y >0 && b1m2 < 0)
                {
                    pfoll2X = pcam2X - rollerRadius * Math.Cos(Math.Atan(pfoll1Y));
                    pfoll2Y = pcam2Y - rollerRadius  * Math.Sin(Math.Atan(pfoll1Y));
                }

                // End Of Special Cases


                p = new MAPoint2D(pfoll2X , pfoll2Y );
                trajectory2.Add(p);
                p = new MAPoint2D(b1, b1m2 );
                trajectory3.Add(p);
                count++;
            }
        }
    }
}
