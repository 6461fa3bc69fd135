/*
 * Samples cycloidal cam-follower motion: a rise of finalValue - initialValue from initialAngle to
 * finalAngle, then a mirrored return that starts dwellAngle later and spans descentAngle. Each
 * override calls its base version first, then steps the cam angle in noOfDivisions equal steps and
 * appends MAPoint2D samples to the inherited lists trajectory, trajectory2 and trajectory3. A
 * plain method and its "2" counterpart each add only their own half, the rise or the return.
 * Displacement, velocity and acceleration are plotted against the angle in degrees. The
 * cam-profile methods map the lift onto x-y points around a base circle for knife-edge and roller
 * followers, with or without an offset.
 */
using System;

namespace CycloidalPractice
{
    /// <summary>
    /// Declares no fields of its own. Every input it reads (angles, lifts, radii, offset, rpm,
    /// noOfDivisions) and every list it fills is inherited from MotionProfile.
    /// </summary>
    class CycloidalProfile : MotionProfile
    {
        /// <summary>
        /// Sets none of the inputs, so the inherited fields keep whatever MotionProfile gives them.
        /// </summary>
        public CycloidalProfile()
            : base()
        {
        }

        /// <summary>
        /// Copies each argument into its inherited field. Angles are in degrees. noOfDivisions must
        /// be positive, because every step size is a span divided by it. Note that rpm comes before
        /// dwellAngle in the parameter list.
        /// </summary>
        public CycloidalProfile(double _initialAngle, double _finalAngle, double _initialValue, double _finalValue, int _noOfDivisions, double _rpm, double _dwellAngle, double _descentAngle, double _baseRadius, double _offset, double _rollerRadius)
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
            rollerRadius = _rollerRadius;
            offset = _offset;
        }

        /// <summary>
        /// Calculate the profile as per the data provided in the class constructor
        /// </summary>
        public override void PopulateDisplacementTrajectory()
        {
            base.PopulateDisplacementTrajectory();
            double diffAngle, stepSizeAngle, diffValue;
            double angleTillNow, valueTillNow;
            MAPoint2D sample;

            // diffAngle is the rise span in degrees. If finalAngle is below initialAngle, the step
            // is negative and the loop adds no points.
            diffAngle = finalAngle - initialAngle;
            // The loop yields noOfDivisions + 1 samples. For example, initialAngle 0, finalAngle
            // 120 and 12 divisions give a 10-degree step and 13 points from 0 to 120.
            stepSizeAngle = diffAngle / noOfDivisions;
            diffValue = finalValue - initialValue;

            // The loop runs on a floating-point sum, so the end test allows half a step to keep
            // the last sample at finalAngle.
            for (angleTillNow = initialAngle; angleTillNow <= finalAngle + stepSizeAngle / 2; angleTillNow += stepSizeAngle)
            {
                // The plotted x value is the raw cam angle, while the lift formula measures it
                // from initialAngle.
                double theta = angleTillNow;
                // Cycloidal lift s = h(theta/beta - sin(2 pi theta/beta)/(2 pi)), with theta taken
                // from initialAngle. With h = 20 and beta = 120, theta = 60
                // gives 20 * (pi/2 - 0) / pi = 10, which is half the rise.
                valueTillNow = diffValue * (Math.PI * (angleTillNow - initialAngle) / diffAngle - 0.5 * Math.Sin(2 * Math.PI * (angleTillNow - initialAngle) / diffAngle)) / (Math.PI);
                // The lift is counted from zero at initialAngle, so initialValue enters only
                // through diffValue.
                sample = new MAPoint2D(theta, valueTillNow);
                trajectory.Add(sample);
            }
        }

        /// <summary>
        /// Populate the second part of the cycloidal profile
        /// </summary>
        public override void PopulateDisplacementTrajectory2()
        {
            base.PopulateDisplacementTrajectory2();
            double stepSizeAngle, diffValue;
            double angleTillNow, valueTillNow;
            MAPoint2D sample;

            // The return steps by descentAngle / noOfDivisions. Rise and return therefore have the
            // same number of samples but can have different spacing.
            stepSizeAngle = descentAngle / noOfDivisions;
            diffValue = finalValue - initialValue;

            // The return starts after the rise and the dwell, at finalAngle + dwellAngle, and
            // spans descentAngle.
            for (angleTillNow = finalAngle + dwellAngle; angleTillNow <= finalAngle + dwellAngle + descentAngle + stepSizeAngle / 2; angleTillNow += stepSizeAngle)
            {
                // Rounding to three decimals keeps the floating-point sum from drifting, and the
                // end test allows half a step, so the final sample is kept. Because the rounded
                // value is written back into the loop variable, it also sets the next step.
                angleTillNow = Math.Round(angleTillNow, 3);
                double theta = angleTillNow;
                // The rise formula is applied to the fraction left, (end - angle) / descentAngle.
                // The lift starts at diffValue right after the dwell and falls to zero at the end.
                // With diffValue 20 and descentAngle 90, the midpoint gives fraction 0.5 and lift
                // 10.
                valueTillNow = diffValue * (Math.PI * (finalAngle + dwellAngle + descentAngle - angleTillNow) / descentAngle - 0.5 * Math.Sin(2 * Math.PI * (finalAngle + dwellAngle + descentAngle - angleTillNow) / (descentAngle))) / (Math.PI);
                sample = new MAPoint2D(theta, valueTillNow);
                trajectory.Add(sample);
            }
        }

        /// <summary>
        /// Calculate the profile as per the data provided in the class constructor
        /// </summary>
        public override void PopulateVelocityTrajectory()
        {
            base.PopulateVelocityTrajectory();
            double diffAngle, stepSizeAngle, diffValue;
            double angleTillNow, valueTillNow;
            MAPoint2D sample;

            diffAngle = finalAngle - initialAngle;
            stepSizeAngle = diffAngle / noOfDivisions;
            diffValue = finalValue - initialValue;
            double angularVelocity;

            // Converts rpm to radians per second: 60 rpm gives 2 pi, about 6.283.
            angularVelocity = rpm * 2 * Math.PI / 60;

            for (angleTillNow = initialAngle; angleTillNow <= finalAngle + stepSizeAngle / 2; angleTillNow += stepSizeAngle)
            {
                double theta = angleTillNow;
                // Cycloidal velocity is h * omega * (1 - cos(2 pi x)) / beta, and the 180 / pi
                // factor turns beta from degrees into radians, so the result is lift units per
                // second. It is zero at both ends. With h = 20, beta = 120 and 60 rpm, the peak at
                // x = 0.5 is 20 * 6.283 * 2 / 2.094 = 120.
                valueTillNow = diffValue * angularVelocity * (1 - Math.Cos(2 * Math.PI * (angleTillNow - initialAngle) / diffAngle)) * 180 / (diffAngle * Math.PI);

                sample = new MAPoint2D(theta, valueTillNow);
                trajectory.Add(sample);
            }
        }

        /// <summary>
        /// Populate the second part of the cycloidal profile
        /// </summary>
        public override void PopulateVelocityTrajectory2()
        {
            base.PopulateVelocityTrajectory2();
            double stepSizeAngle, diffValue;
            double angleTillNow, valueTillNow;
            MAPoint2D sample;

            stepSizeAngle = descentAngle / noOfDivisions;
            diffValue = finalValue - initialValue;
            double angularVelocity;

            angularVelocity = rpm * 2 * Math.PI / 60;

            for (angleTillNow = finalAngle + dwellAngle; angleTillNow <= finalAngle + dwellAngle + descentAngle + stepSizeAngle / 2; angleTillNow += stepSizeAngle)
            {
                // Rounds the same way as PopulateDisplacementTrajectory2, so these samples fall on
                // the same angles.
                angleTillNow = Math.Round(angleTillNow, 3);
                double theta = angleTillNow;
                // theta2 is the angle already turned into the return, running from 0 to
                // descentAngle.
                double theta2 = angleTillNow - dwellAngle - finalAngle;
                // Uses the rise formula with beta = descentAngle, negated because the lift falls.
                // For positive diffValue and rpm, every sample is zero or negative.
                valueTillNow = -1 * diffValue * angularVelocity * (1 - Math.Cos(2 * Math.PI * theta2 / descentAngle)) * 180 / (Math.PI * descentAngle);

                sample = new MAPoint2D(theta, valueTillNow);
                trajectory.Add(sample);
            }
        }

        /// <summary>
        /// Calculate the profile as per the data provided in the class constructor
        /// </summary>
        public override void PopulateAccelerationTrajectory()
        {
            base.PopulateAccelerationTrajectory();
            double diffAngle, stepSizeAngle, diffValue;
            double angleTillNow, valueTillNow;
            MAPoint2D sample;

            diffAngle = finalAngle - initialAngle;
            stepSizeAngle = diffAngle / noOfDivisions;
            diffValue = finalValue - initialValue;
            double angularVelocity;

            angularVelocity = rpm * 2 * Math.PI / 60;

            for (angleTillNow = initialAngle; angleTillNow <= finalAngle + stepSizeAngle / 2; angleTillNow += stepSizeAngle)
            {
                double theta = angleTillNow;
                // Cycloidal acceleration is 2 pi h omega^2 sin(2 pi x) / beta^2, with beta in
                // radians. It is zero at x = 0, 0.5 and 1, positive before mid-rise and negative
                // after. With h = 20, beta = 120 and 60 rpm, beta = 2 pi / 3 and the peak at x =
                // 0.25 is 2 pi * 20 * 9 = 360 pi, about 1131.
                valueTillNow = 2 * diffValue * Math.PI * angularVelocity * angularVelocity * Math.Sin(2 * Math.PI * (angleTillNow - initialAngle) / diffAngle) / (Math.Pow((diffAngle * Math.PI / 180), 2));

                sample = new MAPoint2D(theta, valueTillNow);
                trajectory.Add(sample);
            }
        }

        /// <summary>
        /// Populate the second part of the cycloidal profile
        /// </summary>
        public override void PopulateAccelerationTrajectory2()
        {
            base.PopulateAccelerationTrajectory2();
            double stepSizeAngle, diffValue;
            double angleTillNow, valueTillNow;
            MAPoint2D sample;

            stepSizeAngle = descentAngle / noOfDivisions;
            diffValue = finalValue - initialValue;
            double angularVelocity;

            angularVelocity = rpm * 2 * Math.PI / 60;

            for (angleTillNow = finalAngle + dwellAngle; angleTillNow <= finalAngle + dwellAngle + descentAngle + stepSizeAngle / 2; angleTillNow += stepSizeAngle)
            {
                // Uses the same rounding as the other return methods, so the angles line up with
                // the displacement samples.
                angleTillNow = Math.Round(angleTillNow, 3);
                double theta = angleTillNow;
                double theta2 = angleTillNow - dwellAngle - finalAngle;
                // The negated rise formula in theta2 and descentAngle is negative over the first
                // half of the return and positive over the second half.
                valueTillNow = -1 * ((2 * diffValue * Math.PI * angularVelocity * angularVelocity * Math.Sin(2 * Math.PI * theta2 / descentAngle)) / Math.Pow((descentAngle * Math.PI / 180), 2));
                sample = new MAPoint2D(theta, valueTillNow);
                trajectory.Add(sample);
            }
        }

        /// <summary>
        /// Calculate the CamProfile as per the data provided in the class constructor. No knife edge offset
        /// </summary>
        public override void PopulateCamProfileKnifeEdgeZeroOffset()
        {
            base.PopulateCamProfileKnifeEdgeZeroOffset();
            double diffAngle, stepSizeAngle, diffValue;
            double angleTillNow, valueTillNow;
            MAPoint2D sample;

            diffAngle = finalAngle - initialAngle;
            stepSizeAngle = diffAngle / noOfDivisions;
            diffValue = finalValue - initialValue;

            for (angleTillNow = initialAngle; angleTillNow <= finalAngle + stepSizeAngle / 2; angleTillNow += stepSizeAngle)
            {
                double theta = angleTillNow;
                // Uses the same lift as PopulateDisplacementTrajectory, so every point lies at
                // radius baseRadius plus that lift.
                valueTillNow = diffValue * (Math.PI * (angleTillNow - initialAngle) / diffAngle - 0.5 * Math.Sin(2 * Math.PI * (angleTillNow - initialAngle) / diffAngle)) / (Math.PI);
                // The polar angle is shifted by a quarter turn. Angle 0 with zero lift lands at
                // (0, baseRadius) on the positive y axis, and larger angles run counterclockwise.
                sample = new MAPoint2D((baseRadius + valueTillNow) * Math.Cos(Math.PI / 2 + theta * Math.PI / 180), (baseRadius + valueTillNow) * Math.Sin(Math.PI / 2 + theta * Math.PI / 180));
                trajectory.Add(sample);
            }
        }

        /// <summary>
        /// Populate the second part of the cycloidal CamProfile
        /// </summary>
        public override void PopulateCamProfileKnifeEdgeZeroOffset2()
        {
            base.PopulateCamProfileKnifeEdgeZeroOffset2();
            double stepSizeAngle, diffValue;
            double angleTillNow, valueTillNow;
            MAPoint2D sample;


            stepSizeAngle = descentAngle / noOfDivisions;
            diffValue = finalValue - initialValue;


            for (angleTillNow = finalAngle + dwellAngle; angleTillNow <= finalAngle + dwellAngle + descentAngle + stepSizeAngle / 2; angleTillNow += stepSizeAngle)
            {
                double theta = angleTillNow;
                // Gives the same falling lift as PopulateDisplacementTrajectory2: diffValue at
                // finalAngle + dwellAngle and zero at the end.
                valueTillNow = diffValue * (Math.PI * (finalAngle + dwellAngle + descentAngle - angleTillNow) / descentAngle - 0.5 * Math.Sin(2 * Math.PI * (finalAngle + dwellAngle + descentAngle - angleTillNow) / (descentAngle))) / (Math.PI);
                // Uses the same polar mapping as the rise, so the return points continue the curve
                // on the same angle scale.
                sample = new MAPoint2D((baseRadius + valueTillNow) * Math.Cos(Math.PI / 2 + theta * Math.PI / 180), (baseRadius + valueTillNow) * Math.Sin(Math.PI / 2 + theta * Math.PI / 180));
                trajectory.Add(sample);
            }
        }

        /// <summary>
        /// Calculate the CamProfile as per the data provided in the class constructor. Knife edge offset
        /// </summary>
        public override void PopulateCamProfileKnifeEdgeOffset()
        {
            base.PopulateCamProfileKnifeEdgeOffset();
            double diffValue = finalValue - initialValue;
            // diffAngle is finalAngle alone, so this profile treats the rise as starting at cam
            // angle zero and does not read initialAngle.
            double diffAngle = finalAngle;
            double stepSizeAngle = diffAngle / noOfDivisions;

            // _initialAngle is the polar angle at which the base-circle point has x equal to
            // offset. Offset 10 and baseRadius 20 give acos(0.5) = 60 degrees and the point (10,
            // 17.32). If offset / baseRadius lies outside -1 to 1, Acos returns NaN.
            double _initialAngle = Math.Acos(offset / baseRadius) * 180 / Math.PI;// angle.To.degree. radian to the initial angle
            for (double angleTillNow = _initialAngle; angleTillNow <= _initialAngle + finalAngle + stepSizeAngle / 2; angleTillNow += stepSizeAngle)
            {
                // The lift is measured from _initialAngle, so it is zero at the first sample and
                // reaches diffValue finalAngle degrees later.
                double value = diffValue * (Math.PI * (angleTillNow - _initialAngle) / diffAngle - 0.5 * Math.Sin(2 * Math.PI * (angleTillNow - _initialAngle) / diffAngle)) / (Math.PI);

                // (x0, y0) is the base-circle point at this polar angle.
                double x0 = baseRadius * Math.Cos(angleTillNow * Math.PI / 180);
                double y0 = baseRadius * Math.Sin(angleTillNow * Math.PI / 180);

                double x1, y1;
                double slopeUni, slopeCom;

                // root1 and root2 are the two slopes m of lines through (x0, y0) that lie at
                // distance offset from the origin. They solve (x0^2 - offset^2) m^2 - 2 x0 y0 m +
                // y0^2 - offset^2 = 0, so each line is tangent to the circle of radius offset. The
                // square root needs x0^2 + y0^2 >= offset^2.
                double root1 = (-1 * x0 * y0 + offset * Math.Sqrt(x0 * x0 + y0 * y0 - offset * offset)) / (offset * offset - x0 * x0);
                double root2 = (-1 * x0 * y0 - offset * Math.Sqrt(x0 * x0 + y0 * y0 - offset * offset)) / (offset * offset - x0 * x0);
                // couple1 and couple2 are where each line crosses the x axis, at x0 - y0 / m. root
                // takes the line with the larger crossing and rootWrong the one with the smaller.
                double couple1 = -1 * y0 / root1 + x0;
                double couple2 = -1 * y0 / root2 + x0;
                double root = couple1 > couple2 ? root1 : root2;
                double rootWrong = couple1 < couple2 ? root1 : root2;
                // Picks one line. On or above the x axis, crossings on the same side of the origin
                // choose the smaller crossing, and crossings on opposite sides choose the larger.
                // Below the axis the choice is reversed.
                if (y0 >= 0)
                {
                    if (couple1 * couple2 > 0)
                    {
                        slopeUni = rootWrong;
                    }
                    else
                    {
                        slopeUni = root;
                    }
                }
                else
                {
                    if (couple1 * couple2 > 0)
                        slopeUni = root;
                    else
                        slopeUni = rootWrong;
                }

                // slopeCom is the perpendicular slope, so y = slopeCom * x is the line through the
                // origin normal to the chosen line.
                slopeCom = -1 / slopeUni;

                // (xIntercept, yIntercept) is where that normal meets the chosen line. This is the
                // foot of the perpendicular from the origin, which lies on the offset circle.
                double xIntercept = (y0 - slopeUni * x0) / (slopeCom - slopeUni);
                double yIntercept = slopeCom * xIntercept;

                // Moves by the lift from (x0, y0) along the chosen line, using its unit direction
                // (cos atan m, sin atan m), whose x part is never negative. When the foot lies
                // below the x axis, the test below flips the sign.
                x1 = x0 - value * Math.Cos(Math.Atan(slopeUni));
                y1 = y0 - value * Math.Sin(Math.Atan(slopeUni));

                if (yIntercept < 0)
                {
                    x1 = x0 + value * Math.Cos(Math.Atan(slopeUni));
                    y1 = y0 + value * Math.Sin(Math.Atan(slopeUni));
                }

                MAPoint2D sample;
                // Runs only when the angle is exactly 120. It rebuilds slopeUni and the foot point
                // from the polar angle of (x0, y0) and always steps with the minus sign.
                if (angleTillNow == 120)
                {
                    double temp4 = (Math.Atan(y0 / -x0) * 180 / Math.PI);
                    double temp5 = (90 - temp4);
                    double temp6 = (90 - 2 * temp5);
                    slopeUni = -Math.Atan(temp6 * Math.PI / 180);
                    xIntercept = offset * Math.Cos((180 - 2 * temp4) * Math.PI / 180);
                    yIntercept = offset * Math.Sin((180 - 2 * temp4) * Math.PI / 180);

                    x1 = x0 - value * Math.Cos(Math.Atan(slopeUni));
                    y1 = y0 - value * Math.Sin(Math.Atan(slopeUni));
                }
                // Each sample adds one profile point to trajectory and its foot point to
                // trajectory3.
                sample = new MAPoint2D(x1, y1);
                trajectory.Add(sample);

                sample = new MAPoint2D(xIntercept, yIntercept);
                trajectory3.Add(sample);
            }
        }

        /// <summary>
        /// Populate the second part of the cycloidal CamProfile
        /// </summary>
        public override void PopulateCamProfileKnifeEdgeOffset2()
        {
            base.PopulateCamProfileKnifeEdgeOffset2();

            double diffValue = finalValue - initialValue;
            // The return spans descentAngle and starts at _initialAngle + finalAngle + dwellAngle,
            // on the same shifted scale as the rise.
            double diffAngle = descentAngle;
            double stepSizeAngle = diffAngle / noOfDivisions;

            double _initialAngle = Math.Acos(offset / baseRadius) * 180 / Math.PI;// angle.To.degree. radian to the initial angle
            for (double angleTillNow = _initialAngle + finalAngle + dwellAngle; angleTillNow <= _initialAngle + finalAngle + dwellAngle + descentAngle + stepSizeAngle / 2; angleTillNow += stepSizeAngle)
            {
                // This is the fraction of the return still to go, with the _initialAngle shift
                // removed. The lift is diffValue at the first sample and zero at the last.
                double value = diffValue * (Math.PI * (finalAngle + dwellAngle + descentAngle - angleTillNow + _initialAngle) / diffAngle - 0.5 * Math.Sin(2 * Math.PI * (finalAngle + dwellAngle + descentAngle - angleTillNow + _initialAngle) / diffAngle)) / (Math.PI);
                double x0 = baseRadius * Math.Cos(angleTillNow * Math.PI / 180);
                double y0 = baseRadius * Math.Sin(angleTillNow * Math.PI / 180);

                double x1, y1;
                double slopeUni, slopeCom;

                double root1 = (-1 * x0 * y0 + offset * Math.Sqrt(x0 * x0 + y0 * y0 - offset * offset)) / (offset * offset - x0 * x0);
                double root2 = (-1 * x0 * y0 - offset * Math.Sqrt(x0 * x0 + y0 * y0 - offset * offset)) / (offset * offset - x0 * x0);
                double couple1 = -1 * y0 / root1 + x0;
                double couple2 = -1 * y0 / root2 + x0;
                double root = couple1 > couple2 ? root1 : root2;
                double rootWrong = couple1 < couple2 ? root1 : root2;
                // The root choice mirrors the rise: the sign test is y0 <= 0 and the two inner
                // branches are swapped.
                if (y0 <= 0)
                {
                    if (couple1 * couple2 > 0)
                    {
                        slopeUni = root;
                    }
                    else
                    {
                        slopeUni = rootWrong;
                    }
                }
                else
                {
                    if (couple1 * couple2 > 0)
                        slopeUni = rootWrong;
                    else
                        slopeUni = root;
                }

                slopeCom = -1 / slopeUni;

                double xIntercept = (y0 - slopeUni * x0) / (slopeCom - slopeUni);
                double yIntercept = slopeCom * xIntercept;

                // slopeCom is zero when slopeUni is infinite, which a zero denominator gives when
                // x0 equals plus or minus offset, so the chosen line is vertical. The point then
                // moves straight down by the lift. The yIntercept test that follows can still
                // replace it.
                if (slopeCom == 0)
                {
                    x1 = x0;
                    y1 = y0 - value;
                }
                else
                {
                    x1 = x0 + value * Math.Cos(Math.Atan(slopeUni));
                    y1 = y0 + value * Math.Sin(Math.Atan(slopeUni));
                }

                // On this return, the default step is plus, and a foot above the x axis flips it
                // to minus, the reverse of the rise.
                if (yIntercept > 0)
                {
                    x1 = x0 - value * Math.Cos(Math.Atan(slopeUni));
                    y1 = y0 - value * Math.Sin(Math.Atan(slopeUni));
                }

                MAPoint2D sample;


                sample = new MAPoint2D(x1, y1);
                trajectory.Add(sample);

                sample = new MAPoint2D(xIntercept, yIntercept);
                trajectory3.Add(sample);
            }
        }

        /// <summary>
        /// Calculate the RollerTrajCamProfile as per the data provided in the class constructor
        /// </summary>
        public override void PopulateCamProfileRoller()
        {
            base.PopulateCamProfileRoller();
            double diffAngle, stepSizeAngle, diffValue;
            double angleTillNow, valueTillNow;
            MAPoint2D sample;

            // The roller rise uses initialAngle and finalAngle as the plain knife-edge profile
            // does, not the zero-start span of the offset methods.
            diffAngle = finalAngle - initialAngle;
            stepSizeAngle = diffAngle / noOfDivisions;
            diffValue = finalValue - initialValue;

            for (angleTillNow = initialAngle; angleTillNow <= finalAngle + stepSizeAngle / 2; angleTillNow += stepSizeAngle)
            {
                double theta = angleTillNow;
                valueTillNow = diffValue * (Math.PI * (angleTillNow - initialAngle) / diffAngle - 0.5 * Math.Sin(2 * Math.PI * (angleTillNow - initialAngle) / diffAngle)) / (Math.PI);
                // Adds the same quarter turn as the knife-edge mapping, here in degrees before
                // conversion.
                double ang = angleTillNow + 90;

                // trajectory2 gets the point at radius rollerRadius + baseRadius + lift.
                // trajectory gets the point on the same ray at baseRadius + lift.
                double x = (rollerRadius + baseRadius + valueTillNow) * Math.Cos(ang * Math.PI / 180);
                double y = (rollerRadius + baseRadius + valueTillNow) * Math.Sin(ang * Math.PI / 180);
                sample = new MAPoint2D(x, y);
                trajectory2.Add(sample);

                x = (baseRadius + valueTillNow) * Math.Cos((ang) * Math.PI / 180);
                y = (baseRadius + valueTillNow) * Math.Sin((ang) * Math.PI / 180);
                sample = new MAPoint2D(x, y);
                trajectory.Add(sample);
            }
        }

        /// <summary>
        /// Populate the second part of the RollerTrajCamProfile
        /// </summary>
        public override void PopulateCamProfileRoller2()
        {
            base.PopulateCamProfileRoller2();
            double stepSizeAngle, diffValue;
            double angleTillNow, valueTillNow;
            MAPoint2D sample;

            stepSizeAngle = descentAngle / noOfDivisions;
            diffValue = finalValue - initialValue;

            for (angleTillNow = finalAngle + dwellAngle; angleTillNow <= finalAngle + dwellAngle + descentAngle + stepSizeAngle / 2; angleTillNow += stepSizeAngle)
            {
                double theta = angleTillNow;
                // Gives the same falling lift as the other return methods, stepped here without
                // rounding the angle.
                valueTillNow = diffValue * (Math.PI * (finalAngle + dwellAngle + descentAngle - angleTillNow) / descentAngle - 0.5 * Math.Sin(2 * Math.PI * (finalAngle + dwellAngle + descentAngle - angleTillNow) / (descentAngle))) / (Math.PI);

                double ang = angleTillNow + 90;

                // As on the rise, the trajectory2 point lies rollerRadius further out on the same
                // ray than the trajectory point.
                double x = (rollerRadius + baseRadius + valueTillNow) * Math.Cos(ang * Math.PI / 180);
                double y = (rollerRadius + baseRadius + valueTillNow) * Math.Sin(ang * Math.PI / 180);
                sample = new MAPoint2D(x, y);
                trajectory2.Add(sample);

                x = (baseRadius + valueTillNow) * Math.Cos((ang) * Math.PI / 180);
                y = (baseRadius + valueTillNow) * Math.Sin((ang) * Math.PI / 180);
                sample = new MAPoint2D(x, y);
                trajectory.Add(sample);
            }
        }

        /// <summary>
        /// Calculate the RollerTrajCamProfile as per the data provided in the class constructor
        /// </summary>
        public override void PopulateCamProfileRollerOffset()
        {
            base.PopulateCamProfileRollerOffset();
            double diffValue = finalValue - initialValue;
            double diffAngle = finalAngle;
            double stepSizeAngle = diffAngle / noOfDivisions;

            // This is the start angle of the knife-edge offset case, taken on the circle of radius
            // baseRadius + rollerRadius. Offset 10, baseRadius 15 and rollerRadius 5 give
            // acos(0.5) = 60 degrees.
            double _initialAngle = Math.Acos(offset / (baseRadius + rollerRadius)) * 180 / Math.PI;// angle.To.degree. radian to the initial angle
            // The loop end, the step and the lift all use the span finalAngle, so the rise is
            // treated as starting at zero, as in the knife-edge offset profile.
            for (double angleTillNow = _initialAngle; angleTillNow <= _initialAngle + finalAngle + stepSizeAngle / 2; angleTillNow += stepSizeAngle)
            {
                double value = diffValue * (Math.PI * (angleTillNow - _initialAngle) / diffAngle - 0.5 * Math.Sin(2 * Math.PI * (angleTillNow - _initialAngle) / diffAngle)) / (Math.PI);

                // (x0, y0) lies on the enlarged circle. The tangent-line construction and root
                // choice that follow match PopulateCamProfileKnifeEdgeOffset.
                double x0 = (baseRadius + rollerRadius) * Math.Cos(angleTillNow * Math.PI / 180);
                double y0 = (baseRadius + rollerRadius) * Math.Sin(angleTillNow * Math.PI / 180);

                double x1, y1;
                double slopeUni, slopeCom;

                double root1 = (-1 * x0 * y0 + offset * Math.Sqrt(x0 * x0 + y0 * y0 - offset * offset)) / (offset * offset - x0 * x0);
                double root2 = (-1 * x0 * y0 - offset * Math.Sqrt(x0 * x0 + y0 * y0 - offset * offset)) / (offset * offset - x0 * x0);
                double couple1 = -1 * y0 / root1 + x0;
                double couple2 = -1 * y0 / root2 + x0;
                double root = couple1 > couple2 ? root1 : root2;
                double rootWrong = couple1 < couple2 ? root1 : root2;
                if (y0 >= 0)
                {
                    if (couple1 * couple2 > 0)
                    {
                        slopeUni = rootWrong;
                    }
                    else
                    {
                        slopeUni = root;
                    }
                }
                else
                {
                    if (couple1 * couple2 > 0)
                        slopeUni = root;
                    else
                        slopeUni = rootWrong;
                }

                slopeCom = -1 / slopeUni;

                // The foot of the perpendicular from the origin goes to trajectory3, and its y
                // sign sets the step direction.
                double xIntercept = (y0 - slopeUni * x0) / (slopeCom - slopeUni);
                double yIntercept = slopeCom * xIntercept;

                x1 = x0 - value * Math.Cos(Math.Atan(slopeUni));
                y1 = y0 - value * Math.Sin(Math.Atan(slopeUni));

                if (yIntercept < 0)
                {
                    x1 = x0 + value * Math.Cos(Math.Atan(slopeUni));
                    y1 = y0 + value * Math.Sin(Math.Atan(slopeUni));
                }

                MAPoint2D sample;

                sample = new MAPoint2D(x1, y1);
                trajectory.Add(sample);

                double x2, y2;

                // trajectory2 gets a point rollerRadius further along the chosen line from the
                // lifted point. The step is plus unless slopeUni is negative and the foot lies
                // below the x axis.
                x2 = x1 + rollerRadius * Math.Cos(Math.Atan(slopeUni));
                y2 = y1 + rollerRadius * Math.Sin(Math.Atan(slopeUni));
                if (slopeUni < 0 && yIntercept < 0)
                {
                    x2 = x1 - rollerRadius * Math.Cos(Math.Atan(slopeUni));
                    y2 = y1 - rollerRadius * Math.Sin(Math.Atan(slopeUni));
                }
                // This is true only on the first sample, because the loop variable starts at
                // exactly _initialAngle. There x2 keeps its value and y2 drops straight down by
                // rollerRadius.
                if (angleTillNow == _initialAngle)
                {
                    y2 = y1 - rollerRadius;
                }

                sample = new MAPoint2D(x2, y2);
                trajectory2.Add(sample);

                sample = new MAPoint2D(xIntercept, yIntercept);
                trajectory3.Add(sample);
            }
        }

        /// <summary>
        /// Populate the second part of the RollerTrajCamProfile
        /// </summary>
        public override void PopulateCamProfileRollerOffset2()
        {
            base.PopulateCamProfileRollerOffset2();
            double diffValue = finalValue - initialValue;
            double diffAngle = descentAngle;
            double stepSizeAngle = diffAngle / noOfDivisions;

            double _initialAngle = Math.Acos(offset / (baseRadius + rollerRadius)) * 180 / Math.PI;// angle.To.degree. radian to the initial angle
            // The return starts dwellAngle after the rise on the shifted scale and spans
            // descentAngle.
            for (double angleTillNow = _initialAngle + finalAngle + dwellAngle; angleTillNow <= _initialAngle + finalAngle + dwellAngle + descentAngle + stepSizeAngle / 2; angleTillNow += stepSizeAngle)
            {
                double value = diffValue * (Math.PI * (finalAngle + dwellAngle + descentAngle - angleTillNow + _initialAngle) / diffAngle - 0.5 * Math.Sin(2 * Math.PI * (finalAngle + dwellAngle + descentAngle - angleTillNow + _initialAngle) / diffAngle)) / (Math.PI);
                double x0 = (baseRadius + rollerRadius) * Math.Cos(angleTillNow * Math.PI / 180);
                double y0 = (baseRadius + rollerRadius) * Math.Sin(angleTillNow * Math.PI / 180);

                double x1, y1;
                double slopeUni, slopeCom;

                double root1 = (-1 * x0 * y0 + offset * Math.Sqrt(x0 * x0 + y0 * y0 - offset * offset)) / (offset * offset - x0 * x0);
                double root2 = (-1 * x0 * y0 - offset * Math.Sqrt(x0 * x0 + y0 * y0 - offset * offset)) / (offset * offset - x0 * x0);
                double couple1 = -1 * y0 / root1 + x0;
                double couple2 = -1 * y0 / root2 + x0;
                double root = couple1 > couple2 ? root1 : root2;
                double rootWrong = couple1 < couple2 ? root1 : root2;
                // Uses the return's mirrored root choice, with y0 <= 0 as the first test.
                if (y0 <= 0)
                {
                    if (couple1 * couple2 > 0)
                    {
                        slopeUni = root;
                    }
                    else
                    {
                        slopeUni = rootWrong;
                    }
                }
                else
                {
                    if (couple1 * couple2 > 0)
                        slopeUni = rootWrong;
                    else
                        slopeUni = root;
                }

                slopeCom = -1 / slopeUni;

                double xIntercept = (y0 - slopeUni * x0) / (slopeCom - slopeUni);
                double yIntercept = slopeCom * xIntercept;

                x1 = x0 - value * Math.Cos(Math.Atan(slopeUni));
                y1 = y0 - value * Math.Sin(Math.Atan(slopeUni));

                // Unlike the knife-edge return, the step flips to plus when the foot is below the
                // x axis, as it does on the rise.
                if (yIntercept < 0)
                {
                    x1 = x0 + value * Math.Cos(Math.Atan(slopeUni));
                    y1 = y0 + value * Math.Sin(Math.Atan(slopeUni));
                }

                MAPoint2D sample;

                sample = new MAPoint2D(x1, y1);
                trajectory.Add(sample);

                double x2, y2;

                x2 = x1 + rollerRadius * Math.Cos(Math.Atan(slopeUni));
                y2 = y1 + rollerRadius * Math.Sin(Math.Atan(slopeUni));
                if (slopeUni < 0 && yIntercept < 0)
                {
                    x2 = x1 - rollerRadius * Math.Cos(Math.Atan(slopeUni));
                    y2 = y1 - rollerRadius * Math.Sin(Math.Atan(slopeUni));
                }
                // When the chosen line is vertical (slopeCom zero), the trajectory2 point sits
                // straight below the lifted point by rollerRadius.
                if (slopeCom == 0)
                {
                    x2 = x1;
                    y2 = y1 - rollerRadius;
                }

                if (slopeUni > 0 && yIntercept < 0)
                {
                    x2 = x1 - rollerRadius * Math.Cos(Math.Atan(slopeUni));
                    y2 = y1 + rollerRadius * Math.Sin(Math.Atan(slopeUni));
                }

                if (slopeUni > 0 && yIntercept < 0)
                {
                    x2 = x1 - rollerRadius * Math.Cos(Math.Atan(slopeUni));
                    y2 = y1 - rollerRadius * Math.Sin(Math.Atan(slopeUni));
                }

                sample = new MAPoint2D(x2, y2);
                trajectory2.Add(sample);

                sample = new MAPoint2D(xIntercept, yIntercept);
                trajectory3.Add(sample);
            }
        }
    }
}
