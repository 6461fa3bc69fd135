using System;
using System.Collections.Generic;
using System.Drawing;
using OpenTK;
using ValreNex;

namespace MAModel
{
    /// <summary>
    /// Four bar linkage with a coupler point, driven by joint1 (crank angle in degrees). Lengths are
    /// in metres, and every drawn shape and transform uses the same lengths times 1000.
    /// </summary>
    public class FourBarMechanism : MAAssembly
    {
        #region CLASS PROPERTIES
        protected const double pi = Math.PI;

        /// <summary>
        /// length1 fixed link, length2 input crank, length3 coupler, length4 output rocker; length5
        /// and length6 are the coupler triangle's sides from the crank pin and from the rocker pin
        /// to the coupler point.
        /// </summary>
        protected double length1, length2, length3, length4, length5, length6;

        /// <summary>
        /// Picks which of the two assemblies is followed: -1 the open one, 1 the crossed one.
        /// </summary>
        protected int config = -1;

        /// <summary>
        /// Side of the coupler on which the coupler point lies: 1 counter-clockwise from the
        /// coupler, -1 clockwise.
        /// </summary>
        protected int couplerDirection = 1;

        /// <summary>
        /// Only the First inversion, link 1 fixed, is modelled.
        /// </summary>
        protected Inversion inversion = Inversion.First;

        // parts
        protected MAPart link1, link2, link3, link4, couplerlink;

        // joints
        protected MAJoint joint1, joint2, joint3, joint4;

        public double Length1
        {
            get { return length1; }
            set { length1 = value; }
        }

        public double Length2
        {
            get { return length2; }
            set { length2 = value; }
        }

        public double Length3
        {
            get { return length3; }
            set { length3 = value; }
        }

        public double Length4
        {
            get { return length4; }
            set { length4 = value; }
        }

        public double Length5
        {
            get { return length5; }
            set { length5 = value; }
        }

        public double Length6
        {
            get { return length6; }
            set { length6 = value; }
        }

        public int Config
        {
            get { return config; }
            set { config = value; }
        }
        #endregion

        #region CONSTRUCTOR
        public FourBarMechanism()
        {
            name = "Four Bar Mechanism";
            dof = 1;
            // A crank-rocker: 0.07 + 0.2 is less than 0.1 + 0.18, so the crank turns fully.
            length1 = 0.2; length2 = 0.07; length3 = 0.1; length4 = 0.18; length5 = 0.1; length6 = 0.05;
            // Parts and joints must exist before UpdateMechanism draws and computes them.
            PopulateLinksAndJoints();
            inputJoint = joint1;
            UpdateMechanism();
        }
        #endregion

        #region GETTERS AND SETTERS
        /// <summary>
        /// Every call replaces all parts, joints and both lists.
        /// </summary>
        protected void PopulateLinksAndJoints()
        {
            partsList = new List<MAPart>();
            jointsList = new List<MAJoint>();
            link1 = new MAPart() { Name = "Link 1" };
            link2 = new MAPart() { Name = "Link 2" };
            link3 = new MAPart() { Name = "Link 3" };
            link4 = new MAPart() { Name = "Link 4" };
            couplerlink = new MAPart() { Name = "Coupler" };
            partsList.Add(link1);
            partsList.Add(link2);
            partsList.Add(link3);
            partsList.Add(link4);
            partsList.Add(couplerlink);

            joint1 = new MARevoluteJoint() { ComponentA = link1, ComponentB = link2, Name = "Joint 1" };
            joint2 = new MARevoluteJoint() { ComponentA = link2, ComponentB = link3, Name = "Joint 2" };
            joint3 = new MARevoluteJoint() { ComponentA = link3, ComponentB = link4, Name = "Joint 3" };
            joint4 = new MARevoluteJoint() { ComponentA = link4, ComponentB = link1, Name = "Joint 4" };
            jointsList.Add(joint1);
            jointsList.Add(joint2);
            jointsList.Add(joint3);
            jointsList.Add(joint4);
        }
        #endregion

        #region INHERITED FUNCTIONS
        /// <summary>
        /// Shapes first, then the input range for the current lengths, then the simulation data.
        /// </summary>
        public override void UpdateMechanism()
        {
            PopulateLinksShape();
            DetermineInputJointRange();
            ComputeSimData();
        }

        public override void PopulateLinksShape()
        {
            link1.Color = Color.DarkOrange;
            link2.Color = Color.Red;
            link3.Color = Color.Green;
            link4.Color = Color.Blue;
            couplerlink.Color = Color.Green;

            PopulateEachLinkShape(link1, length1 * 1000);
            PopulateEachLinkShape(link2, length2 * 1000);
            PopulateEachLinkShape(link3, length3 * 1000);
            PopulateEachLinkShape(link4, length4 * 1000);
            PopulateEachLinkShape(couplerlink, 0);
            Populate3DModel();
        }

        protected void PopulateEachLinkShape(MAPart _link, double _length)
        {
            _link.ShapesList = new List<MAShape>();
            // Links lie along +y, so rotating by an angle θ puts the far pin at (-L sinθ, L cosθ).
            switch (_link.Name)
            {
                case "Link 1":
                case "Link 2":
                case "Link 3":
                case "Link 4":
                    MALinkShape linkShape = new MALinkShape(_length);
                    MAPinShape jointPin1 = new MAPinShape(10, 5);
                    MAPinShape jointPin2 = new MAPinShape(10, 5);
                    linkShape.Transf = Matrix4d.Identity;
                    _link.ShapesList.Add(linkShape);
                    jointPin1.Transf = Matrix4d.Identity;
                    _link.ShapesList.Add(jointPin1);
                    jointPin2.Transf = Matrix4d.CreateTranslation(0, _length, 0);
                    _link.ShapesList.Add(jointPin2);
                    break;

                case "Coupler":
                    // The triangle's third corner is counter-clockwise from the coupler; turning it
                    // half a turn about the coupler puts the corner on the clockwise side.
                    MACouplerShape couplerShape = new MACouplerShape(length3 * 1000, length5 * 1000, length6 * 1000, 10);
                    couplerShape.Transf = couplerDirection == 1 ? Matrix4d.Identity : Matrix4d.CreateRotationY(pi);
                    _link.ShapesList.Add(couplerShape);
                    break;
            }
            _link.CoordSysList = new List<MACoordSys>();
            MACoordSys cSys1 = new MACoordSys();
            cSys1.Transf = Matrix4d.Identity;
            _link.CoordSysList.Add(cSys1);
            MACoordSys cSys2 = new MACoordSys();
            cSys2.Transf = Matrix4d.CreateTranslation(_length, 0, 0);
            _link.CoordSysList.Add(cSys2);
        }

        /// <summary>
        /// Input range in degrees where the loop closes. The crank tip is at distance r from the
        /// rocker pivot, r² = length1² + length2² - 2·length1·length2·cosθ, and the loop closes only
        /// while |length3 - length4| ≤ r ≤ length3 + length4. The law of cosines gives the crank
        /// angles at both limits; Acos gives NaN when a limit is never reached. A 1 degree margin
        /// keeps the input clear of each limit.
        /// </summary>
        public override void DetermineInputJointRange()
        {
            inputJoint = joint1;
            double angMax = Math.Round(180 / pi * Math.Acos((length1 * length1 + length2 * length2
                - (length3 + length4) * (length3 + length4)) / (2 * length1 * length2)));
            double angMin = Math.Round(180 / pi * Math.Acos((length1 * length1 + length2 * length2
                - (length3 - length4) * (length3 - length4)) / (2 * length1 * length2)));
            if (double.IsNaN(angMin) && double.IsNaN(angMax))
            {
                inputJoint.JointValueMin = 0;
                inputJoint.JointValueMax = 360;
            }
            else if (double.IsNaN(angMin))
            {
                // Only the stretched limit exists, so the crank rocks symmetrically about 0.
                inputJoint.JointValueMin = -angMax + 1;
                inputJoint.JointValueMax = angMax - 1;
            }
            else if (double.IsNaN(angMax))
            {
                // Only the folded limit exists, so the crank runs around the band centred on 0.
                inputJoint.JointValueMin = angMin + 1;
                inputJoint.JointValueMax = 360 - angMin - 1;
            }
            else
            {
                inputJoint.JointValueMin = angMin + 1;
                inputJoint.JointValueMax = angMax - 1;
            }
        }

        protected override void PopulateOtherJointsTrajectory()
        {
            // Angle at the crank pin between the coupler and the line to the coupler point.
            double theta5 = couplerDirection * Math.Acos((length3 * length3 - length6 * length6 + length5 * length5)
                / (2 * length3 * length5));

            for (int i = 0; i < inputJoint.JointValueList.Count; i++)
            {
                double theta2 = joint1.JointValueList[i] * pi / 180;
                double w2 = joint1.JointVelocityList[i] * pi / 180;
                double alpha2 = joint1.JointAccelerationList[i] * pi / 180;

                // Loop closure: the rocker pin lies on the circle of radius length4 about the rocker
                // pivot (length1, 0) and at length3 from the crank pin. beta is the direction from
                // the pivot to the crank pin at distance r, and the law of cosines gives the angle
                // gamma between that line and the rocker. Example with the defaults at 90°: r =
                // 0.212, beta = 160.7° and gamma = 28.1°, so config -1 gives the rocker at 132.6°.
                double bx = length2 * Math.Cos(theta2) - length1;
                double by = length2 * Math.Sin(theta2);
                double r = Math.Sqrt(bx * bx + by * by);
                double beta = Math.Atan2(by, bx);
                double gamma = Math.Acos((length4 * length4 + r * r - length3 * length3) / (2 * length4 * r));
                // Kept in 0..2π, so the rocker does not jump a turn where beta passes ±π.
                double theta4 = (beta + config * gamma + 2 * pi) % (2 * pi);
                // Coupler direction, from the crank pin to the rocker pin.
                double theta3 = Math.Atan2(length4 * Math.Sin(theta4) - by, length4 * Math.Cos(theta4) - bx);

                double w3 = length2 * w2 * Math.Sin(theta4 - theta2) / (length3 * Math.Sin(theta3 - theta4));
                double w4 = length2 * w2 * Math.Sin(theta2 - theta3) / (length4 * Math.Sin(theta4 - theta3));

                // Second derivative of the closure, solved for the coupler and rocker accelerations.
                double a1 = length4 * Math.Sin(theta4);
                double b1 = length3 * Math.Sin(theta3);
                double c1 = length2 * alpha2 * Math.Sin(theta2) + length2 * w2 * w2 * Math.Cos(theta2)
                    + length3 * w3 * w3 * Math.Cos(theta3) - length4 * w4 * w4 * Math.Cos(theta4);
                double d1 = length4 * Math.Cos(theta4);
                double e1 = length3 * Math.Cos(theta3);
                double f1 = length2 * alpha2 * Math.Cos(theta2) - length2 * w2 * w2 * Math.Sin(theta2)
                    - length3 * w3 * w3 * Math.Sin(theta3) + length4 * w4 * w4 * Math.Sin(theta4);
                double alpha3 = (c1 * d1 - a1 * f1) / (a1 * e1 - b1 * d1);
                double alpha4 = (c1 * e1 - b1 * f1) / (a1 * e1 - b1 * d1);

                // Joint values in radians, relative to the link before; joint4 is the rocker angle.
                joint2.JointValueList.Add(theta3 - theta2);
                joint3.JointValueList.Add(theta4 - theta3);
                joint4.JointValueList.Add(theta4);
                joint2.JointVelocityList.Add(w3 - w2);
                joint3.JointVelocityList.Add(w4 - w3);
                joint4.JointVelocityList.Add(w4);
                joint2.JointAccelerationList.Add(alpha3 - alpha2);
                joint3.JointAccelerationList.Add(alpha4 - alpha3);
                joint4.JointAccelerationList.Add(alpha4);

                link1.LinkAngPositonList.Add(0);
                link2.LinkAngPositonList.Add(theta2);
                link3.LinkAngPositonList.Add(theta3);
                link4.LinkAngPositonList.Add(theta4);
                couplerlink.LinkAngPositonList.Add(theta3 + theta5);
                link1.LinkAngVelocityList.Add(0);
                link2.LinkAngVelocityList.Add(w2);
                link3.LinkAngVelocityList.Add(w3);
                link4.LinkAngVelocityList.Add(w4);
                couplerlink.LinkAngVelocityList.Add(w3);
                link1.LinkAngAccelerationList.Add(0);
                link2.LinkAngAccelerationList.Add(alpha2);
                link3.LinkAngAccelerationList.Add(alpha3);
                link4.LinkAngAccelerationList.Add(alpha4);
                couplerlink.LinkAngAccelerationList.Add(alpha3);

                // Link 1 records the rocker pivot, links 2 the crank pin, links 3 and 4 the rocker
                // pin, and the coupler its coupler point.
                link1.LinkLinearPosList.Add(new MAVector(length1, 0));
                link1.LinkLinearVelocityList.Add(new MAVector(0, 0));
                link1.LinkLinearAcclList.Add(new MAVector(0, 0));

                MAVector link2Pos = new MAVector(length2 * Math.Cos(theta2), length2 * Math.Sin(theta2));
                MAVector link2Vel = new MAVector(-length2 * w2 * Math.Sin(theta2), length2 * w2 * Math.Cos(theta2));
                MAVector link2Acc = new MAVector(-length2 * alpha2 * Math.Sin(theta2) - length2 * w2 * w2 * Math.Cos(theta2),
                                                  length2 * alpha2 * Math.Cos(theta2) - length2 * w2 * w2 * Math.Sin(theta2));
                link2.LinkLinearPosList.Add(link2Pos);
                link2.LinkLinearVelocityList.Add(link2Vel);
                link2.LinkLinearAcclList.Add(link2Acc);

                MAVector link4Pos = new MAVector(length1 + length4 * Math.Cos(theta4), length4 * Math.Sin(theta4));
                MAVector link4Vel = new MAVector(-length4 * w4 * Math.Sin(theta4), length4 * w4 * Math.Cos(theta4));
                MAVector link4Acc = new MAVector(-length4 * alpha4 * Math.Sin(theta4) - length4 * w4 * w4 * Math.Cos(theta4),
                                                  length4 * alpha4 * Math.Cos(theta4) - length4 * w4 * w4 * Math.Sin(theta4));
                link3.LinkLinearPosList.Add(link4Pos);
                link3.LinkLinearVelocityList.Add(link4Vel);
                link3.LinkLinearAcclList.Add(link4Acc);
                link4.LinkLinearPosList.Add(link4Pos);
                link4.LinkLinearVelocityList.Add(link4Vel);
                link4.LinkLinearAcclList.Add(link4Acc);

                // Coupler point: the crank pin plus length5 at the absolute angle θ3 + θ5.
                double theta35 = theta3 + theta5;
                couplerlink.LinkLinearPosList.Add(new MAVector(length2 * Math.Cos(theta2) + length5 * Math.Cos(theta35),
                                                               length2 * Math.Sin(theta2) + length5 * Math.Sin(theta35)));
                couplerlink.LinkLinearVelocityList.Add(new MAVector(link2Vel.X - length5 * w3 * Math.Sin(theta35),
                                                                    link2Vel.Y + length5 * w3 * Math.Cos(theta35)));
                couplerlink.LinkLinearAcclList.Add(new MAVector(link2Acc.X - length5 * alpha3 * Math.Sin(theta35) - length5 * w3 * w3 * Math.Cos(theta35),
                                                                link2Acc.Y + length5 * alpha3 * Math.Cos(theta35) - length5 * w3 * w3 * Math.Sin(theta35)));
            }
        }

        /// <summary>
        /// Builds one drawing transform per input sample for each part and rebuilds the coupler
        /// point's trace. The display frame is the analysis frame turned by 90 degrees, so analysis
        /// (x, y) becomes (-y, x), scaled by 1000; the z values keep the links on separate layers.
        /// </summary>
        protected override void PopulatePartsSimData()
        {
            MAGlobalClass.TracePointList = new List<MAPoints>();
            MAGlobalClass.TracePointList1 = new List<MAPoints>();

            for (int i = 0; i < inputJoint.JointValueList.Count; i++)
            {
                double theta2 = link2.LinkAngPositonList[i];
                double theta3 = link3.LinkAngPositonList[i];
                double theta4 = link4.LinkAngPositonList[i];

                Vector3d t2 = new Vector3d(0, 0, 10);
                Vector3d t3 = new Vector3d(-length2 * 1000 * Math.Sin(theta2), length2 * 1000 * Math.Cos(theta2), 20);
                Vector3d t4 = new Vector3d(0, length1 * 1000, 10);

                link1.SimDataTransF.Add(Matrix4d.Identity);
                link2.SimDataTransF.Add(Matrix4d.CreateRotationZ(theta2) * Matrix4d.CreateTranslation(t2));
                link3.SimDataTransF.Add(Matrix4d.CreateRotationZ(theta3) * Matrix4d.CreateTranslation(t3));
                link4.SimDataTransF.Add(Matrix4d.CreateRotationZ(theta4) * Matrix4d.CreateTranslation(t4));
                // The coupler moves rigidly with link 3.
                couplerlink.SimDataTransF.Add(Matrix4d.CreateRotationZ(theta3) * Matrix4d.CreateTranslation(t3));

                MAVector point = couplerlink.LinkLinearPosList[i];
                MAGlobalClass.TracePointList.Add(new MAPoints(-point.Y * 1000, point.X * 1000, 25));
            }
        }
        #endregion
    }
}
