/*
 * Builds the dwell segment between rise and return, where the lift stays at finalValue from
 * finalAngle to finalAngle + dwellAngle. Displacement, velocity and acceleration are two-point
 * straight lines. The cam-profile methods sample the arc in 12 fixed steps, not noOfDivisions. The
 * offset methods reuse the tangent-line construction of CycloidalProfile with the lift held
 * constant. Each override calls its base version and then appends to the inherited lists. Only the
 * single-part methods are overridden.
 */
using System;

namespace CycloidalPractice
{
    /// <summary>
    /// Reads finalAngle, dwellAngle, finalValue, baseRadius, rollerRadius and offset. Its
    /// parameterized constructor leaves initialValue, rpm, noOfDivisions and descentAngle unset.
    /// </summary>
    class DwellProfile : MotionProfile
    {
        public DwellProfile()
            : base()
        {
        }

        /// <summary>
        /// _value is the lift held during the dwell, stored in finalValue, and _finalAngle is where
        /// the dwell starts. Offset comes before rollerRadius in the parameter list.
        /// </summary>
        public DwellProfile(double _finalAngle, double _dwellAngle, double _value, double _baseRadius, double _offset, double _rollerRadius)
        {
            dwellAngle = _dwellAngle;
            finalValue = _value;
            finalAngle = _finalAngle;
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
            MAPoint2D sample;

            // Two points are enough because the lift is constant, giving a horizontal line at
            // finalValue.
            sample = new MAPoint2D(finalAngle, finalValue);
            trajectory.Add(sample);
            sample = new MAPoint2D(finalAngle + dwellAngle, finalValue);
            trajectory.Add(sample);
        }

        /// <summary>
        /// Calculate the profile as per the data provided in the class constructor
        /// </summary>
        public override void PopulateVelocityTrajectory()
        {
            base.PopulateVelocityTrajectory();
            MAPoint2D sample;

            // The follower does not move during a dwell, so the plotted velocity is zero.
            sample = new MAPoint2D(finalAngle, 0);
            trajectory.Add(sample);
            sample = new MAPoint2D(finalAngle + dwellAngle, 0);
            trajectory.Add(sample);
        }

        /// <summary>
        /// Calculate the profile as per the data provided in the class constructor
        /// </summary>
        public override void PopulateAccelerationTrajectory()
        {
            base.PopulateAccelerationTrajectory();
            MAPoint2D sample;

            // Like the velocity, the plotted acceleration is zero.
            sample = new MAPoint2D(finalAngle, 0);
            trajectory.Add(sample);
            sample = new MAPoint2D(finalAngle + dwellAngle, 0);
            trajectory.Add(sample);
        }

        /// <summary>
        /// Calculate the CamProfile as per the data provided in the class constructor. No knife edge offset
        /// </summary>
        public override void PopulateCamProfileKnifeEdgeZeroOffset()
        {
            base.PopulateCamProfileKnifeEdgeZeroOffset();
            // The loop takes 12 equal steps of dwellAngle / 12 from finalAngle, end points included.
            for (int step = 0; step <= 12; step++)
            {
                // dwellAngle is a double, so dwellAngle * step / 12 is not integer division. A
                // dwellAngle of 60 gives 5-degree steps from finalAngle to finalAngle + 60.
                double angleTillNow = finalAngle + dwellAngle * step / 12;
                // The radius stays at baseRadius + finalValue, so the points trace a circular arc.
                // The quarter-turn shift matches the knife-edge mapping in CycloidalProfile.
                MAPoint2D sample = new MAPoint2D((baseRadius + finalValue) * Math.Cos(angleTillNow * Math.PI / 180 + Math.PI / 2), (baseRadius + finalValue) * Math.Sin(angleTillNow * Math.PI / 180 + Math.PI / 2));
                trajectory.Add(sample);
            }
        }

        /// <summary>
        /// Calculate the CamProfile as per the data provided in the class constructor. Knife edge offset
        /// </summary>
        public override void PopulateCamProfileKnifeEdgeOffset()
        {
            base.PopulateCamProfileKnifeEdgeOffset();
            // Uses the same start angle as CycloidalProfile's knife-edge offset profile. The dwell
            // begins finalAngle after it, so the rise is again taken to start at zero.
            double _initialAngle = Math.Acos(offset / baseRadius) * 180 / Math.PI;// angle.To.degree. radian to the initial angle
            for (int step = 0; step <= 12; step++)
            {
                double angleTillNow = _initialAngle + finalAngle + dwellAngle * step / 12;
                double x0 = baseRadius * Math.Cos(angleTillNow * Math.PI / 180);
                double y0 = baseRadius * Math.Sin(angleTillNow * Math.PI / 180);

                double displacementValue = finalValue;

                double roLinUni, roLinCom;

                // roRoot1 and roRoot2 are the slopes of the two lines through (x0, y0) at distance
                // offset from the origin, and roCouple1 and roCouple2 are their x-axis crossings,
                // as in CycloidalProfile.
                double roRoot1 = (-1 * x0 * y0 + offset * Math.Sqrt(x0 * x0 + y0 * y0 - offset * offset)) / (offset * offset - x0 * x0);
                double roRoot2 = (-1 * x0 * y0 - offset * Math.Sqrt(x0 * x0 + y0 * y0 - offset * offset)) / (offset * offset - x0 * x0);
                double roCouple1 = -1 * y0 / roRoot1 + x0;
                double roCouple2 = -1 * y0 / roRoot2 + x0;
                double roRoot = roCouple1 > roCouple2 ? roRoot1 : roRoot2;
                double roRootWrong = roCouple1 < roCouple2 ? roRoot1 : roRoot2;
                // Follows the rise's selection rule: on or above the x axis, same-side crossings
                // take the smaller crossing.
                if (y0 >= 0)
                {
                    if (roCouple1 * roCouple2 > 0)
                    {
                        roLinUni = roRootWrong;
                    }
                    else
                    {
                        roLinUni = roRoot;
                    }
                }
                else
                {
                    if (roCouple1 * roCouple2 > 0)
                        roLinUni = roRoot;
                    else
                        roLinUni = roRootWrong;
                }

                roLinCom = -1 / roLinUni;

                // (tempX2, tempY2) is the foot of the perpendicular from the origin. It is not
                // stored here; only its y sign picks the step direction.
                double tempX2 = (y0 - roLinUni * x0) / (roLinCom - roLinUni);
                double tempY2 = roLinCom * tempX2;
                double x1 = x0 - displacementValue * Math.Cos(Math.Atan(roLinUni));
                double y1 = y0 - displacementValue * Math.Sin(Math.Atan(roLinUni));
                if (tempY2 < 0)
                {
                    x1 = x0 + displacementValue * Math.Cos(Math.Atan(roLinUni));
                    y1 = y0 + displacementValue * Math.Sin(Math.Atan(roLinUni));
                }

                // This is an exact match on 120 degrees. It only fires when the angle lands
                // on that value exactly, and then it rebuilds the slope from the polar angle.
                if (angleTillNow == 120)
                {
                    double temp4 = (Math.Atan(y0 / -x0) * 180 / Math.PI);
                    double temp5 = (90 - temp4);
                    double temp6 = (90 - 2 * temp5);
                    roLinUni = -Math.Atan(temp6 * Math.PI / 180);
                    tempX2 = offset * Math.Cos((180 - 2 * temp4) * Math.PI / 180);
                    tempY2 = offset * Math.Sin((180 - 2 * temp4) * Math.PI / 180);

                    x1 = x0 - displacementValue * Math.Cos(Math.Atan(roLinUni));
                    y1 = y0 - displacementValue * Math.Sin(Math.Atan(roLinUni));
                }

                MAPoint2D sample = new MAPoint2D(x1, y1);
                trajectory.Add(sample);
            }
        }

        /// <summary>
        /// Calculate the RollerTrajCamProfile as per the data provided in the class constructor
        /// </summary>
        public override void PopulateCamProfileRoller()
        {
            base.PopulateCamProfileRoller();
            for (int step = 0; step <= 12; step++)
            {
                // The quarter turn is added to the angle itself. trajectory2 gets radius
                // rollerRadius + baseRadius + finalValue, and trajectory gets baseRadius +
                // finalValue on the same ray.
                double angleTillNow = 90 + finalAngle + dwellAngle * step / 12;
                double x0 = (rollerRadius + baseRadius + finalValue) * Math.Cos(angleTillNow * Math.PI / 180);
                double y0 = (rollerRadius + baseRadius + finalValue) * Math.Sin(angleTillNow * Math.PI / 180);

                MAPoint2D sample = new MAPoint2D(x0, y0);
                trajectory2.Add(sample);

                x0 = (baseRadius + finalValue) * Math.Cos(angleTillNow * Math.PI / 180);
                y0 = (baseRadius + finalValue) * Math.Sin(angleTillNow * Math.PI / 180);

                sample = new MAPoint2D(x0, y0);
                trajectory.Add(sample);
            }
        }

        /// <summary>
        /// Calculate the RollerTrajCamProfile as per the data provided in the class constructor
        /// </summary>
        public override void PopulateCamProfileRollerOffset()
        {
            base.PopulateCamProfileRollerOffset();
            // The start angle is taken on the circle of radius baseRadius + rollerRadius, as in
            // CycloidalProfile.PopulateCamProfileRollerOffset.
            double _initialAngle = Math.Acos(offset / (baseRadius + rollerRadius)) * 180 / Math.PI;// angle.To.degree. radian to the initial angle
            for (int step = 0; step <= 12; step++)
            {
                double angleTillNow = _initialAngle + finalAngle + dwellAngle * step / 12;
                double valueTillNow = finalValue;
                double x0 = (baseRadius + rollerRadius) * Math.Cos(angleTillNow * Math.PI / 180);
                double y0 = (baseRadius + rollerRadius) * Math.Sin(angleTillNow * Math.PI / 180);

                double x1, y1;
                double slopeUni, slopeCom;

                // Uses the same root construction and rise-side selection as the other offset
                // methods, with the lift fixed at finalValue.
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

                double xIntercept = (y0 - slopeUni * x0) / (slopeCom - slopeUni);
                double yIntercept = slopeCom * xIntercept;

                x1 = x0 - valueTillNow * Math.Cos(Math.Atan(slopeUni));
                y1 = y0 - valueTillNow * Math.Sin(Math.Atan(slopeUni));
                if (yIntercept < 0)
                {
                    x1 = x0 + valueTillNow * Math.Cos(Math.Atan(slopeUni));
                    y1 = y0 + valueTillNow * Math.Sin(Math.Atan(slopeUni));
                }

                MAPoint2D sample = new MAPoint2D(x1, y1);
                trajectory.Add(sample);

                double x2, y2;

                // The trajectory2 point lies rollerRadius further along the chosen line. It goes
                // through the same chain of sign tests, including the vertical-line case, as
                // CycloidalProfile.PopulateCamProfileRollerOffset2. No foot points are recorded.
                x2 = x1 + rollerRadius * Math.Cos(Math.Atan(slopeUni));
                y2 = y1 + rollerRadius * Math.Sin(Math.Atan(slopeUni));
                if (slopeUni < 0 && yIntercept < 0)
                {
                    x2 = x1 - rollerRadius * Math.Cos(Math.Atan(slopeUni));
                    y2 = y1 - rollerRadius * Math.Sin(Math.Atan(slopeUni));
                }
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
            }
        }
    }
}
