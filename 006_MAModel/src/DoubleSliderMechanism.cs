/*
 * Builds a one-degree-of-freedom double slider assembly and produces its shapes, motion data and
 * per-step transforms for drawing. The constructor creates five parts and four joints, with joint1
 * as the input joint. UpdateMechanism then runs in a fixed order: it assigns shapes, sets the
 * input range to 0–360 degrees and calls ComputeSimData. PopulateOtherJointsTrajectory reads
 * joint1's degree values, velocities and accelerations and appends results for the other joints
 * and links. PopulatePartsSimData turns the same input angles into one transform per step for each
 * part, plus a trace of the coupler point. The protected variantType picks between three layouts
 * in every stage.
 */
using System;
using System.Collections.Generic;

namespace MAModel
{
    /// <summary>
    /// Uses the inherited name, dof, partsList, jointsList, inputJoint and inputRotations members,
    /// and the inherited ComputeSimData and Populate3DModel calls.
    /// </summary>
    public class DoubleSliderMechanism: MAAssembly
    {
        /// <summary>
        /// Short alias for Math.PI, used for every degree-to-radian conversion of joint1's values
        /// (value * pi / 180).
        /// </summary>
        protected const double pi = Math.PI;

        /// <summary>
        /// Kinematic length used unscaled in the motion formulas and multiplied by 1000 for shape
        /// sizes and transforms. Both link4 and the ground are sized from it.
        /// </summary>
        protected double length1;
        public double Length1
        {
            get { return length1; }
            set { length1 = value; }
        }

        /// <summary>
        /// Second length. It sizes link2's shape and is one side of the triangle that fixes the
        /// coupler angle gamma in the unified variant.
        /// </summary>
        protected double length2;
        public double Length2
        {
            get { return length2; }
            set { length2 = value; }
        }

        /// <summary>
        /// Third length. In the unified variant it is the side opposite gamma in the law-of-cosines
        /// formula for the coupler angle.
        /// </summary>
        protected double length3;
        public double Length3
        {
            get { return length3; }
            set { length3 = value; }
        }

        /// <summary>
        /// link1 is named "Ground". Every variant gives it zero angle and, in the unified and trap
        /// variants, zero linear motion.
        /// </summary>
        protected MAPart link1;
        protected MAPart link2;
        protected MAPart link3;
        protected MAPart link4;
        /// <summary>
        /// Extra part that takes part in no joint. Only the unified variant gives it shapes, motion
        /// data and transforms, and the trap variant takes it out of partsList.
        /// </summary>
        protected MAPart couplerlink;

        /// <summary>
        /// Joint roles depend on variantType when PopulateLinksAndJoints runs. joint1 is always
        /// revolute and always the input joint.
        /// </summary>
        protected MAJoint joint1;
        protected MAJoint joint2;
        protected MAJoint joint3;
        protected MAJoint joint4;

        /// <summary>
        /// Passes straight through to the inherited inputRotations field.
        /// </summary>
        public int Rotations
        {
            get { return inputRotations; }
            set { inputRotations = value; }
        }
        /// <summary>
        /// The value is read by every stage. Joints are built from the value it has during
        /// construction, which is 1, so the default topology is used. Changing it later alters
        /// shapes and motion but does not rebuild joints unless PopulateLinksAndJoints runs again.
        /// </summary>
        protected int variantType = 1; //1: unified; 2: trap, 3: TLPC

        public DoubleSliderMechanism()
        {
            name = "Double Slider Mechanism";
            // One input angle drives the whole mechanism.
            dof = 1;

            // Must run before the next line, because joint1 is null until this call creates it.
            PopulateLinksAndJoints();
            //define input joint.
            inputJoint = joint1;
        }

        /// <summary>
        /// Replaces partsList and jointsList with new lists, so calling it again discards earlier
        /// parts, joints and all their stored motion data. Parts go in the order ground, link2,
        /// link3, link4, coupler.
        /// </summary>
        protected void PopulateLinksAndJoints()
        {
            this.partsList = new List<MAPart>();
            this.jointsList = new List<MAJoint>();

            link1 = new MAPart();
            link1.Name = "Ground";

            link2 = new MAPart();
            link2.Name = "Link 2";

            link3 = new MAPart();
            link3.Name = "Link 3";

            link4 = new MAPart();
            link4.Name = "Link 4";

            couplerlink = new MAPart();
            couplerlink.Name = "Coupler";

            partsList.Add(link1);
            partsList.Add(link2);
            partsList.Add(link3);
            partsList.Add(link4);
            partsList.Add(couplerlink);

            // Case 3 links ground–link3–link2–link4–ground with revolute, prismatic, prismatic and
            // revolute joints. Any other value, including 1 and 2, uses the default layout:
            // revolute joints between link4 and links 2 and 3, and prismatic joints that let link3
            // and link2 slide on the ground.
            switch (variantType)
            {
                case 3://TLPC
                    joint1 = new MARevoluteJoint();
                    joint1.ComponentA = link1;
                    joint1.ComponentB = link3;
                    joint1.Name = "Joint 1";

                    joint2 = new MAPrismaticJoint();
                    joint2.ComponentA = link3;
                    joint2.ComponentB = link2;
                    joint2.Name = "Joint 2";

                    joint3 = new MAPrismaticJoint();
                    joint3.ComponentA = link2;
                    joint3.ComponentB = link4;
                    joint3.Name = "Joint 3";

                    joint4 = new MARevoluteJoint();
                    joint4.ComponentA = link4;
                    joint4.ComponentB = link1;
                    joint4.Name = "Joint 4";
                    break;
                default:
                    joint1 = new MARevoluteJoint();
                    joint1.ComponentA = link4;
                    joint1.ComponentB = link2;
                    joint1.Name = "Joint 1";

                    joint2 = new MARevoluteJoint();
                    joint2.ComponentA = link4;
                    joint2.ComponentB = link3;
                    joint2.Name = "Joint 2";

                    joint3 = new MAPrismaticJoint();
                    joint3.ComponentA = link3;
                    joint3.ComponentB = link1;
                    joint3.Name = "Joint 3";

                    joint4 = new MAPrismaticJoint();
                    joint4.ComponentA = link1;
                    joint4.ComponentB = link2;
                    joint4.Name = "Joint 4";
                    break;
            }

            // Joints are listed in numeric order. joint1 comes first and is the one read as input
            // later.
            jointsList.Add(joint1);
            jointsList.Add(joint2);
            jointsList.Add(joint3);
            jointsList.Add(joint4);
        }

        /// <summary>
        /// The order matters. Shapes and the input range must exist before ComputeSimData uses
        /// them.
        /// </summary>
        public override void UpdateMechanism()
        {
            PopulateLinksShape();
            DetermineInputJointRange();
            ComputeSimData();
        }

        /// <summary>
        /// Colours depend on the variant. Each part's shapes are then rebuilt from the lengths, and
        /// Populate3DModel runs last, so it sees the new shape lists.
        /// </summary>
        public override void PopulateLinksShape()
        {
            switch (variantType)
            {
                case 1://unified mechanism
                    link4.Color = System.Drawing.Color.Green;
                    link2.Color = System.Drawing.Color.Blue;
                    link3.Color = System.Drawing.Color.Blue;
                    link1.Color = System.Drawing.Color.DarkOrange;
                    couplerlink.Color = System.Drawing.Color.Green;
                    break;
                case 2://trap mechanism
                    link4.Color = System.Drawing.Color.Red;
                    link2.Color = System.Drawing.Color.Blue;
                    link3.Color = System.Drawing.Color.Green;
                    link1.Color = System.Drawing.Color.DarkOrange;
                    // List.Remove returns false when the item is absent, so calling this again
                    // after the coupler has been removed does nothing. The coupler's shapes are
                    // still built below but it is no longer in partsList.
                    partsList.Remove(couplerlink);
                    break;
                case 3://Teaching Learning Material (Pin in Curved Slider )
                    link4.Color = System.Drawing.Color.Red;
                    link2.Color = System.Drawing.Color.Blue;
                    link3.Color = System.Drawing.Color.Green;
                    link1.Color = System.Drawing.Color.DarkOrange;
                    break;
            }

            // Lengths are scaled by 1000 into drawing units, e.g. length1 = 0.1 gives a 100-unit
            // link4. The coupler gets 0 because its shape reads the three lengths itself.
            PopulateEachLinkShape(link4, length1 * 1000);
            PopulateEachLinkShape(link2, length2 * 1000);
            PopulateEachLinkShape(link3, length3 * 1000);
            PopulateEachLinkShape(link1, length1 * 1000);
            PopulateEachLinkShape(couplerlink,0);

            Populate3DModel();
        }

        /// <summary>
        /// Clears the part's shapes and picks new ones by variantType and by the part's Name. The
        /// names must match those set in PopulateLinksAndJoints exactly. A name with no case, such
        /// as "Coupler" in the trap or TLPC variants, leaves the part with no shapes. Two
        /// coordinate systems are always added at the end.
        /// </summary>
        protected void PopulateEachLinkShape(MAPart _link, double _length)
        {
            _link.ShapesList = new List<ValreNex.MAShape>();

            switch (variantType)
            {
                case 1://unified mechanism
                    switch (_link.Name)
                    {
                        case "Link 4":
                            // The link body starts at the origin, with one pin there and a second
                            // pin at (0, _length, 0). The trap variant moves link2 to this second
                            // pin's rotated position.
                            ValreNex.MALinkShape linkShape1 = new ValreNex.MALinkShape(_length);
                            ValreNex.MAPinShape pinShape1 = new ValreNex.MAPinShape(10.0, 5.0);
                            ValreNex.MAPinShape pinShape2 = new ValreNex.MAPinShape(10.0, 5.0);

                            linkShape1.Transf = OpenTK.Matrix4d.Identity;
                            _link.ShapesList.Add(linkShape1);

                            pinShape1.Transf = OpenTK.Matrix4d.Identity;
                            _link.ShapesList.Add(pinShape1);

                            pinShape2.Transf = OpenTK.Matrix4d.CreateTranslation(0, _length, 0);
                            _link.ShapesList.Add(pinShape2);
                            break;

                        // Both sliders get the same 20 x 20 x 40 block with a pin at their origin.
                        case "Link 2": case "Link 3":
                            ValreNex.MACube cube1 = new ValreNex.MACube(2.0 * 10, 2.0 * 10, 4.0 * 10);
                            ValreNex.MAPinShape pinShape3 = new ValreNex.MAPinShape(10.0, 5.0);

                            cube1.Transf = OpenTK.Matrix4d.Identity;
                            _link.ShapesList.Add(cube1);

                            pinShape3.Transf = OpenTK.Matrix4d.Identity;
                            _link.ShapesList.Add(pinShape3);
                            break;

                        case "Ground":
                            // Both rails are twice the ground length. The first is shifted down by
                            // _length. The second is turned 90 degrees about Z, then moved to x =
                            // _length and z = 50. OpenTK multiplies row vectors, so the left
                            // matrix applies first.
                            ValreNex.MALinkShape linkShape3 = new ValreNex.MALinkShape(_length * 2.0);
                            ValreNex.MALinkShape linkShape4 = new ValreNex.MALinkShape(_length * 2.0);

                            linkShape3.Transf = OpenTK.Matrix4d.CreateTranslation(0, -_length, 0);
                            _link.ShapesList.Add(linkShape3);

                            linkShape4.Transf = OpenTK.Matrix4d.CreateRotationZ(Math.PI / 2) * OpenTK.Matrix4d.CreateTranslation(_length, 0, 50);
                            _link.ShapesList.Add(linkShape4);
                            break;

                        case "Coupler":
                            // Takes length1..length3 scaled by 1000 directly and ignores the
                            // _length argument, which is 0 for this part.
                            ValreNex.MACouplerShape couplerLinkShape = new ValreNex.MACouplerShape(length1 * 1000, length2 * 1000, length3 * 1000, 10);
                            couplerLinkShape.Transf = OpenTK.Matrix4d.Identity;
                            _link.ShapesList.Add(couplerLinkShape);
                            break;
                        default:
                            break;
                    }
                    break;
                case 2://trap mechanism
                    switch (_link.Name)
                    {
                        case "Link 4":
                            ValreNex.MALinkShape linkShape1 = new ValreNex.MALinkShape(_length);
                            ValreNex.MAPinShape pinShape1 = new ValreNex.MAPinShape(10.0, 5.0);
                            ValreNex.MAPinShape pinShape2 = new ValreNex.MAPinShape(10.0, 5.0);

                            linkShape1.Transf = OpenTK.Matrix4d.Identity;
                            _link.ShapesList.Add(linkShape1);

                            pinShape1.Transf = OpenTK.Matrix4d.Identity;
                            _link.ShapesList.Add(pinShape1);
                            
                            pinShape2.Transf = OpenTK.Matrix4d.CreateTranslation(0, _length, 0);
                            _link.ShapesList.Add(pinShape2);
                            break;
                        case "Link 2":
                            ValreNex.MACube cube1 = new ValreNex.MACube(2.0 * 10, 2.0 * 10, 4.0 * 10);
                            ValreNex.MAPinShape pinShape3 = new ValreNex.MAPinShape(10.0, 5.0);

                            cube1.Transf = OpenTK.Matrix4d.Identity;
                            _link.ShapesList.Add(cube1);

                            pinShape3.Transf = OpenTK.Matrix4d.Identity;
                            _link.ShapesList.Add(pinShape3);

                            break;

                        case "Link 3":
                            // Two link bodies: one of _length + 100, turned upright and centred
                            // near x = _length / 2 + 25, and one of 1.5 * _length + 50 left in
                            // place. For _length = 100 these are 200 long at x = 75, and 200 long
                            // at the origin.
                            ValreNex.MALinkShape linkShape2 = new ValreNex.MALinkShape(_length + 100);
                            ValreNex.MALinkShape linkShape5 = new ValreNex.MALinkShape(1.5 * _length + 50);
                                
                            linkShape2.Transf = OpenTK.Matrix4d.CreateRotationZ(Math.PI / 2) * OpenTK.Matrix4d.CreateTranslation(_length / 2 + 25, 0, 0);
                            _link.ShapesList.Add(linkShape2);

                            linkShape5.Transf = OpenTK.Matrix4d.Identity;
                            _link.ShapesList.Add(linkShape5);

                            break;

                        case "Ground":
                            ValreNex.MALinkShape linkShape3 = new ValreNex.MALinkShape(_length * 2.0);
                            ValreNex.MACube cube2 = new ValreNex.MACube(2.0 * 10, 2.0 * 10, 4.0 * 10);

                            linkShape3.Transf = OpenTK.Matrix4d.Identity;
                            _link.ShapesList.Add(linkShape3);

                            // The ground's block sits at y = 2 * _length, which is the end of the
                            // 2 * _length rail at z = 5.
                            cube2.Transf = OpenTK.Matrix4d.CreateTranslation(0, 2 * _length, 5);
                            _link.ShapesList.Add(cube2);
                            break;
                        default:
                            break;
                    }
                    break;


                case 3://TLPC
                    switch (_link.Name)
                    {
                        case "Link 4": case "Link 3":
                            // These sizes scale as length1 / 0.01, that is length1 * 100. For
                            // length1 = 0.1 the cylinder's first argument is 400, each guide is 70
                            // by 300, and the guides sit at x = ±150 and z = 40.
                            ValreNex.MACylinder primitiveLink = new ValreNex.MACylinder(40 * length1 / 0.01, 40);
                            ValreNex.MACube guide1 = new ValreNex.MACube(7 * length1 / 0.01, 30 * length1 / 0.01, 10);
                            ValreNex.MACube guide2 = new ValreNex.MACube(7 * length1 / 0.01, 30 * length1 / 0.01, 10);
                            ValreNex.MACylinder coupler = new ValreNex.MACylinder(10, 50);
                            ValreNex.MADottedLine dottedLine = new ValreNex.MADottedLine(500);

                            primitiveLink.Transf = OpenTK.Matrix4d.Identity;
                            _link.ShapesList.Add(primitiveLink);

                            guide1.Transf = OpenTK.Matrix4d.CreateTranslation(15 * length1 / 0.01, 0, 40);
                            _link.ShapesList.Add(guide1);

                            guide2.Transf = OpenTK.Matrix4d.CreateTranslation(-15 * length1 / 0.01, 0, 40);
                            _link.ShapesList.Add(guide2);

                            coupler.Transf = OpenTK.Matrix4d.CreateTranslation(0, 0, -50);
                            _link.ShapesList.Add(coupler);

                            dottedLine.Transf = OpenTK.Matrix4d.CreateRotationX(Math.PI / 2) * OpenTK.Matrix4d.CreateTranslation(0, 0, -250);
                            _link.ShapesList.Add(dottedLine);
                            break;
                        case "Link 2":
                            // Uses the same length1 * 100 scaling as links 3 and 4. The slider
                            // blocks are slightly wider (8 instead of 7), and one is turned 90
                            // degrees about Z and raised to z = 40.
                            ValreNex.MACylinder curvedSlider = new ValreNex.MACylinder(40 * length1 / 0.01, 40);
                            ValreNex.MACube slider1 = new ValreNex.MACube(8 * length1 / 0.01, 30 * length1 / 0.01, 10);
                            ValreNex.MACube slider2 = new ValreNex.MACube(8 * length1 / 0.01, 30 * length1 / 0.01, 10);

                            curvedSlider.Transf = OpenTK.Matrix4d.Identity;
                            _link.ShapesList.Add(curvedSlider);

                            slider1.Transf = OpenTK.Matrix4d.CreateRotationZ(Math.PI / 2) * OpenTK.Matrix4d.CreateTranslation(0, 0, 40);
                            _link.ShapesList.Add(slider1);

                            slider2.Transf = OpenTK.Matrix4d.CreateTranslation(0, 0, -10);
                            _link.ShapesList.Add(slider2);
                            
                            break;

                        case "Ground":
                            ValreNex.MACube base1 = new ValreNex.MACube(15, 15, 30);
                            ValreNex.MACube base2 = new ValreNex.MACube(15, 15, 30);

                            base1.Transf = OpenTK.Matrix4d.CreateTranslation(0, 0, -40);
                            _link.ShapesList.Add(base1);

                            // The second base is placed at y = length1 * 1000, the same point
                            // PopulatePartsSimData uses to position link3 in this variant.
                            base2.Transf = OpenTK.Matrix4d.CreateTranslation(0, length1 * 1000, 150);
                            _link.ShapesList.Add(base2);

                            break;
                        default:
                            break;
                    }
                    break;
            }

            // Every part gets a frame at its origin and a second frame at (_length, 0, 0) along X.
            // For the coupler, _length is 0, so both frames coincide.
            _link.CoordSysList = new List<MACoordSys>();

            MACoordSys localCoordSys0 = new MACoordSys();
            localCoordSys0.Transf = OpenTK.Matrix4d.Identity;
            _link.CoordSysList.Add(localCoordSys0);

            MACoordSys localCoordSys1 = new MACoordSys();
            OpenTK.Matrix4d localCS1Transf = OpenTK.Matrix4d.CreateTranslation(_length, 0, 0);
            localCoordSys1.Transf = localCS1Transf;
            _link.CoordSysList.Add(localCoordSys1);
        }

        /// <summary>
        /// Resets the input joint to joint1 and gives it a range in degrees. The trajectory code
        /// converts these values with pi / 180.
        /// </summary>
        public override void DetermineInputJointRange()
        {
            this.inputJoint = joint1;
            this.inputJoint.JointValueMin = 0.0;
            this.inputJoint.JointValueMax = 360;
        }

        /// <summary>
        /// Each variant loops over joint1's value list and reads the same index from joint1's
        /// velocity and acceleration lists, so all three must be at least that long. Results are
        /// appended with Add and nothing here clears the lists, so the other joints' and links'
        /// lists must start empty for their indices to match joint1's.
        /// </summary>
        protected override void PopulateOtherJointsTrajectory()
        {
            switch (variantType)
            {
                case 1://unified
                    for (int iJoint = 0; iJoint < inputJoint.JointValueList.Count; iJoint++)
                    {
                        // Converts the input angle from degrees to radians. For example, 90
                        // becomes pi/2.
                        double theta = joint1.JointValueList[iJoint] * pi / 180;//input joint
                        // phi is the complement of the input angle. For theta = 30 degrees, phi =
                        // 60 degrees expressed in radians.
                        double phi = Math.PI / 2 - theta;

                        joint2.JointValueList.Add(phi);
                        // joint3 stores -length1*sin(theta) and joint4 stores length1*cos(theta).
                        // For length1 = 0.1 and theta = 90 degrees these are -0.1 and about 0.
                        joint3.JointValueList.Add(-length1 * Math.Sin(theta));//xB
                        joint4.JointValueList.Add(length1 * Math.Cos(theta));//yB
                        
                        // Only link4 rotates in this variant. The sliders and ground keep zero
                        // angle, velocity and acceleration.
                        link4.LinkAngPositonList.Add(theta);
                        link2.LinkAngPositonList.Add(0);
                        link3.LinkAngPositonList.Add(0);
                        link1.LinkAngPositonList.Add(0);

                        // Despite its name, this holds joint1's velocity converted from degrees to
                        // radians. thetaDashDashDash below holds the converted acceleration.
                        double thetaDashDash = joint1.JointVelocityList[iJoint] * pi / 180;
                        link4.LinkAngVelocityList.Add(thetaDashDash);
                        link2.LinkAngVelocityList.Add(0);
                        link1.LinkAngVelocityList.Add(0);
                        link3.LinkAngVelocityList.Add(0);

                        // Time derivatives of the values above. joint4's velocity
                        // -length1*w*sin(theta) differentiates joint4's value length1*cos(theta),
                        // and joint3's velocity -length1*w*cos(theta) differentiates joint3's
                        // value -length1*sin(theta).
                        joint2.JointVelocityList.Add(-thetaDashDash);//phi
                        joint4.JointVelocityList.Add(-length1 * thetaDashDash * Math.Sin(theta));//xB
                        joint3.JointVelocityList.Add(-length1 * thetaDashDash * Math.Cos(theta));//yB

                        double thetaDashDashDash = joint1.JointAccelerationList[iJoint] * pi / 180;
                        link4.LinkAngAccelerationList.Add(thetaDashDashDash);
                        link2.LinkAngAccelerationList.Add(0);
                        link3.LinkAngAccelerationList.Add(0);
                        link1.LinkAngAccelerationList.Add(0);

                        // Acceleration adds a centripetal term to the tangential one. For joint4
                        // this gives -length1*(a*sin(theta) + w^2*cos(theta)), where w is the
                        // angular velocity and a the angular acceleration.
                        joint2.JointAccelerationList.Add(-thetaDashDashDash);
                        joint4.JointAccelerationList.Add((-length1 * thetaDashDashDash * Math.Sin(theta) - length1 * thetaDashDash * thetaDashDash * Math.Cos(theta)));//xB
                        joint3.JointAccelerationList.Add((-length1 * thetaDashDashDash * Math.Cos(theta) + length1 * thetaDashDash * thetaDashDash * Math.Sin(theta)));//yB

                        // link4's point is at (-length1*cos(theta), length1*sin(theta)). link2
                        // takes its x part and link3 its y part, so each slider moves along one
                        // axis. For theta = 0 and length1 = 0.1: link4 (-0.1, 0), link2 (-0.1, 0),
                        // link3 (0, 0).
                        MAVector linearPosition4 = new MAVector(-length1 * Math.Cos(theta), length1 * Math.Sin(theta) );

                        MAVector linearPosition2 = new MAVector(-length1 * Math.Cos(theta), 0);
                        MAVector linearPosition3 = new MAVector(0, length1 * Math.Sin(theta));
                        MAVector linearPosition1 = new MAVector(0, 0);

                        link4.LinkLinearPosList.Add(linearPosition4);
                        link2.LinkLinearPosList.Add(linearPosition2);
                        link3.LinkLinearPosList.Add(linearPosition3);
                        link1.LinkLinearPosList.Add(linearPosition1);

                        // Each vector is the time derivative of the matching position above. link2
                        // and link3 again keep only their own axis.
                        MAVector linearVelocity4 = new MAVector(length1 * thetaDashDash * Math.Sin(theta), length1 * thetaDashDash * Math.Cos(theta));//xB

                        MAVector linearVelocity2 = new MAVector(length1 * thetaDashDash * Math.Sin(theta), 0);//xB
                        MAVector linearVelocity3 = new MAVector(0, length1 * thetaDashDash * Math.Cos(theta));//yB
                        MAVector linearVelocity1 = new MAVector(0, 0);

                        link4.LinkLinearVelocityList.Add(linearVelocity4);
                        link2.LinkLinearVelocityList.Add(linearVelocity2);
                        link3.LinkLinearVelocityList.Add(linearVelocity3);
                        link1.LinkLinearVelocityList.Add(linearVelocity1);

                        // Second derivatives of the positions, combining the angular acceleration
                        // term with the squared-velocity term.
                        MAVector linearAccel4 = new MAVector(length1 * thetaDashDashDash * Math.Sin(theta) + length1 * thetaDashDash * thetaDashDash * Math.Cos(theta), length1 * thetaDashDashDash * Math.Cos(theta) - length1 * thetaDashDash * thetaDashDash * Math.Sin(theta));//xB

                        MAVector linearAccel2 = new MAVector(length1 * thetaDashDashDash * Math.Sin(theta) + length1 * thetaDashDash * thetaDashDash * Math.Cos(theta), 0);
                        MAVector linearAccel3 = new MAVector(0, length1 * thetaDashDashDash * Math.Cos(theta) - length1 * thetaDashDash * thetaDashDash * Math.Sin(theta));//yB
                        MAVector linearAccel1 = new MAVector(0, 0);

                        link4.LinkLinearAcclList.Add(linearAccel4);
                        link2.LinkLinearAcclList.Add(linearAccel2);
                        link3.LinkLinearAcclList.Add(linearAccel3);
                        link1.LinkLinearAcclList.Add(linearAccel1);

                        // Law of cosines for the angle between sides length1 and length2 opposite
                        // length3. For lengths 3, 4, 5 the argument is (16 + 9 - 25) / 24 = 0, so
                        // gamma = pi/2. If the argument is outside -1..1, Math.Acos returns NaN.
                        // If length1 or length2 is zero, the division yields infinity or NaN.
                        double gamma = Math.Acos((-length3 * length3 + length2 * length2 + length1 * length1) / (2 * length1 * length2));

                        // gamma does not depend on time, so the coupler turns with link4 and
                        // shares its angular velocity and acceleration.
                        couplerlink.LinkAngPositonList.Add(gamma + theta);
                        couplerlink.LinkAngVelocityList.Add(thetaDashDash);
                        couplerlink.LinkAngAccelerationList.Add(thetaDashDashDash);

                        // Coupler point = link4's point plus length2 along angle theta + gamma,
                        // using the same sign pattern as link4. Velocity and acceleration follow
                        // by differentiating with the input's rates.
                        MAVector c_linearPosition = new MAVector(-length1 * Math.Cos(theta) - length2 * Math.Cos(theta + gamma), length1 * Math.Sin(theta) + length2 * Math.Sin(theta + gamma));
                        MAVector c_linearVelocity = new MAVector(length1 * thetaDashDash * Math.Sin(theta) + length2 * thetaDashDash * Math.Sin(theta + gamma), length1 * thetaDashDash * Math.Cos(theta) + length2 * thetaDashDash * Math.Cos(theta + gamma));
                        MAVector c_linearAccel = new MAVector(length1 * thetaDashDashDash * Math.Sin(theta) + length1 * thetaDashDash * thetaDashDash * Math.Cos(theta) + length2 * thetaDashDashDash * Math.Sin(theta + gamma) + length2 * thetaDashDash * thetaDashDash * Math.Cos(theta + gamma), length1 * thetaDashDashDash * Math.Cos(theta) - length1 * thetaDashDash * thetaDashDash * Math.Sin(theta) + length2 * thetaDashDashDash * Math.Cos(theta + gamma) - length2 * thetaDashDash * thetaDashDash * Math.Sin(theta + gamma));

                        couplerlink.LinkLinearPosList.Add(c_linearPosition);
                        couplerlink.LinkLinearVelocityList.Add(c_linearVelocity);
                        couplerlink.LinkLinearAcclList.Add(c_linearAccel);
                    }
                    break;
                case 2://trap
                    for (int iJoint = 0; iJoint < inputJoint.JointValueList.Count; iJoint++)
                    {
                        // Degree-to-radian conversion, as in the unified case.
                        double theta = joint1.JointValueList[iJoint] * pi / 180;//input joint

                        // Unlike the unified variant, joint2 stores -theta rather than pi/2 -
                        // theta. joint3 and joint4 use the same formulas as the unified case.
                        joint2.JointValueList.Add(-theta);
                        joint3.JointValueList.Add(-length1 * Math.Sin(theta));//xB
                        joint4.JointValueList.Add(length1 * Math.Cos(theta));//yB
                        
                        // Again only link4 has angular motion. Its angle, velocity and
                        // acceleration come straight from the converted input.
                        link4.LinkAngPositonList.Add(theta);
                        link2.LinkAngPositonList.Add(0);
                        link3.LinkAngPositonList.Add(0);
                        link1.LinkAngPositonList.Add(0);

                        // Holds the converted input velocity, and thetaDashDashDash below the
                        // converted acceleration, as in the unified case.
                        double thetaDashDash = joint1.JointVelocityList[iJoint] * pi / 180;
                        link4.LinkAngVelocityList.Add(thetaDashDash);
                        link2.LinkAngVelocityList.Add(0);
                        link1.LinkAngVelocityList.Add(0);
                        link3.LinkAngVelocityList.Add(0);

                        joint2.JointVelocityList.Add(-thetaDashDash);//phi
                        joint4.JointVelocityList.Add(-length1 * thetaDashDash * Math.Sin(theta));//xB
                        joint3.JointVelocityList.Add(-length1 * thetaDashDash * Math.Cos(theta));//yB

                        double thetaDashDashDash = joint1.JointAccelerationList[iJoint] * pi / 180;
                        link4.LinkAngAccelerationList.Add(thetaDashDashDash);
                        link2.LinkAngAccelerationList.Add(0);
                        link3.LinkAngAccelerationList.Add(0);
                        link1.LinkAngAccelerationList.Add(0);

                        joint2.JointAccelerationList.Add(-thetaDashDashDash);
                        joint4.JointAccelerationList.Add((-length1 * thetaDashDashDash * Math.Sin(theta) - length1 * thetaDashDash * thetaDashDash * Math.Cos(theta)));//xB
                        joint3.JointAccelerationList.Add((-length1 * thetaDashDashDash * Math.Cos(theta) + length1 * thetaDashDash * thetaDashDash * Math.Sin(theta)));//yB

                        // link4's point is at (length1*cos(theta), length1*sin(theta)), and link3
                        // keeps only the x part. For theta = 60 degrees and length1 = 0.1: (0.05,
                        // 0.0866) and (0.05, 0).
                        MAVector linearPosition4 = new MAVector(length1 * Math.Cos(theta), length1 * Math.Sin(theta));
                        MAVector linearPosition3 = new MAVector(length1 * Math.Cos(theta), 0);
                        MAVector linearPosition1 = new MAVector(0, 0);

                        link4.LinkLinearPosList.Add(linearPosition4);

                        // link2 is given link4's position here, and its velocity and acceleration
                        // below, so it follows the end of link4.
                        link2.LinkLinearPosList.Add(linearPosition4);
                        link3.LinkLinearPosList.Add(linearPosition3);
                        link1.LinkLinearPosList.Add(linearPosition1);

                        // Derivatives of the positions above. link3's velocity and acceleration
                        // are the x parts of link4's.
                        MAVector linearVelocity4 = new MAVector(-length1 * thetaDashDash * Math.Sin(theta), length1 * thetaDashDash * Math.Cos(theta));//xB
                        MAVector linearVelocity3 = new MAVector(-length1 * thetaDashDash * Math.Sin(theta), 0);//xB
                        MAVector linearVelocity1 = new MAVector(0, 0);

                        link4.LinkLinearVelocityList.Add(linearVelocity4);

                        link2.LinkLinearVelocityList.Add(linearVelocity4);
                        link3.LinkLinearVelocityList.Add(linearVelocity3);
                        link1.LinkLinearVelocityList.Add(linearVelocity1);

                        MAVector linearAccel4 = new MAVector(-length1 * thetaDashDashDash * Math.Sin(theta) - length1 * thetaDashDash * thetaDashDash * Math.Cos(theta), length1 * thetaDashDashDash * Math.Cos(theta) - length1 * thetaDashDash * thetaDashDash * Math.Sin(theta));//xB
                        MAVector linearAccel3 = new MAVector(-length1 * thetaDashDashDash * Math.Sin(theta) - length1 * thetaDashDash * thetaDashDash * Math.Cos(theta), 0);//yB
                        MAVector linearAccel1 = new MAVector(0, 0);

                        link4.LinkLinearAcclList.Add(linearAccel4);

                        link2.LinkLinearAcclList.Add(linearAccel4);
                        link3.LinkLinearAcclList.Add(linearAccel3);
                        link1.LinkLinearAcclList.Add(linearAccel1);

                    }
                    break;
                case 3://TLPC
                    for (int iJoint = 0; iJoint < inputJoint.JointValueList.Count; iJoint++)
                    {
                        // In this branch thetaDash is the converted velocity and thetaDashDash the
                        // converted acceleration, one name step lower than in the other two
                        // branches.
                        double theta = joint1.JointValueList[iJoint] * pi / 180;//input joint
                        double thetaDash = joint1.JointVelocityList[iJoint] * pi / 180;//input joint
                        double thetaDashDash = joint1.JointAccelerationList[iJoint] * pi / 180;//input joint

                        // The slider coordinates move at twice the input angle. joint2 =
                        // (length1/2)*sin(2*theta) and joint3 = (length1/2)*cos(2*theta). For
                        // theta = 45 degrees and length1 = 0.1 these are 0.05 and 0. joint4 is the
                        // input angle plus 90 degrees.
                        joint2.JointValueList.Add(length1/2*Math.Sin(theta*2));
                        joint3.JointValueList.Add(length1 / 2 * Math.Cos(2*theta));//xB
                        joint4.JointValueList.Add(theta + Math.PI / 2);//yB
                        
                        // Differentiating (length1/2)*sin(2*theta) brings out a factor of 2, which
                        // cancels the 1/2 and gives length1*w*cos(2*theta).
                        joint2.JointVelocityList.Add(length1 * thetaDash *Math.Cos(2*theta));
                        joint3.JointVelocityList.Add(-length1 * thetaDash * Math.Sin(2 * theta));//xB
                        joint4.JointVelocityList.Add(thetaDash);//yB

                        // The chain rule on the 2*theta terms gives the factor 2 on each
                        // squared-velocity term.
                        joint2.JointAccelerationList.Add(length1 * thetaDashDash * Math.Cos(2 * theta) - length1 * thetaDash * thetaDash * 2*Math.Sin(2 * theta));
                        joint3.JointAccelerationList.Add(-length1 * thetaDashDash * Math.Sin(2 * theta) - length1 * thetaDash * thetaDash * 2 * Math.Cos(2 * theta));//xB
                        joint4.JointAccelerationList.Add(thetaDashDash);//yB


                        // link4 and link2 rotate at the input angle plus 90 degrees and link3 at
                        // the input angle itself. All three share the input's angular velocity and
                        // acceleration, and the ground stays at zero.
                        link4.LinkAngPositonList.Add(theta + Math.PI / 2);
                        link2.LinkAngPositonList.Add(theta + Math.PI / 2);
                        link3.LinkAngPositonList.Add(theta);
                        link1.LinkAngPositonList.Add(0);

                        
                        link4.LinkAngVelocityList.Add(thetaDash);
                        link2.LinkAngVelocityList.Add(thetaDash);
                        link1.LinkAngVelocityList.Add(0);
                        link3.LinkAngVelocityList.Add(thetaDash);

                        link4.LinkAngAccelerationList.Add(thetaDashDash);
                        link2.LinkAngAccelerationList.Add(thetaDashDash);
                        link3.LinkAngAccelerationList.Add(thetaDashDash);
                        link1.LinkAngAccelerationList.Add(0);

                        // linearPosition4 is the origin and linearPosition1 is (length1, 0). The
                        // lines that follow give link4 the (length1, 0) point and give the ground
                        // the origin.
                        MAVector linearPosition4 = new MAVector(0,0);

                        // Traces a circle of radius length1/2 centred at (length1/2, 0), going
                        // round twice per input turn. For length1 = 0.1: theta = 0 gives (0.1, 0),
                        // and theta = 90 degrees gives (0, 0).
                        MAVector linearPosition2 = new MAVector(length1/2 + (length1 / 2) * Math.Cos(theta * 2), length1 / 2 * Math.Sin(theta * 2));
                        MAVector linearPosition3 = new MAVector(0, 0);
                        MAVector linearPosition1 = new MAVector(length1, 0);

                        link4.LinkLinearPosList.Add(linearPosition1);
                        link2.LinkLinearPosList.Add(linearPosition2);
                        link3.LinkLinearPosList.Add(linearPosition3);
                        link1.LinkLinearPosList.Add(linearPosition4);

                        MAVector linearVelocity4 = new MAVector(0, 0);//xB

                        // Derivative of link2's circular position. Each component picks up the
                        // factor 2 from 2*theta, which cancels the 1/2.
                        MAVector linearVelocity2 = new MAVector(-length1 * thetaDash*Math.Sin(theta*2), length1 * thetaDash * Math.Cos(2*theta));//xB

                        link4.LinkLinearVelocityList.Add(linearVelocity4);
                        link2.LinkLinearVelocityList.Add(linearVelocity2);
                        link3.LinkLinearVelocityList.Add(linearVelocity4);
                        link1.LinkLinearVelocityList.Add(linearVelocity4);

                        MAVector linearAccel4 = new MAVector(0,0);//xB

                        // Second derivative of link2's position. Only link2 has linear
                        // acceleration in this variant, and the other parts get the zero vector.
                        MAVector linearAccel2 = new MAVector(-length1 * thetaDashDash * Math.Sin(theta * 2) - length1 * thetaDash * thetaDash * 2*Math.Cos(2 * theta), length1 * thetaDashDash * Math.Cos(theta*2) - length1 * thetaDash * thetaDash * 2*Math.Sin(2 * theta));

                        link4.LinkLinearAcclList.Add(linearAccel4);
                        link2.LinkLinearAcclList.Add(linearAccel2);
                        link3.LinkLinearAcclList.Add(linearAccel4);
                        link1.LinkLinearAcclList.Add(linearAccel4);

                    }
                    break;
            }
        }

        /// <summary>
        /// Starts fresh trace lists on the shared MAGlobalClass each call, then appends one
        /// transform per input step to each part's SimDataTransF. Only the unified variant adds
        /// trace points, and nothing adds to TracePointList1. It also reads joint2's values, so
        /// joint2's value list must already be filled for every index of joint1's.
        /// </summary>
        protected override void PopulatePartsSimData()
        {
            MAGlobalClass.TracePointList = new List<MAPoints>();
            MAGlobalClass.TracePointList1 = new List<MAPoints>();
            // Starting values only. Each loop overwrites the matrices before adding them.
            OpenTK.Matrix4d element1 = OpenTK.Matrix4d.Identity, element2 = OpenTK.Matrix4d.Identity, element3 = OpenTK.Matrix4d.Identity, element4 = OpenTK.Matrix4d.Identity, element5 = OpenTK.Matrix4d.CreateTranslation(0, 0, 0);

            switch (variantType)
            {
                case 1://unified
                    for (int iJoint = 0; iJoint < inputJoint.JointValueList.Count; iJoint++)
                    {
                        
                        // Same degree-to-radian conversion as the trajectory code.
                        double theta = joint1.JointValueList[iJoint] * pi / 180;
                        // joint2's stored value is pi/2 - theta in this variant, so alpha works
                        // out to pi/2 at every step.
                        double alpha = joint2.JointValueList[iJoint] + theta;
                        double beta = 0;
                        // Same constant coupler angle as in the trajectory code, with the same NaN
                        // outcome when the lengths cannot form a triangle.
                        double gamma = Math.Acos((-length3 * length3 + length2 * length2 + length1 * length1) / (2 * length1 * length2));

                        // Positions are scaled by 1000 to drawing units, and each part is given
                        // its own Z depth: 25, 20, 30 and 0. link4 and link2 move only along Y,
                        // while link3 moves only along X.
                        OpenTK.Vector3d S4 = new OpenTK.Vector3d(0, (-length1 * 1000) * Math.Cos(theta), 25);
                        OpenTK.Vector3d S2 = new OpenTK.Vector3d(0, (-length1 * 1000) * Math.Cos(theta), 20);
                        OpenTK.Vector3d S3 = new OpenTK.Vector3d(-length1 * 1000 * Math.Sin(theta), 0, 30);
                        OpenTK.Vector3d S1 = new OpenTK.Vector3d(0, 0, 0);
              
                        // In OpenTK's row-vector convention the left matrix applies first, so each
                        // part is rotated about its own origin and then moved to S.
                        element1 = OpenTK.Matrix4d.CreateRotationZ(theta) * OpenTK.Matrix4d.CreateTranslation(S4);
                        // link2 is turned by alpha, flipped by a half turn about Y, and then
                        // placed at S2.
                        element2 = OpenTK.Matrix4d.CreateRotationZ(alpha)*OpenTK.Matrix4d.CreateRotationY(Math.PI)* OpenTK.Matrix4d.CreateTranslation(S2);
                        element3 = OpenTK.Matrix4d.CreateRotationZ(beta)* OpenTK.Matrix4d.CreateTranslation(S3);
                        element4 = OpenTK.Matrix4d.Identity;

                        // The coupler reuses link4's transform, so its shape moves rigidly with
                        // link4.
                        element5 = OpenTK.Matrix4d.CreateRotationZ(theta) * OpenTK.Matrix4d.CreateTranslation(S4);

                        link4.SimDataTransF.Add(element1);
                        link2.SimDataTransF.Add(element2);
                        link3.SimDataTransF.Add(element3);
                        link1.SimDataTransF.Add(element4);

                        couplerlink.SimDataTransF.Add(element5);

                        /************** free center point trace *******************/
                        double b_x = length2 * 1000 * Math.Cos(gamma + theta) - length1 * 1000 * Math.Cos(theta);
                        // Coupler point in drawing units. The trajectory formulas use
                        // -length1*cos(theta) with +length2 terms, while here the length2 terms
                        // have different signs.
                        double b_y = -length2 * 1000 * Math.Sin(gamma + theta);
                        double b_z = 30;

                        // b_y is passed first and b_x second, so the two values trade places in
                        // the stored trace point.
                        MAPoints point = new MAPoints(b_y, b_x, b_z);
                        MAGlobalClass.TracePointList.Add(point);
                        

                    }
                    break;
                case 2://trap
                    for (int iJoint = 0; iJoint < inputJoint.JointValueList.Count; iJoint++)
                    {
                        double theta = joint1.JointValueList[iJoint] * pi / 180;

                        // link4 only rotates about Z at depth 10.
                        OpenTK.Vector3d S4 = new OpenTK.Vector3d(0, 0, 10);
                        OpenTK.Vector3d S2 = new OpenTK.Vector3d(-length1 * 1000 * Math.Sin(theta), length1 * 1000 * Math.Cos(theta), 15);
                        OpenTK.Vector3d S3 = new OpenTK.Vector3d(0, length1 * 1000 * Math.Cos(theta), 30);
                        OpenTK.Vector3d S1 = new OpenTK.Vector3d(0, 0, 0);

                        element1 = OpenTK.Matrix4d.CreateRotationZ(theta) * OpenTK.Matrix4d.CreateTranslation(S4);
                        // link2 sits where link4's far pin, at (0, length1*1000) before rotation,
                        // lands after rotating by theta. For length1 = 0.1 and theta = 90 degrees
                        // this is (-100, about 0).
                        element2 = OpenTK.Matrix4d.CreateTranslation(S2);
                        // link3 moves only along Y, following the Y of link4's far end at depth
                        // 30.
                        element3 = OpenTK.Matrix4d.CreateTranslation(S3);
                        element4 = OpenTK.Matrix4d.Identity;

                        link4.SimDataTransF.Add(element1);
                        link2.SimDataTransF.Add(element2);
                        link3.SimDataTransF.Add(element3);
                        link1.SimDataTransF.Add(element4);

                    }
                    break;
                case 3://TLPC
                    for (int iJoint = 0; iJoint < inputJoint.JointValueList.Count; iJoint++)
                    {
                        // Same degree-to-radian conversion as the other branches.
                        double theta = joint1.JointValueList[iJoint] * pi / 180;

                        OpenTK.Vector3d S4 = new OpenTK.Vector3d(0, 0, 0);
                        // This uses -sin(2*theta) for X and 1 + cos(2*theta) for Y, scaled by
                        // (length1*1000)/2. The trajectory branch uses cos for X and sin for Y, so
                        // its axes differ from this one.
                        OpenTK.Vector3d S2 = new OpenTK.Vector3d(-length1 / 2 * 1000 * Math.Sin(theta*2), length1 * 1000 / 2 +  length1 * 1000 / 2*Math.Cos(theta * 2), 50);
                        OpenTK.Vector3d S3 = new OpenTK.Vector3d(0, length1 * 1000, 140);
                        OpenTK.Vector3d S1 = new OpenTK.Vector3d(0, 0, 0);

                        // element4 here is a pure rotation and goes to link4. element1 is the
                        // identity and goes to the ground.
                        element4 = OpenTK.Matrix4d.CreateRotationZ(theta);
                        // link2 first turns with the input and is then moved along its 2*theta
                        // path at depth 50.
                        element2 = OpenTK.Matrix4d.CreateRotationZ(theta) * OpenTK.Matrix4d.CreateTranslation(S2);
                        // link3 is flipped about X, turned 90 degrees plus theta about Z, then
                        // placed at the fixed point (0, length1*1000, 140), where the second
                        // ground base is drawn.
                        element3 = OpenTK.Matrix4d.CreateRotationX(Math.PI) * OpenTK.Matrix4d.CreateRotationZ(Math.PI / 2) * OpenTK.Matrix4d.CreateRotationZ(theta) * OpenTK.Matrix4d.CreateTranslation(S3);
                        element1 = OpenTK.Matrix4d.Identity;

                        link4.SimDataTransF.Add(element4);
                        link2.SimDataTransF.Add(element2);
                        link3.SimDataTransF.Add(element3);
                        link1.SimDataTransF.Add(element1);

                    }
                    break;
            }
        }

       
        protected override void PopulateIDynData()
        {
        }
    }
}
