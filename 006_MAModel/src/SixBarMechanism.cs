/*
 * Models a six-bar linkage as two chained four-bar loops. The first loop has ground length1, crank
 * length2, coupler length3 and output length4, and joint1 drives it. A triangular plate whose
 * angle is tied to link4 drives the second loop, made of length6, length7, length8 and ground
 * length9. The constructor builds parts and joints, then UpdateMechanism rebuilds shapes, resets
 * the input range and runs the simulation. For each input sample, PopulateOtherJointsTrajectory
 * solves both loops in closed form and appends angles, rates and point kinematics;
 * PopulatePartsSimData then turns those angles into drawing transforms. The methods share the
 * link, joint and length fields, and rely on every list holding one entry per input sample in the
 * same order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using ValreNex;
using OpenTK;
using MathNet.Numerics.LinearAlgebra;
namespace MAModel
{
    /// <summary>
    /// Derives from MAAssembly and overrides its update, shape, range and trajectory hooks; dof is
    /// 1, so the motion of every other joint is computed from joint1's sampled angle, rate and
    /// acceleration.
    /// </summary>
    public class SixBarMechanism : MAAssembly
    {
        //Parameters and variables
        protected const double pi = Math.PI;
        /// <summary>
        /// The kinematics use these lengths unscaled, while shapes and drawing positions multiply
        /// them by 1000; length1 to length4 form the first loop, length4 to length6 are the plate's
        /// sides, and length6 to length9 form the second loop.
        /// </summary>
        protected double length1;
        protected double length2;
        protected double length3;
        protected double length4;
        protected double length5;
        protected double length6;
        protected double length7;
        protected double length8;
        protected double length9;


        /// <summary>
        /// The setters only store the value; shapes, input range and trajectories stay as they were
        /// until UpdateMechanism is called again.
        /// </summary>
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
        public double Length7
        {
            get { return length7; }
            set { length7 = value; }
        }
        public double Length8
        {
            get { return length8; }
            set { length8 = value; }
        }
        public double Length9
        {
            get { return length9; }
            set { length9 = value; }
        }

        /// <summary>
        /// Reads and writes the inherited inputRotations, which the constructor sets to 1.
        /// </summary>
        public int Rotations
        {
            get { return inputRotations; }
            set { inputRotations = value; }
        }

        //Link and joint definition
        protected MAPart link1, link2, link3, link4, couplerlink, link7, link8, link9;
        /// <summary>
        /// joint1 is the input and its value list holds degrees, while the angles this class writes
        /// to joint2 to joint7 are radians.
        /// </summary>
        protected MAJoint joint1, joint2, joint3, joint4, joint5, joint6,joint7;

        /// <summary>
        /// Set while the Coupler shape is built to the plate's angle between its length4 and
        /// length5 sides; the trajectory and sim-data methods declare a local phi that hides this
        /// field.
        /// </summary>
        protected double phi;

        /// <summary>
        /// Chooses the root of the half-angle quadratic in both loops: -1 subtracts the square root
        /// of the discriminant and +1 adds it, selecting one of the two ways each loop can close.
        /// </summary>
        protected int config = -1; //Assembly configuration parameter..'+1' and '-1'

        public SixBarMechanism()
        {
            name = "Six Bar Mechanism";
            dof = 1;
            // With these defaults both limit-angle Acos arguments at the end of
            // PopulateOtherJointsTrajectory fall outside [-1, 1], so the crank keeps its full
            // 0–360 range.
            length1 = 0.2;
            length2 = 0.06;
            length3 = 0.14;
            length4 = 0.16;
            
            length5 = 0.1;
            length6 = 0.1;
            length7 = 0.14;
            length8 = 0.15;
            length9 = 0.08;
           

            inputRotations = 1;

            // Order matters: parts and joints must exist before inputJoint is pointed at joint1
            // and before UpdateMechanism, which reads every link field.
            PopulateLinksAndJoints();

            inputJoint = joint1;

            UpdateMechanism();
        }
        // Initialize the model with necessary parts, coordinate systems and shapes
        protected void PopulateLinksAndJoints()
        {
            // New lists and new part objects each call, so calling this again discards earlier
            // parts, joints and their recorded data.
            partsList = new List<MAPart>();
            jointsList = new List<MAJoint>();

            // These names are the keys PopulateEachLinkShape matches on; renaming a part here
            // without changing that method leaves the part without shapes.
            link1 = new MAPart(); link1.Name = "Ground1";
            link2 = new MAPart(); link2.Name = "Link 2";
            link3 = new MAPart(); link3.Name = "Link 3";
            link4 = new MAPart(); link4.Name = "Link 4";
            couplerlink = new MAPart(); couplerlink.Name = "Coupler";
            link7 = new MAPart(); link7.Name = "Link 7";
            link8 = new MAPart(); link8.Name = "Link 8";
            link9 = new MAPart(); link9.Name = "Ground2";

            partsList.Add(link1);
            partsList.Add(link2);
            partsList.Add(link3);
            partsList.Add(link4);
            partsList.Add(couplerlink);
            partsList.Add(link7);
            partsList.Add(link8);
            partsList.Add(link9);


            // Joints 1 to 4 walk the first loop link1 → link2 → link3 → link4 and back to link1
            // through ComponentA and ComponentB.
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

            // The second chain runs couplerlink → link7 → link8 → link9; the plate's tie to link4
            // comes from the trajectory and drawing code, not from a joint in these lists.
            joint5 = new MARevoluteJoint();
            joint5.ComponentA = couplerlink;
            joint5.ComponentB = link7;
            joint5.Name = "Joint 5";

            joint6 = new MARevoluteJoint();
            joint6.ComponentA = link7;
            joint6.ComponentB = link8;
            joint6.Name = "Joint 6";

            joint7 = new MARevoluteJoint();
            joint7.ComponentA = link8;
            joint7.ComponentB = link9;
            joint7.Name = "Joint 7";



            jointsList.Add(joint1);
            jointsList.Add(joint2);
            jointsList.Add(joint3);
            jointsList.Add(joint4);
            jointsList.Add(joint5);
            jointsList.Add(joint6);
            jointsList.Add(joint7);

        }
        // Update the shape and trajectory data for the mechanism whenever
        // the dimensions are modified
        public override void UpdateMechanism()
        {
            // Shapes first, then the input range reset to a full turn, then the simulation runs.
            PopulateLinksShape();
            DetermineInputJointRange();
            ComputeSimData();
            // The first run narrows the input range to where the loop closes; run again over it.
            ComputeSimData();
        }

        public override void PopulateLinksShape()
        {
            // couplerlink shares link4's blue and both ground parts share DarkOrange, so each
            // plate-and-output pair and the two grounds read as one color.
            link1.Color = Color.DarkOrange;
            link2.Color = Color.Red;
            link3.Color = Color.Green;
            link4.Color = Color.Blue;
            couplerlink.Color = Color.Blue;
            link7.Color = Color.Crimson;
            link8.Color = Color.ForestGreen;
            link9.Color = Color.DarkOrange;



            // Each shape length is the model length scaled by 1000; couplerlink is given length4,
            // which is also the first side passed to its triangle shape.
            PopulateEachLinkShape(link1, length1 * 1000);
            PopulateEachLinkShape(link2, length2 * 1000);
            PopulateEachLinkShape(link3, length3 * 1000);
            PopulateEachLinkShape(link4, length4 * 1000);
            PopulateEachLinkShape(couplerlink, length4 * 1000);
            PopulateEachLinkShape(link7, length7 * 1000);
            PopulateEachLinkShape(link8, length8 * 1000);
            PopulateEachLinkShape(link9, length9 * 1000);

            // Runs only after every part has its new shape list.
            Populate3DModel();
        }



        // Generate the link shape from already defined links and coordinate systems
        // A link shape is a simple line segment joining two coordinate systems.
        // At this moment, GL drawing transformations are initialized to starting values.
        protected void PopulateEachLinkShape(MAPart _link, double _length)
        {
            // Each call replaces the part's shape list, so shapes do not pile up across repeated
            // updates.
            _link.ShapesList = new List<MAShape>();

            // Matching is by exact Name; a part whose name matches no branch gets no shapes but
            // still receives the two coordinate systems at the end.
            if (_link.Name == "Ground1")
            {
                // The straight-link layout repeated in each non-coupler branch: a body from the
                // origin, a pin at the origin and a pin translated by the length along +y, so an
                // unrotated link points along +y.
                MALinkShape shape1 = new MALinkShape(_length);
                MAPinShape shape11 = new MAPinShape(10, 5);
                MAPinShape shape12 = new MAPinShape(10, 5);

                shape1.Transf = Matrix4d.Identity;
                _link.ShapesList.Add(shape1);
                shape11.Transf = Matrix4d.Identity;
                _link.ShapesList.Add(shape11);
                shape12.Transf = Matrix4d.CreateTranslation(0, _length, 0);
                _link.ShapesList.Add(shape12);
            }

            else if (_link.Name == "Link 2")
            {
                MALinkShape shape1 = new MALinkShape(_length);
                MAPinShape shape11 = new MAPinShape(10, 5);
                MAPinShape shape12 = new MAPinShape(10, 5);

                shape1.Transf = Matrix4d.Identity;
                _link.ShapesList.Add(shape1);
                shape11.Transf = Matrix4d.Identity;
                _link.ShapesList.Add(shape11);
                shape12.Transf = Matrix4d.CreateTranslation(0, _length, 0);
                _link.ShapesList.Add(shape12);
            }

            else if (_link.Name == "Link 3")
            {
                MALinkShape shape1 = new MALinkShape(_length);
                MAPinShape shape11 = new MAPinShape(10, 5);
                MAPinShape shape12 = new MAPinShape(10, 5);

                shape1.Transf = Matrix4d.Identity;
                _link.ShapesList.Add(shape1);
                shape11.Transf = Matrix4d.Identity;
                _link.ShapesList.Add(shape11);
                shape12.Transf = Matrix4d.CreateTranslation(0, _length, 0);
                _link.ShapesList.Add(shape12);
            }

            else if (_link.Name == "Link 4")
            {
                MALinkShape shape1 = new MALinkShape(_length);
                MAPinShape shape11 = new MAPinShape(10, 5);
                MAPinShape shape12 = new MAPinShape(10, 5);

                shape1.Transf = Matrix4d.Identity;
                _link.ShapesList.Add(shape1);
                shape11.Transf = Matrix4d.Identity;
                _link.ShapesList.Add(shape11);
                shape12.Transf = Matrix4d.CreateTranslation(0, _length, 0);
                _link.ShapesList.Add(shape12);
            }


            else if (_link.Name == "Coupler")
            {
                MACouplerShape shape1 = new MACouplerShape(length4 * 1000, length5 * 1000, length6 * 1000, 10);
                MAPinShape shape11 = new MAPinShape(10,5);
                MAPinShape shape12 = new MAPinShape(10,5);
                MAPinShape shape13 = new MAPinShape(10,5);


                shape1.Transf = Matrix4d.Identity;
                _link.ShapesList.Add(shape1);
                shape11.Transf = Matrix4d.Identity;
                _link.ShapesList.Add(shape11);
                shape12.Transf = Matrix4d.CreateTranslation(0, _length, 0);
                _link.ShapesList.Add(shape12);
                // Law of cosines for the plate angle between its length4 and length5 sides, with
                // length6 opposite; with the defaults (0.16, 0.1, 0.1) the argument is
                // 0.0256/0.032 = 0.8, so phi is about 36.87°.
                phi = Math.Acos((-length6 * length6 + length4 * length4 + length5 * length5) / (2 * length5 * length4));
                // This offset is built from length5 with the same ×1000 scale that the other shape
                // lengths get.
                shape13.Transf = Matrix4d.CreateTranslation(-length5*1000*Math.Sin(phi),length5*1000*Math.Cos(phi), 0);
                // Rotating +y by phi puts the third pin length5·1000 from the origin; with the
                // defaults sin phi = 0.6 and cos phi = 0.8, so the pin sits at (-60, 80).
                _link.ShapesList.Add(shape13);

            }
                else if (_link.Name == "Link 7")
                {
                    MALinkShape shape1 = new MALinkShape(_length);
                    MAPinShape shape11 = new MAPinShape(10, 5);
                    MAPinShape shape12 = new MAPinShape(10, 5);

                    shape1.Transf = Matrix4d.Identity;
                    _link.ShapesList.Add(shape1);
                    shape11.Transf = Matrix4d.Identity;
                    _link.ShapesList.Add(shape11);
                    shape12.Transf = Matrix4d.CreateTranslation(0, _length, 0);
                    _link.ShapesList.Add(shape12);
                }

                else if (_link.Name == "Link 8")
                {
                    MALinkShape shape1 = new MALinkShape(_length);
                    MAPinShape shape11 = new MAPinShape(10, 5);
                    MAPinShape shape12 = new MAPinShape(10, 5);

                    shape1.Transf = Matrix4d.Identity;
                    _link.ShapesList.Add(shape1);
                    shape11.Transf = Matrix4d.Identity;
                    _link.ShapesList.Add(shape11);
                    shape12.Transf = Matrix4d.CreateTranslation(0, _length, 0);
                    _link.ShapesList.Add(shape12);
                }

                else if (_link.Name == "Ground2")
                {
                    MALinkShape shape1 = new MALinkShape(_length);
                    MAPinShape shape11 = new MAPinShape(10, 5);
                    MAPinShape shape12 = new MAPinShape(10, 5);

                    shape1.Transf = Matrix4d.Identity;
                    _link.ShapesList.Add(shape1);
                    shape11.Transf = Matrix4d.Identity;
                    _link.ShapesList.Add(shape11);
                    shape12.Transf = Matrix4d.CreateTranslation(0, _length, 0);
                    _link.ShapesList.Add(shape12);
                }

            // Every part gets two coordinate systems whichever branch ran: one at its origin and
            // one translated by its length along +x.
            _link.CoordSysList = new List<MACoordSys>();

            MACoordSys coordsys1 = new MACoordSys();
            coordsys1.Transf = Matrix4d.Identity;
            _link.CoordSysList.Add(coordsys1);

            MACoordSys coordsys2 = new MACoordSys();
            Matrix4d tempTransf = Matrix4d.CreateTranslation(_length, 0, 0);
            coordsys2.Transf = tempTransf;
            _link.CoordSysList.Add(coordsys2);

        }
        //Determines the input angle range of mechanism for its assembly configuration
        // This must be overridden for each mechanism
        public override void DetermineInputJointRange()
        {
            // Reset to a full turn before each simulation; PopulateOtherJointsTrajectory later
            // writes narrowed limits into this same joint after its loop.
            inputJoint = joint1;
            inputJoint.JointValueMin = 0;
            inputJoint.JointValueMax = 360;


        }

        //Computes the angular trajectory, velocity and acceleration of other joints for 
        //  each of the input joint position
        // This must be overridden for each mechanism
        protected override void PopulateOtherJointsTrajectory()
        {
            //First Loop
            double s1 = 0;
            // s1, s2, s and l1 are reused for both loops as crank, coupler, output and ground
            // length; after the loop they hold the second loop's values (length6, length7,
            // length8, length9), and with an empty input list they stay 0.
            double s2 = 0;
            double s = 0;
            double l1 = 0;

            // One pass per input sample; each pass appends exactly one entry to every list it
            // touches, keeping them index-aligned with inputJoint.JointValueList.
            for (int i = 0; i < inputJoint.JointValueList.Count; i++)
            {
                s1 = length2;
                s2 = length3;
                s = length4;
                l1 = length1;

                double k1, k2, l2, phi, theta, theta1, omega, omega12, omega13, alpha12, alpha13, alpha14;
                double A, B, C;

                // Coefficients of the half-angle loop equation: with t = tan(theta1/2), A·t² + B·t
                // + C = 0 gives the output angle for crank angle phi. Defaults: k1 ≈ 3.333, k2 =
                // -1.25, l2 = 0.0496/0.0192 ≈ 2.583.
                k1 = (l1 / s1);
                k2 = (-l1 / s);
                l2 = ((s1 * s1) + (s * s) + (l1 * l1) - (s2 * s2)) / (2 * s1 * s);
                // The input sample is in degrees and is converted to radians here.
                phi = inputJoint.JointValueList[i];
                phi = phi * pi / 180.0;
                theta = 0;
                theta1 = 0;
                // At phi = 0 with the defaults: A = -3.333 - 1.25 + 2.583 + 1 = -1.0, B = 0, C =
                // 3.333 - 1.25 + 2.583 - 1 ≈ 3.667, so the discriminant is about 14.67.
                A = (-k1 + k2 * Math.Cos(phi) + l2 + Math.Cos(phi));
                B = (-2 * Math.Sin(phi));
                C = (k1 + k2 * Math.Cos(phi) + l2 - Math.Cos(phi));
                double discVar = B * B - 4 * A * C;

                // When crank equals output and coupler equals ground, the quadratic is skipped:
                // the output follows the crank (theta1 = phi) and the coupler angle is 0.
                if ((s1 == s) && (s2 == l1))
                {
                    theta1 = phi;
                    theta = 0;
                }
                else if(discVar>=0)
                {
                    // With config = -1 and the numbers above, temp = (0 - 3.830)·0.5/(-1.0) ≈
                    // 1.915.
                    double temp = (-B + config * (Math.Sqrt(discVar))) * 0.5 / A;
                    // 2·atan(temp) lies in [0, π) for temp ≥ 0 and in (-π, 0) otherwise; adding 2π
                    // in the second case keeps theta1 in [0, 2π).
                    if (temp >= 0)
                    {
                         // For temp ≈ 1.915, theta1 ≈ 124.85°, placing the output tip near (0.109,
                         // 0.131), which is 0.14 from the crank tip (0.06, 0) as the coupler
                         // length requires.
                         theta1 = 2 * Math.Atan(temp);
                         // The coupler angle is taken from the vector crank tip → output tip;
                         // Atan2 returns (-π, π] and negatives are shifted into [0, 2π); in the
                         // example theta ≈ 69.7°.
                         theta = Math.Atan2(((s * Math.Sin(theta1)) - (s1 * Math.Sin(phi))), (s * Math.Cos(theta1) + l1 - (s1 * Math.Cos(phi))));
                        if (theta < 0.0)
                            theta = (2 * pi) + theta;
                    }
                    else
                    {
                        theta1 = 2 * pi + 2 * Math.Atan(temp);
                        theta = Math.Atan2(((s * Math.Sin(theta1)) - (s1 * Math.Sin(phi))), (s * Math.Cos(theta1) + l1 - (s1 * Math.Cos(phi))));
                        if (theta < 0.0)
                            theta = (2 * pi) + theta;
                    }
                }

                // Joint values are relative angles in radians: joint2 is coupler minus crank,
                // joint3 is output minus coupler less a quarter turn, joint4 is the output's
                // absolute angle. Example: joint2 ≈ 1.217, joint3 ≈ 2.179 - 1.217 - 1.571 ≈
                // -0.609.
                joint2.JointValueList.Add(theta - phi);
                joint3.JointValueList.Add(theta1 - theta - (pi / 2));
                joint4.JointValueList.Add(theta1);
                link2.LinkAngPositonList.Add(phi);
                link3.LinkAngPositonList.Add(theta);
                link4.LinkAngPositonList.Add(theta1);
                //Velocity

                omega = joint1.JointVelocityList[i] * pi / 180.0;
                // Output (omega12) and coupler (omega13) rates come from differentiating the loop
                // closure with the input rate converted from degrees; sin(theta - theta1) in the
                // denominator is zero when coupler and output are collinear, giving infinite or
                // NaN rates there.
                omega12 = ((s1 * omega * (Math.Sin(theta - phi))) / (s * Math.Sin(theta - theta1)));
                omega13 = (((-s1) * omega * Math.Sin(theta1 - phi)) / (s2 * Math.Sin(theta1 - theta)));
                link2.LinkAngVelocityList.Add(omega);
                // Each joint rate is the difference of its two links' absolute rates, in the same
                // order as the joint values above.
                joint2.JointVelocityList.Add(omega13 - omega);
                link3.LinkAngVelocityList.Add(omega13);
                joint4.JointVelocityList.Add(omega12);
                link4.LinkAngVelocityList.Add(omega12);
                joint3.JointVelocityList.Add(omega12 - omega13);

                //Acceleration
                alpha12 = joint1.JointAccelerationList[i] * pi / 180.0;

                // Coupler (alpha13) and output (alpha14) accelerations come from differentiating
                // the velocity equations again with the converted input acceleration alpha12; they
                // share the collinear-position denominator.
                alpha13 = 1.0 / (s2 * Math.Sin(theta - theta1)) * ((s1 * alpha12 * Math.Sin(theta1 - phi)) - (s1 * omega * omega * Math.Cos(theta1 - phi)) - (s2 * omega13 * omega13 * (Math.Cos(theta1 - theta))) + (s * omega12 * omega12));

                alpha14 = 1.0 / (s * Math.Sin(theta - theta1)) * ((s1 * alpha12 * (Math.Sin(theta - phi))) - (s1 * omega * omega * Math.Cos(theta - phi)) - ((s2 * omega13 * omega13)) + (s * omega12 * omega12 * Math.Cos(theta - theta1)));

                joint2.JointAccelerationList.Add(alpha13 - alpha12);
                link2.LinkAngAccelerationList.Add(alpha12);
                link3.LinkAngAccelerationList.Add(alpha13);
                link4.LinkAngAccelerationList.Add(alpha14);
                joint4.JointAccelerationList.Add(alpha14);
                joint3.JointAccelerationList.Add(alpha14 - alpha13);

                //Position
                MAVector crank_p = new MAVector(s1 * Math.Cos(phi), s1 * Math.Sin(phi));
                // Positions are in the loop's own frame, with the crank pivot at the origin and
                // ground along +x; the coupler end and the output tip coincide when the loop
                // closes.
                MAVector coup_p = new MAVector(s1 * Math.Cos(phi) + s2 * Math.Cos(theta), s1 * Math.Sin(phi) + s2 * Math.Sin(theta));
                MAVector out_p = new MAVector((l1 + s * Math.Cos(theta1)), s * Math.Sin(theta1));

                //CGPosition
                MAVector crankcg_p = new MAVector(crank_p.X / 2, crank_p.Y / 2);
                // Centres of gravity are taken at each link's midpoint, so CG vectors are half the
                // tip vectors for links pivoting at a fixed point.
                MAVector coupcg_p = new MAVector(s1 * Math.Cos(phi) + s2 / 2 * Math.Cos(theta), s1 * Math.Sin(phi) + s2 / 2 * Math.Sin(theta));
                MAVector outcg_p = new MAVector((l1 + s / 2 * Math.Cos(theta1)), s / 2 * Math.Sin(theta1));

                link2.LinkLinearPosList.Add(crank_p);
                link2.LinkCGPositionList.Add(crankcg_p);
                link3.LinkLinearPosList.Add(coup_p);
                link3.LinkCGPositionList.Add(coupcg_p);
                link4.LinkLinearPosList.Add(out_p);
                link4.LinkCGPositionList.Add(outcg_p);

                //Linear Vel
                MAVector crank_v = new MAVector(-s1 * omega * Math.Sin(phi), s1 * omega * Math.Cos(phi));
                MAVector crank_vcg = new MAVector(crank_v.X / 2, crank_v.Y / 2);
                link2.LinkLinearVelocityList.Add(crank_v);
                link2.LinkCGVelocityList.Add(crank_vcg);

                // Coupler CG velocity is the crank tip velocity plus the rotation term for half
                // the coupler length.
                MAVector coup_v = new MAVector(-s1 * omega * Math.Sin(phi) - s2 / 2 * omega13 * Math.Sin(theta), s1 * omega * Math.Cos(phi) + s2 / 2 * omega13 * Math.Cos(theta));
                link3.LinkCGVelocityList.Add(coup_v);

                MAVector out_v = new MAVector(-s * omega12 * Math.Sin(theta1), s * omega12 * Math.Cos(theta1));
                link4.LinkLinearVelocityList.Add(out_v);
                MAVector out_vcg = new MAVector(out_v.X / 2, out_v.Y / 2);
                link4.LinkCGVelocityList.Add(out_vcg);
                // link3's far end is the output tip, so its linear velocity entry reuses out_v.
                link3.LinkLinearVelocityList.Add(out_v);




                // Linear Acc

                MAVector crank_a = new MAVector(-s1 * alpha12 * Math.Sin(phi) - s1 * omega * omega * Math.Cos(phi), s1 * alpha12 * Math.Cos(phi) - s1 * omega * omega * Math.Sin(phi));
                MAVector crank_acg = new MAVector(crank_a.X / 2, crank_a.Y / 2);

                // Coupler CG acceleration is the crank tip acceleration (tangential alpha term and
                // centripetal omega² term) plus the same two terms for half the coupler.
                MAVector coup_a = new MAVector(-s1 * alpha12 * Math.Sin(phi) - s1 * omega * omega * Math.Cos(phi) - s2 / 2 * alpha13 * Math.Sin(theta) - s2 / 2 * omega13 * omega13 * Math.Cos(theta), s1 * alpha12 * Math.Cos(phi) - s1 * omega * omega * Math.Sin(phi) + s2 / 2 * alpha13 * Math.Cos(theta) - s2 / 2 * omega13 * omega13 * Math.Sin(theta));

                MAVector out_a = new MAVector(-s * alpha14 * Math.Sin(theta1) - s * omega12 * omega12 * Math.Cos(theta1), s * alpha14 * Math.Cos(theta1) - s * omega12 * omega12 * Math.Sin(theta1));
                MAVector out_acg = new MAVector(out_a.X / 2, out_a.Y / 2);

                link2.LinkLinearAcclList.Add(crank_a);
                link2.LinkCGAcclList.Add(crank_acg);
                // As with velocity, link3's far-end acceleration is the output tip's out_a.
                link3.LinkLinearAcclList.Add(out_a);
                link3.LinkCGAcclList.Add(coup_a);
                link4.LinkLinearAcclList.Add(out_a);
                link4.LinkCGAcclList.Add(out_acg);

                // GROUND LINK - 1

                MAVector ground_p = new MAVector(l1, 0);
                MAVector groundcg_p = new MAVector(l1 / 2, 0);
                link1.LinkLinearPosList.Add(ground_p);
                link1.LinkCGPositionList.Add(groundcg_p);

                MAVector ground_v = new MAVector(0.0, 0.0);
                link1.LinkLinearVelocityList.Add(ground_v);
                link1.LinkCGVelocityList.Add(ground_v);

                MAVector ground_a = new MAVector(0.0, 0.0);
                link1.LinkLinearAcclList.Add(ground_a);
                link1.LinkCGAcclList.Add(ground_a);
                link1.LinkAngAccelerationList.Add(0);
                link1.LinkAngPositonList.Add(0);
                link1.LinkAngVelocityList.Add(0);

                // Second loop: the plate acts as crank with length6, followed by coupler length7,
                // output length8 and ground length9.
                s = length8;
                s1 = length6;
                s2 = length7;
                l1 = length9;

                k1 = (l1 / s1);
                k2 = (-l1 / s);
                l2 = ((s1 * s1) + (s * s) + (l1 * l1) - (s2 * s2)) / (2 * s1 * s);
                double thetaPrev = 0;
                double thetaPost = 0;
                // The second crank angle is link4's angle minus the plate's fixed angle between
                // its length4 and length6 sides (length5 opposite); with the defaults that is
                // acos(0.8) ≈ 36.87°, so theta1 ≈ 124.85° gives about 87.98°.
                phi = theta1 - Math.Acos((-length5*length5+length4*length4+length6*length6)/(2*length4*length6));

                // Same half-angle quadratic, root choice and angle wrapping as the first loop, now
                // with the second loop's lengths.
                A = (-k1 + k2 * Math.Cos(phi) + l2 + Math.Cos(phi));
                B = (-2 * Math.Sin(phi));
                C = (k1 + k2 * Math.Cos(phi) + l2 - Math.Cos(phi));
                discVar = B * B - 4 * A * C;

                if ((s1 == s) && (s2 == l1))
                {
                    theta1 = phi;
                    theta = 0;
                }
                else if(discVar>=0)
                {
                    double temp = (-B + config * (Math.Sqrt(discVar))) * 0.5 / A;
                    if (temp >= 0)
                    {
                        theta1 = 2 * Math.Atan(temp);
                        theta = Math.Atan2(((s * Math.Sin(theta1)) - (s1 * Math.Sin(phi))), (s * Math.Cos(theta1) + l1 - (s1 * Math.Cos(phi))));
                        if (theta < 0.0)
                            theta = (2 * pi) + theta;
                    }
                    else
                    {
                        theta1 = 2 * pi + 2 * Math.Atan(temp);
                        theta = Math.Atan2(((s * Math.Sin(theta1)) - (s1 * Math.Sin(phi))), (s * Math.Cos(theta1) + l1 - (s1 * Math.Cos(phi))));
                        if (theta < 0.0)
                            theta = (2 * pi) + theta;
                    }
                    // A theta in [0, π) is lifted by 2π, so thetaPrev lies in [π, 3π). joint5 and
                    // joint6 are measured from this lifted angle, while link7 keeps the unlifted
                    // theta.
                    if (theta >= 0 && theta < pi)
                    {
                        thetaPrev = 2 * pi + theta;
                    }
                    else
                    {
                        thetaPrev = theta;
                    }
                    thetaPost = theta1;
                }

                // joint5 and joint6 use the lifted thetaPrev; in the equal-length case and when
                // the discriminant is negative, thetaPrev keeps its initial 0.
                joint5.JointValueList.Add(thetaPrev - phi);
                joint6.JointValueList.Add(theta1 - thetaPrev);
                joint7.JointValueList.Add(theta1);
                link7.LinkAngPositonList.Add(theta);
                link8.LinkAngPositonList.Add(theta1);
                //Velocity

                omega = omega12;
                // The second crank differs from link4 by a constant angle, so its rate omega was
                // just set to link4's omega12; that copy must happen before omega12 is overwritten
                // here.
                omega12 = ((s1 * omega * (Math.Sin(theta - phi))) / (s * Math.Sin(theta - theta1)));
                omega13 = (((-s1) * omega * Math.Sin(theta1 - phi)) / (s2 * Math.Sin(theta1 - theta)));
                
                joint5.JointVelocityList.Add(omega13 - omega);
                link7.LinkAngVelocityList.Add(omega13);
                joint7.JointVelocityList.Add(omega12);
                link8.LinkAngVelocityList.Add(omega12);
                joint6.JointVelocityList.Add(omega12 - omega13);
                //Acceleration
                alpha12 = alpha14;

                // alpha12 now holds link4's alpha14 for the same constant-offset reason; that copy
                // must stay ahead of this line and the next, which overwrite alpha14 with link8's
                // acceleration.
                alpha13 = 1.0 / (s2 * Math.Sin(theta - theta1)) * ((s1 * alpha12 * Math.Sin(theta1 - phi)) - (s1 * omega * omega * Math.Cos(theta1 - phi)) - (s2 * omega13 * omega13 * (Math.Cos(theta1 - theta))) + (s * omega12 * omega12));

                alpha14 = 1.0 / (s * Math.Sin(theta - theta1)) * ((s1 * alpha12 * (Math.Sin(theta - phi))) - (s1 * omega * omega * Math.Cos(theta - phi)) - ((s2 * omega13 * omega13)) + (s * omega12 * omega12 * Math.Cos(theta - theta1)));

                joint5.JointAccelerationList.Add(alpha13 - alpha12);
                link7.LinkAngAccelerationList.Add(alpha13);
                link8.LinkAngAccelerationList.Add(alpha14);
                joint7.JointAccelerationList.Add(alpha14);
                joint6.JointAccelerationList.Add(alpha14 - alpha13);

                //Position
                crank_p = new MAVector(s1 * Math.Cos(phi), s1 * Math.Sin(phi));
                // Second-loop positions are relative to its own crank pivot, not to the first
                // loop's origin.
                coup_p = new MAVector(s1 * Math.Cos(phi) + s2 * Math.Cos(theta), s1 * Math.Sin(phi) + s2 * Math.Sin(theta));
                out_p = new MAVector(l1 + s * Math.Cos(theta1), s * Math.Sin(theta1));

                //CGPosition
                crankcg_p = new MAVector(crank_p.X / 2, crank_p.Y / 2);
                coupcg_p = new MAVector(s1 * Math.Cos(phi) + s2 / 2 * Math.Cos(theta), s1 * Math.Sin(phi) + s2 / 2 * Math.Sin(theta));
                outcg_p = new MAVector(l1 + s / 2 * Math.Cos(theta1), s / 2 * Math.Sin(theta1));

                link7.LinkLinearPosList.Add(coup_p);
                link7.LinkCGPositionList.Add(coupcg_p);
                link8.LinkLinearPosList.Add(out_p);
                link8.LinkCGPositionList.Add(outcg_p);

                //Linear Vel
                coup_v = new MAVector(-s1 * omega * Math.Sin(phi) - s2 / 2 * omega13 * Math.Sin(theta), s1 * omega * Math.Cos(phi) + s2 / 2 * omega13 * Math.Cos(theta));
                link7.LinkCGVelocityList.Add(coup_v);

                out_v = new MAVector(-s * omega12 * Math.Sin(theta1), s * omega12 * Math.Cos(theta1));
                link8.LinkLinearVelocityList.Add(out_v);
                out_vcg = new MAVector(out_v.X / 2, out_v.Y / 2);
                link8.LinkCGVelocityList.Add(out_vcg);
                // link7's far end is link8's tip, so it reuses out_v, as link3 does in the first
                // loop.
                link7.LinkLinearVelocityList.Add(out_v);
     
                // Linear Acc

                crank_a = new MAVector(-s1 * alpha12 * Math.Sin(phi) - s1 * omega * omega * Math.Cos(phi), s1 * alpha12 * Math.Cos(phi) - s1 * omega * omega * Math.Sin(phi));
                crank_acg = new MAVector(crank_a.X / 2, crank_a.Y / 2);

                coup_a = new MAVector(-s1 * alpha12 * Math.Sin(phi) - s1 * omega * omega * Math.Cos(phi) - s2 / 2 * alpha13 * Math.Sin(theta) - s2 / 2 * omega13 * omega13 * Math.Cos(theta),
                       s1 * alpha12 * Math.Cos(phi) - s1 * omega * omega * Math.Sin(phi) + s2 / 2 * alpha13 * Math.Cos(theta) - s2 / 2 * omega13 * omega13 * Math.Sin(theta));

                out_a = new MAVector(-s * alpha14 * Math.Sin(theta1) - s * omega12 * omega12 * Math.Cos(theta1), s * alpha14 * Math.Cos(theta1) - s * omega12 * omega12 * Math.Sin(theta1));
                out_acg = new MAVector(out_a.X / 2,out_a.Y/2);

                // link7's far-end acceleration likewise reuses link8's tip acceleration.
                link7.LinkLinearAcclList.Add(out_a);
                link7.LinkCGAcclList.Add(coup_a);
                link8.LinkLinearAcclList.Add(out_a);
                link8.LinkCGAcclList.Add(out_acg);

                // GROUND LINK - 9

                ground_p = new MAVector(l1, 0);
                groundcg_p = new MAVector(l1 / 2, 0);
                link9.LinkLinearPosList.Add(ground_p);
                link9.LinkCGPositionList.Add(groundcg_p);

                ground_v = new MAVector(0.0, 0.0);
                link9.LinkLinearVelocityList.Add(ground_v);
                link9.LinkCGVelocityList.Add(ground_v);

                ground_a = new MAVector(0.0, 0.0);
                link9.LinkLinearAcclList.Add(ground_a);
                link9.LinkCGAcclList.Add(ground_a);

                link9.LinkAngAccelerationList.Add(0);
                link9.LinkAngPositonList.Add(0);
                link9.LinkAngVelocityList.Add(0);
            }

            // An Acos argument outside [-1, 1] gives NaN, and Math.Round keeps NaN. The checks
            // below use that NaN to tell which limit angle does not exist.
            double crank1_out = Math.Round(180.0 / pi * Math.Acos((length1 * length1 + length2 * length2 - (length3 - length3) * (length4 - length3)) / (2.0 * length1 * length2)));
            double crank2_outt = Math.Round(180.0 / pi * Math.Acos((length1 * length1 + length2 * length2 - (length3 + length3) * (length4 + length3)) / (2.0 * length1 * length2)));
            double crank1_in = Math.Round(180.0 / pi * Math.Acos((l1 * l1 + s1 * s1 - (s + s2) * (s + s2)) / (2.0 * l1 * s1)));
            double crank2_in = Math.Round(180.0 / pi * Math.Acos((l1 * l1 + s1 * s1 - (s - s2) * (s - s2)) / (2.0 * l1 * s1)));


            // This test reads the second-loop lengths left in the shared variables; with an empty
            // input list they are all still 0, so it holds and the range resets to a full turn.
            if ((s1 == s) && (s2 == l1))
            {
                inputJoint.JointValueMin = 0.0;
                inputJoint.JointValueMax = 360.0;
            }
            else if (double.IsNaN(crank1_out))
            {
                if (double.IsNaN(crank2_outt))
                {
                    inputJoint.JointValueMin = 0.0;
                    inputJoint.JointValueMax = 360.0;
                    variable = 1;
                }
                else
                {
                    inputJoint.JointValueMin = -crank2_outt + 1.0;
                    inputJoint.JointValueMax = crank2_outt - 1.0;
                    variable = 1;
                }


            }
            else
            {
                // With a first limit, the range starts 1° past it and ends 1° short of either its
                // mirror angle (30 gives 31 to 329) or the second limit.
                if (double.IsNaN(crank2_outt))
                {
                    inputJoint.JointValueMin = crank1_out + 1.0;
                    inputJoint.JointValueMax = (360.0 - crank1_out - 1.0);
                    variable = 1;
                }
                else
                {
                    inputJoint.JointValueMin = crank1_out + 1.0;
                    inputJoint.JointValueMax = crank2_outt - 1.0;
                    variable = 0;
                }


            }


        }
        /// <summary>
        /// Compute the positions and orientations for simulation and drawing
        /// </summary>
        protected override void PopulatePartsSimData()
        {
            // Both global trace lists are replaced with new empty lists on each call.
            MAGlobalClass.TracePointList = new List<MAPoints>();
            MAGlobalClass.TracePointList1 = new List<MAPoints>();

            // link1 is drawn at the same place at every sample.
            Matrix4d groundTransf = Matrix4d.Identity;

            Matrix4d crankTransf, followerTransf, couplerTransf, outputTransf,coupTransf1,outTransf;
            // The plate angle between its length4 and length6 sides, the same offset the
            // trajectory code subtracts for the second loop; this local hides the phi field.
            double phi = Math.Acos((-length5 * length5 + length4 * length4 + length6 * length6) / (2 * length6 * length4));

            // One transform per part per sample, appended in the same order as the joint lists.
            for (int i = 0; i < inputJoint.JointValueList.Count; i++)
            {
                // joint1 holds degrees and is converted; joint2 and joint4 already hold radians,
                // and joint2 + ang1 recovers the coupler's absolute angle theta.
                double ang1 = joint1.JointValueList[i] * Math.PI / 180.0;
                double ang2 = joint2.JointValueList[i] + ang1;
                double ang3 = joint4.JointValueList[i];

                // Drawing coordinates are scaled by 1000 and turned a quarter turn from the
                // analysis frame: a point at angle a and length L is placed at (-L·sin a, L·cos
                // a), which matches shapes drawn along +y. z values of 10 and 20 place the parts
                // at different depths.
                Vector3d crank1Pos = new Vector3d(0, 0, 10);
                Vector3d crank2Pos = new Vector3d(-length2 * 1000 * Math.Sin(ang1), length2 * 1000 * Math.Cos(ang1), 20.0);
                Vector3d groundPos = new Vector3d(0.0, length1 * 1000, 10.0);
                Vector3d output1Pos = new Vector3d(-length4 * 1000 * Math.Sin(ang3), length1 * 1000 + length4 * 1000 * Math.Cos(ang3), 10.0);

                // Each transform rotates the part's local shape by its absolute angle and then
                // moves it to its pivot; OpenTK applies the left matrix first, so this order is
                // needed for the rotation to happen about the part's own origin.
                crankTransf = Matrix4d.CreateRotationZ(ang1) * Matrix4d.CreateTranslation(crank1Pos);
                followerTransf = Matrix4d.CreateRotationZ(ang2) * Matrix4d.CreateTranslation(crank2Pos);
                outputTransf = Matrix4d.CreateRotationZ(ang3) * Matrix4d.CreateTranslation(groundPos);

                // The plate is placed at link4's free end and turned half a turn from link4, so
                // its +y axis points back toward link4's pivot.
                couplerTransf = Matrix4d.CreateRotationZ(Math.PI + ang3) * Matrix4d.CreateTranslation(output1Pos);

                link1.SimDataTransF.Add(groundTransf);
                link2.SimDataTransF.Add(crankTransf);
                link3.SimDataTransF.Add(followerTransf);
                link4.SimDataTransF.Add(outputTransf);

                couplerlink.SimDataTransF.Add(couplerTransf);

                // ang4 is the second crank's absolute angle (link4 minus the plate offset), and
                // joint5 + ang4 gives link7's lifted angle; ang7 is link8's absolute angle.
                double ang4 = joint4.JointValueList[i] - phi;
                double ang5 = joint5.JointValueList[i] + ang4;
                double ang7 = joint7.JointValueList[i];
                // couplerPos is the second crank's tip measured from link4's pivot at (0,
                // length1·1000), while link8 pivots one length9 further up the y-axis at (0,
                // (length1 + length9)·1000).
                Vector3d couplerPos = new Vector3d(-length6 * 1000 * Math.Sin(ang4), length6 * 1000 * Math.Cos(ang4) + length1 * 1000, 20.0);
                Vector3d link72Pos = new Vector3d(0.0, (length1+length9) * 1000, 10.0);

                Vector3d groundPos1 = new Vector3d(0.0, (length1+length9) * 1000,0.0);
                
                coupTransf1 = Matrix4d.CreateRotationZ(ang5) * Matrix4d.CreateTranslation(couplerPos);
                outTransf = Matrix4d.CreateRotationZ(ang7) * Matrix4d.CreateTranslation(link72Pos);
                // link9 is turned half a turn at its far pivot, so its +y shape runs back down to
                // (0, length1·1000).
                outputTransf = Matrix4d.CreateRotationZ(Math.PI) * Matrix4d.CreateTranslation(groundPos1);
                couplerTransf = Matrix4d.CreateRotationZ(ang2) * Matrix4d.CreateTranslation(crank2Pos);

                link9.SimDataTransF.Add(outputTransf);
                link7.SimDataTransF.Add(coupTransf1);
                link8.SimDataTransF.Add(outTransf);
            }
        }
    }
}
