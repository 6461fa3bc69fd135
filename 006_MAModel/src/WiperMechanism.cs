/*
 * Models a planar linkage with one input, made of six links joined by seven revolute joints, where
 * joint1 between link1 and link2 is the driven input. The constructor stores default lengths,
 * builds the links and joints, and calls UpdateMechanism. UpdateMechanism draws the link shapes,
 * resets the input range and runs ComputeSimData twice. PopulateOtherJointsTrajectory solves the
 * four-bar loop (link2, link3 and link4 on ground link1) in closed form for each input sample. It
 * fills angle, velocity, acceleration and point lists for every link and joint, then rewrites the
 * input range to where the loop closes. PopulatePartsSimData turns those angles into one placement
 * matrix per link per sample.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using ValreNex;
using OpenTK;
using ZedGraph;

namespace MAModel
{
    public class WiperMechanism : MAAssembly
    {
        #region DECLARATIONS
        protected const double pi = Math.PI;
        /// <summary>
        /// The kinematics use length1 as ground g between the fixed pivots, length2 as crank d,
        /// length3 as coupler f and length4 as rocker e. length5 is an offset added along x at the
        /// rocker tip, and length6 is a further arm at the rocker angle. Shapes and placements
        /// scale all of them by 1000.
        /// </summary>
        protected double length1;
        protected double length2;
        protected double length3;
        protected double length4;
        protected double length5;
        protected double length6;
        /// <summary>
        /// link1 is ground, and all its motion lists get zeros. link2 is the crank, link3 the
        /// coupler and link4 the rocker. link5 stays at angle 0, and link6 turns with the rocker
        /// angle.
        /// </summary>
        private MAPart link1;
        private MAPart link2;
        private MAPart link3;
        private MAPart link4;
        private MAPart link5;
        private MAPart link6;
        /// <summary>
        /// joint1 is the input (link1–link2). Joints 2–4 close the four-bar loop. Joints 5–7 tie
        /// link5 and link6 back to link4 and link1, and each stores the rocker angle n or its
        /// negative.
        /// </summary>
        private MAJoint joint1;
        private MAJoint joint2;
        private MAJoint joint3;
        private MAJoint joint4;
        private MAJoint joint5;
        private MAJoint joint6;
        private MAJoint joint7;
        #endregion DECLARATIONS

        #region PROPERTIES
        /// <summary>
        /// Setters only store the value. Shapes, input range and simulation lists keep their old
        /// content until UpdateMechanism is called again.
        /// </summary>
        public double Length1 { get { return length1; } set { length1 = value; } }
        public double Length2 { get { return length2; } set { length2 = value; } }
        public double Length3 { get { return length3; } set { length3 = value; } }
        public double Length4 { get { return length4; } set { length4 = value; } }
        public double Length5 { get { return length5; } set { length5 = value; } }
        public double Length6 { get { return length6; } set { length6 = value; } }
        #endregion PROPERTIES

        #region METHODS
        public WiperMechanism()
        {
            name = "Wiper MEchanism";
            dof = 1;
            length1 = 0.18;
            length2 = 0.04;
            length3 = 0.165;
            length4 = 0.06;
            length5 = 0.15;
            length6 = 0.2;
            // The links and joints must exist before inputJoint points at joint1 and before
            // UpdateMechanism reads them.
            PopulateLinksAndJoints();
            inputJoint = joint1;
            UpdateMechanism();
        }
        private void PopulateLinksAndJoints()
        {
            // Both lists are replaced with new ones. The Name strings set below must match the
            // case labels in PopulateEachLinkShape exactly.
            partsList = new List<MAPart>();
            jointsList = new List<MAJoint>();
            link1 = new MAPart();
            link1.Name = "Link 1";
            link2 = new MAPart();
            link2.Name = "Link 2";
            link3 = new MAPart();
            link3.Name = "Link 3";
            link4 = new MAPart();
            link4.Name = "Link 4";
            link5 = new MAPart();
            link5.Name = "Link 5";
            link6 = new MAPart();
            link6.Name = "Link 6";
            partsList.Add(link1); partsList.Add(link2); partsList.Add(link3);
            partsList.Add(link4); partsList.Add(link5); partsList.Add(link6);
            // jointsList is in joint-number order. joint4 closes the crank–coupler–rocker loop
            // back to ground, and joint7 closes the link4–link5–link6 chain back to link1.
            joint1 = new MARevoluteJoint();
            joint1.ComponentA = link1;
            joint1.ComponentB = link2;
            joint1.Name = "Joint 1";
            joint2 = new MARevoluteJoint();
            joint2.ComponentA = link2;
            joint2.ComponentB = link3;
            joint2.Name = "Joint 2";
            joint3 = new MARevoluteJoint();
            joint3.ComponentA = link3;
            joint3.ComponentB = link4;
            joint3.Name = "Joint 3";
            joint4 = new MARevoluteJoint();
            joint4.ComponentA = link4;
            joint4.ComponentB = link1;
            joint4.Name = "Joint 4";
            joint5 = new MARevoluteJoint();
            joint5.ComponentA = link4;
            joint5.ComponentB = link5;
            joint5.Name = "Joint 5";
            joint6 = new MARevoluteJoint();
            joint6.ComponentA = link5;
            joint6.ComponentB = link6;
            joint6.Name = "Joint 6";
            joint7 = new MARevoluteJoint();
            joint7.ComponentA = link6;
            joint7.ComponentB = link1;
            joint7.Name = "Joint 7";
            jointsList.Add(joint1); jointsList.Add(joint2); jointsList.Add(joint3); jointsList.Add(joint4); jointsList.Add(joint5); jointsList.Add(joint6); jointsList.Add(joint7);
        }
        public override void UpdateMechanism()
        {
            // Shapes are built first, then DetermineInputJointRange resets the input to a full
            // 0–360 turn before simulation.
            PopulateLinksShape();
            DetermineInputJointRange();
            ComputeSimData();
            // The first run narrows the input range to where the loop closes; run again over it.
            ComputeSimData();
        }
        public override void PopulateLinksShape()
        {
            link1.Color = Color.DarkOrange; link2.Color = Color.Red; link3.Color = Color.Green; link4.Color = Color.Blue; link5.Color = Color.Green; link6.Color = Color.Blue;
            // Ground is drawn as length1 + length5, so it reaches length5 past the rocker pivot
            // placed at length1. Every length is scaled by 1000 into drawing units.
            PopulateEachLinkShape(link1, (length1 + length5) * 1000); PopulateEachLinkShape(link2, (length2) * 1000); PopulateEachLinkShape(link3, (length3) * 1000);
            PopulateEachLinkShape(link4, (length4) * 1000); PopulateEachLinkShape(link5, (length5) * 1000); PopulateEachLinkShape(link6, (length6) * 1000);
            Populate3DModel();
        }
        /// <summary>
        /// Builds a bar and two pins for the named link, with the far pin translated along y by the
        /// link length. It then adds two coordinate frames, the second moved along x by the same
        /// length. A link with any other name gets no shapes but still gets both frames.
        /// </summary>
        protected void PopulateEachLinkShape(MAPart _link, double _length)
        {
            _link.ShapesList = new List<MAShape>();

            MALinkShape MALink; MAPinShape MAP1; MAPinShape MAP2; MALinkShape MALink1;
            switch (_link.Name)
            {
                case "Link 1":
                    MALink = new MALinkShape(_length);
                    MAP1 = new MAPinShape(10, 5);
                    MAP2 = new MAPinShape(10, 5);
                    MALink.Transf = Matrix4d.Identity;
                    _link.ShapesList.Add(MALink);  
                    MAP1.Transf = Matrix4d.Identity;
                    _link.ShapesList.Add(MAP1);
                    MAP2.Transf = Matrix4d.CreateTranslation(0, _length, 0);
                    _link.ShapesList.Add(MAP2);
                    break;
                case "Link 2":
                    MALink = new MALinkShape(_length);
                    MAP1 = new MAPinShape(10, 5);
                    MAP2 = new MAPinShape(10, 5);
                    MALink.Transf = Matrix4d.Identity;
                    _link.ShapesList.Add(MALink);
                    MAP1.Transf = Matrix4d.Identity;
                    _link.ShapesList.Add(MAP1);
                    MAP2.Transf = Matrix4d.CreateTranslation(0, _length, 0);
                    _link.ShapesList.Add(MAP2);
                    break;
                case "Link 3":
                    MALink = new MALinkShape(_length);
                    MAP1 = new MAPinShape(10, 5);
                    MAP2 = new MAPinShape(10, 5);
                    MALink.Transf = Matrix4d.Identity;
                    _link.ShapesList.Add(MALink);
                    MAP1.Transf = Matrix4d.Identity;
                    _link.ShapesList.Add(MAP1);
                    MAP2.Transf = Matrix4d.CreateTranslation(0, _length, 0);
                    _link.ShapesList.Add(MAP2);
                    break;
                case "Link 4":
                    MALink = new MALinkShape(_length);
                    // The second bar's length is (length4 − length6)·1000, which with the defaults
                    // is 60 − 200 = −140.
                    MALink1 = new MALinkShape(-length6 * 1000 + _length);
                    MAP1 = new MAPinShape(10, 5);
                    MAP2 = new MAPinShape(10, 5);
                    MALink.Transf = Matrix4d.Identity;
                    _link.ShapesList.Add(MALink);  
                    MALink1.Transf = Matrix4d.CreateTranslation(0, 0, 0);
                    _link.ShapesList.Add(MALink1);
                    MAP1.Transf = Matrix4d.Identity;
                    _link.ShapesList.Add(MAP1);
                    MAP2.Transf = Matrix4d.CreateTranslation(0, _length, 0);
                    _link.ShapesList.Add(MAP2);
                    break;
               case "Link 5":
                    MALink = new MALinkShape(_length);
                    MAP1 = new MAPinShape(10, 5);
                    MAP2 = new MAPinShape(10, 5);
                    MALink.Transf = Matrix4d.Identity;
                    _link.ShapesList.Add(MALink);  
                    MAP1.Transf = Matrix4d.Identity;
                    _link.ShapesList.Add(MAP1);
                    MAP2.Transf = Matrix4d.CreateTranslation(0, _length, 0);
                    _link.ShapesList.Add(MAP2);
                    break;
               case "Link 6":
                    MALink = new MALinkShape(_length);
                    MAP1 = new MAPinShape(10, 5);
                    MAP2 = new MAPinShape(10, 5);
                    MALink.Transf = Matrix4d.Identity;
                    _link.ShapesList.Add(MALink);  
                    MAP1.Transf = Matrix4d.Identity;
                    _link.ShapesList.Add(MAP1);
                    // The far pin of link 6 sits at length4·1000 (60 with the defaults) rather
                    // than at its own drawn length of 200.
                    MAP2.Transf = Matrix4d.CreateTranslation(0, length4 * 1000, 0);
                    _link.ShapesList.Add(MAP2);
                    break;
                default:
                    break;
            }
            _link.CoordSysList = new List<MACoordSys>();
            MACoordSys MACS1 = new MACoordSys(); MACS1.Transf = Matrix4d.Identity; _link.CoordSysList.Add(MACS1);
            MACoordSys MACS2 = new MACoordSys(); Matrix4d MAT1 = Matrix4d.CreateTranslation(_length, 0, 0); MACS2.Transf = MAT1; _link.CoordSysList.Add(MACS2);
        }
        public override void DetermineInputJointRange()
        {
            // The input is reset to a full turn on every update. When
            // PopulateOtherJointsTrajectory runs, the range it writes at its end replaces this
            // one.
            inputJoint = joint1;
            inputJoint.JointValueMin = 0;
            inputJoint.JointValueMax = 360;
        }
        protected override void PopulateOtherJointsTrajectory()
        {
            double d = 0d; double f = 0d;
            double e = 0d; double g = 0d;
            // The short names follow the loop: d is the crank, f the coupler, e the rocker and g
            // the ground between the fixed pivots.
            d = length2; f = length3; e = length4; g = length1;

            // i, j and k are constant coefficients of the loop-closure equation. With the
            // defaults, i = 4.5, j = −3 and k ≈ 2.16.
            double i = g / d;
            double j = (-g) / e;
            double k = (d * d + e * e + g * g - f * f) / (2 * d * e);

            for (int q = 0; q < inputJoint.JointValueList.Count; q++)
            {
                double p = inputJoint.JointValueList[q];
                // Input samples and input velocities and accelerations are in degrees. Every
                // angle, velocity and acceleration stored below is in radians.
                p = p * pi / 180;

                double o = 0d;
                double n = 0d;
                // a, b and c form a quadratic in tan(n/2) for the rocker angle n, and h is its
                // discriminant. When h < 0 the loop cannot close, so n and o stay 0 and those
                // zeros are still stored.
                double a = (-i) + j * Math.Cos(p) + k + Math.Cos(p);
                double b = (-2) * Math.Sin(p);
                double c = i + j * Math.Cos(p) + k - Math.Cos(p);
                double h = b * b - 4 * a * c;
                // When the crank equals the rocker and the coupler equals the ground, the rocker
                // follows the crank with n = p, and o is set to 0.
                if (d == e && f == g)
                {
                    n = p;
                    o = 0;
                }
                else if (h >= 0)
                {
                    // Only the + root is taken, which picks one assembly branch. With the defaults
                    // at p = 0: a ≈ −4.34, b = 0, c ≈ 2.66, h ≈ 46.2 and l ≈ −0.783. The else
                    // branch then gives n ≈ 2π − 1.329 ≈ 4.954 rad, about 284°.
                    double l = (-b + Math.Sqrt(h)) * 0.5 / a;
                    if (l >= 0)
                    {
                        n = 2 * Math.Atan(l);

                        if (n ==  Math.PI/2 && n == -Math.PI/2)
                            n = n / 2;

                        // The coupler angle comes from the vector from crank tip to rocker tip,
                        // wrapped into [0, 2π). In the trace above it is atan2(−0.058, 0.154) ≈
                        // −0.36, stored as about 5.92 rad.
                        o = Math.Atan2(e * Math.Sin(n) - d * Math.Sin(p), e * Math.Cos(n) + g - d * Math.Cos(p));
                        if (o < 0)
                            o = 2d * pi + o;
                    }
                    else
                    {
                        // For negative l, 2·atan(l) lies in (−π, 0). Adding 2π moves n into (π,
                        // 2π), so both branches leave n in [0, 2π).
                        n = 2 * pi + 2 * Math.Atan(l);
                        if (n == Math.PI / 2 && n == -Math.PI / 2)
                            n = n / 2;

                        o = Math.Atan2(e * Math.Sin(n) - d * Math.Sin(p), e * Math.Cos(n) + g - d * Math.Cos(p));
                        if (o < 0)
                            o = 2d * pi + o;
                    }
                }
                // joints
                joint2.JointValueList.Add(o - p); // joint 2
                // Relative joint angles are differences of absolute link angles. joint3 also
                // subtracts π/2, and joint5 takes the negated rocker angle.
                joint3.JointValueList.Add(n - o - Math.PI / 2); // joint 3
                joint4.JointValueList.Add(n); // joint 4
                joint5.JointValueList.Add(-n); // joint 5
                joint6.JointValueList.Add(n); // joint 6
                joint7.JointValueList.Add(n); // joint 7

                // link positions
                link2.LinkAngPositonList.Add(p);
                link3.LinkAngPositonList.Add(o);
                link4.LinkAngPositonList.Add(n);
                link5.LinkAngPositonList.Add(0);
                link6.LinkAngPositonList.Add(n);

                // r is the input angular velocity in rad/s. s (rocker) and t (coupler) come from
                // differentiating the loop equation. Both divide by sin(o − n), which is zero when
                // coupler and rocker are collinear.
                double r = joint1.JointVelocityList[q] * pi / 180;
                double s = d * r * Math.Sin(o - p) / (e * Math.Sin(o - n));
                double t = -d * r * Math.Sin(n - p) / (f * Math.Sin(n - o));
                link2.LinkAngVelocityList.Add(r);
                joint2.JointVelocityList.Add(t - r);
                link3.LinkAngVelocityList.Add(t);
                joint4.JointVelocityList.Add(s);
                link4.LinkAngVelocityList.Add(s);
                joint3.JointVelocityList.Add(s - t);
                joint5.JointVelocityList.Add(-s); // joint 5
                joint6.JointVelocityList.Add(s); // joint 6
                joint7.JointVelocityList.Add(s); // joint 7
                link5.LinkAngVelocityList.Add(0);
                link6.LinkAngVelocityList.Add(s);

                double u = joint1.JointAccelerationList[q] * pi / 180;
                // v is the coupler's and w the rocker's angular acceleration, from differentiating
                // the velocity relations again. They share the sin(o − n) factor in the
                // denominator.
                double v = (d * u * Math.Sin(n - p) - d * r * r * Math.Cos(n - p) - f * t * t * Math.Cos(n - o) + e * s * s) / (f * Math.Sin(o - n));
                double w = (d * u * Math.Sin(o - p) - d * r * r * Math.Cos(o - p) - f * t * t + e * s * s * Math.Cos(o - n)) / (e * Math.Sin(o - n));
                joint2.JointAccelerationList.Add(v - u);
                link2.LinkAngAccelerationList.Add(u);
                link3.LinkAngAccelerationList.Add(v);
                link4.LinkAngAccelerationList.Add(w);
                joint4.JointAccelerationList.Add(w);
                joint3.JointAccelerationList.Add(w - v);
                joint5.JointAccelerationList.Add(-w);
                joint6.JointAccelerationList.Add(w);
                joint7.JointAccelerationList.Add(w);
                link5.LinkAngAccelerationList.Add(0);
                link6.LinkAngAccelerationList.Add(w);

                // vectors
                MAVector vecA1 = new MAVector(d * Math.Cos(p), d * Math.Sin(p));
                // Points are measured from the crank pivot at the origin. vecA2 is the coupler end
                // reached through the crank, and vecA3 is the rocker tip from the ground pivot at
                // (g, 0). vecA4 shifts that tip by length5 along x, and vecA5 adds length6 at the
                // rocker angle.
                MAVector vecA2 = new MAVector(d * Math.Cos(p) + f * Math.Cos(o), d * Math.Sin(p) + f * Math.Sin(o));
                MAVector vecA3 = new MAVector(g + e * Math.Cos(n), e * Math.Sin(n));
                MAVector vecA4 = new MAVector(g + e * Math.Cos(n) + length5, e * Math.Sin(n));
                MAVector vecA5 = new MAVector(g + e * Math.Cos(n) + length5 + length6 * Math.Cos(n), e * Math.Sin(n) + length6 * Math.Sin(n));
                link2.LinkLinearPosList.Add(vecA1);
                link3.LinkLinearPosList.Add(vecA2);
                link4.LinkLinearPosList.Add(vecA3);
                link5.LinkLinearPosList.Add(vecA4);
                link6.LinkLinearPosList.Add(vecA5);

                MAVector vecV1 = new MAVector(-d * r * Math.Sin(p), d * r * Math.Cos(p));
                link2.LinkLinearVelocityList.Add(vecV1);
                // link3, link4 and link5 all get the rocker-tip velocity. link6 gets the same
                // direction scaled by e + length6.
                MAVector vecV2 = new MAVector(-e * s * Math.Sin(n), e * s * Math.Cos(n));
                link4.LinkLinearVelocityList.Add(vecV2);
                link3.LinkLinearVelocityList.Add(vecV2);
                link5.LinkLinearVelocityList.Add(vecV2);
                MAVector vecV3 = new MAVector(-e * s * Math.Sin(n) - length6 * s * Math.Sin(n), e * s * Math.Cos(n) + length6 * s * Math.Cos(n));
                link6.LinkLinearVelocityList.Add(vecV3);

                // Each acceleration is that of a point on a rotating arm: a tangential term from
                // the angular acceleration plus a centripetal term from the square of the angular
                // velocity.
                MAVector vecAccl1 = new MAVector(-d * u * Math.Sin(p) - d * r * r * Math.Cos(p), d * u * Math.Cos(p) - d * r * r * Math.Sin(p));
                MAVector vecAccl2 = new MAVector(-e * w * Math.Sin(n) - e * s * s * Math.Cos(n), e * w * Math.Cos(n) - e * s * s * Math.Sin(n));
                MAVector vecAccl3 = new MAVector(-e * w * Math.Sin(n) - e * s * s * Math.Cos(n) - length6 * w * Math.Sin(n) - length6 * s * s * Math.Cos(n), e * w * Math.Cos(n) - e * s * s * Math.Sin(n) + length6 * w * Math.Cos(n) - length6 * s * s * Math.Sin(n));
                link2.LinkLinearAcclList.Add(vecAccl1);
                link3.LinkLinearAcclList.Add(vecAccl2);
                link4.LinkLinearAcclList.Add(vecAccl2);
                link5.LinkLinearAcclList.Add(vecAccl2);
                link6.LinkLinearAcclList.Add(vecAccl3);

                // Ground link1 gets position (g, 0) and zero motion for every sample, so its lists
                // stay as long as the other links' lists.
                MAVector vecG1 = new MAVector(g, 0);
                link1.LinkLinearPosList.Add(vecG1);
                MAVector vecG2 = new MAVector(0, 0);
                link1.LinkLinearVelocityList.Add(vecG2);
                MAVector vecG3 = new MAVector(0, 0);
                link1.LinkLinearAcclList.Add(vecG3);
                link1.LinkAngAccelerationList.Add(0);
                link1.LinkAngPositonList.Add(0);
                link1.LinkAngVelocityList.Add(0);
            }

            // These use the law of cosines on the triangle of ground, crank and the line from
            // crank tip to rocker pivot. rangeMax is the crank angle where coupler and rocker
            // stretch to e + f, and rangeMin is where they fold to |e − f|. An Acos argument
            // outside [−1, 1] gives NaN, meaning that limit is never reached.
            double rangeMax = Math.Round(Math.Acos((g * g + d * d - (e + f) * (e + f)) / (2 * g * d)) * 180 / Math.PI);
            double rangeMin = Math.Round(Math.Acos((g * g + d * d - (e - f) * (e - f)) / (2 * g * d)) * 180 / Math.PI);
            // Each case sets the input range 1° inside whichever limits exist. With the defaults
            // both ratios, about −1.15 and 1.60, are out of range, so both are NaN and the input
            // gets 0–360 with variable = 1.
            if (d == e && f == g)
           {
                inputJoint.JointValueMin = 0;
                inputJoint.JointValueMax = 360;
            }
            else if (Double.IsNaN(rangeMin))
            {
                if (Double.IsNaN(rangeMax))
                {
                    inputJoint.JointValueMin = 0;
                    inputJoint.JointValueMax = 360;
                    this.variable = 1;
                }
                else
                {
                    // With only the stretched limit, the input swings symmetrically from
                    // −rangeMax+1 to rangeMax−1.
                    inputJoint.JointValueMin = -rangeMax+1;
                    inputJoint.JointValueMax = rangeMax-1;
                    this.variable = 1;
                }
            }
            else
            {
                if (Double.IsNaN(rangeMax))
                {
                    // With only the folded limit, the input runs from rangeMin+1 up to its mirror
                    // at 360−rangeMin−1.
                    inputJoint.JointValueMin = rangeMin+1;
                    inputJoint.JointValueMax = 360-rangeMin-1;
                    this.variable = 1;
                }
                else
                {
                    inputJoint.JointValueMin = rangeMin+1;
                    inputJoint.JointValueMax = rangeMax-1;
                    this.variable = 0;
                }
            }
        }
        /// <summary>
        /// joint2 and joint4 are read at the same index as the input samples, so their lists must
        /// hold at least as many entries. Coordinates are scaled by 1000 in a frame turned 90° from
        /// the kinematic one: an arm at angle θ ends at (−L·sinθ, L·cosθ), matching shapes drawn
        /// along +y. The z values 0, 10 and 20 stack the links for drawing.
        /// </summary>
        protected override void PopulatePartsSimData()
        {
            // STEP 1. POPULATE THE LINKS WITH POSITION DATA
            Matrix4d matIdentity = Matrix4d.Identity;
            for (int j = 0; j < inputJoint.JointValueList.Count; j++)
            {
                double kIn2 = joint1.JointValueList[j] * pi / 180;
                // joint2 stores o − p, so adding the input back gives the coupler's absolute angle
                // o.
                double k2 = joint2.JointValueList[j] + kIn2;
                double k3 = joint4.JointValueList[j];
                Vector3d pos1 = new Vector3d(0, 0, 10);
                Vector3d pos2 = new Vector3d(-length2 * 1000 * Math.Sin(kIn2), length2 * 1000 * Math.Cos(kIn2), 20);
                Vector3d pos3 = new Vector3d(0, length1 * 1000, 10);
                Vector3d pos4 = new Vector3d(-length4 * 1000 * Math.Sin(k3), length1 * 1000 + length4 * 1000 * Math.Cos(k3), 0);
                Vector3d pos5 = new Vector3d(-length4 * 1000 * Math.Sin(k3), length1 * 1000 + length4 * 1000 * Math.Cos(k3) + length5 * 1000, 10);
                // With OpenTK's row-vector matrices, rotation then translation turns each link
                // about its own origin before moving it to its pivot. Each matLinkN is stored for
                // link N+1.
                Matrix4d matLink1 = Matrix4d.CreateRotationZ(kIn2) * Matrix4d.CreateTranslation(pos1);
                Matrix4d matLink2 = Matrix4d.CreateRotationZ(k2) * Matrix4d.CreateTranslation(pos2);
                Matrix4d matLink3 = Matrix4d.CreateRotationZ(k3) * Matrix4d.CreateTranslation(pos3);
                Matrix4d matLink4 = Matrix4d.CreateTranslation(pos4);
                // link6 is placed at the far end of link5 and turned by the rocker angle plus π,
                // while link5 itself is only translated.
                Matrix4d matLink5 = Matrix4d.CreateRotationZ(k3 + Math.PI) * Matrix4d.CreateTranslation(pos5);
                link1.SimDataTransF.Add(matIdentity);
                link2.SimDataTransF.Add(matLink1);
                link3.SimDataTransF.Add(matLink2);
                link4.SimDataTransF.Add(matLink3);
                link5.SimDataTransF.Add(matLink4);
                link6.SimDataTransF.Add(matLink5);
            }
        }
        protected override void PopulateIDynData()
        { }
        #endregion METHODS
    }
}
