/*
 * Models a steering linkage with one input. It has six parts and seven joints: one prismatic input
 * joint between Link 1 and Link 6, and six revolute joints that close the two loops Link 1–2–3–6
 * and Link 1–4–5–6. The layout is one of two, chosen by variantType. For that layout it first
 * builds drawing shapes for each link from the length and angle settings, scaled by 1000. Then,
 * for every sample already in the input joint's value, velocity and acceleration lists, it solves
 * the position, velocity and acceleration of the other joints and links in closed form and appends
 * the results. A last pass turns the stored joint values into one OpenTK transform per link per
 * sample. The distance and dist fields are written while shapes are built and read by the variant
 * 1 kinematics, so shape building must come first. The later passes append rather than replace, so
 * their lists line up with the input samples only when they start empty.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using OpenTK;

namespace MAModel
{
    /// <summary>
    /// Concrete MAAssembly that overrides its base's steps for shapes, input range, trajectory,
    /// transforms and dynamics.
    /// </summary>
    public class SteeringMechanism:MAAssembly
    {
        /// <summary>
        /// Short alias for Math.PI, used in the many degree-to-radian conversions written as angle
        /// * pi / 180.
        /// </summary>
        protected const double pi = Math.PI;

        /// <summary>
        /// The kinematics use the lengths as given, and the drawing code multiplies them by 1000.
        /// Which length belongs to which link depends on variantType: variant 1 draws Link 1 with
        /// length5, while variant 2 draws it with length1.
        /// </summary>
        protected double length1;
        protected double length2;
        protected double length3;
        protected double length4;
        protected double length5;
        protected double length6;
        /// <summary>
        /// Angle is in degrees; each use converts it with pi / 180 before Math.Sin, Math.Cos or a
        /// rotation.
        /// </summary>
        protected double angle;
        /// <summary>
        /// distance is length1 * cos(angle). In variant 1 it is written only in
        /// PopulateEachLinkShape and read later by the kinematics and transforms, so it stays at
        /// its default of zero until shapes have been built.
        /// </summary>
        protected double distance;
        /// <summary>
        /// dist is length2 - length1 * sin(angle) - length4, written only by the variant 1 shape
        /// pass. The kinematics subtract length5 and the stroke from it to get the horizontal gap
        /// each side must span.
        /// </summary>
        protected double dist;

        /// <summary>
        /// Values 1 and 2 have a case in each switch; any other value matches no case, so colours,
        /// shapes, trajectories and transforms are all left unset. No property exposes it.
        /// </summary>
        protected int variantType = 1;
 
        /// <summary>
        /// Named fields give the kinematics direct access to each link and joint;
        /// PopulateLinksAndJoints also places these same objects in partsList and jointsList.
        /// </summary>
        protected MAPart link1, link2, link3, link4, link5, link6;

        protected MAJoint joint1, joint2, joint3, joint4, joint5, joint6, joint7;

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

        public double Angle
        {
            get { return angle; }
            set { angle = value; }
        }

        /// <summary>
        /// Links and joints must be built first, because inputJoint is taken from joint1, which is
        /// null until PopulateLinksAndJoints has run. A dof of 1 matches the single prismatic
        /// input.
        /// </summary>
        public SteeringMechanism()
        {
            name = "Steering Mechanism";
            dof = 1;
            PopulateLinksAndJoints();
            inputJoint = joint1;
        }

        /// <summary>
        /// Creates fresh part and joint lists, so a second call drops the earlier objects. The
        /// variant code picks shapes by the Name strings set here, so renaming a link changes what
        /// it draws.
        /// </summary>
        protected void PopulateLinksAndJoints()
        {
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
         

            partsList.Add(link1);
            partsList.Add(link2);
            partsList.Add(link3);
            partsList.Add(link4);
            partsList.Add(link5);
            partsList.Add(link6);

            // Joint 1 is the only prismatic joint, joining Link 1 to Link 6; its value list is the
            // stroke that drives every other joint.
            joint1 = new MAPrismaticJoint();
            
            joint1.ComponentA = link1;
            joint1.ComponentB = link6;
            joint1.Name = "Joint 1";

            joint2 = new MARevoluteJoint();
            joint2.ComponentA = link1;
            joint2.ComponentB = link2;
            joint2.Name = "Joint 2";

            joint3 = new MARevoluteJoint();
            joint3.ComponentA = link2;
            joint3.ComponentB = link3;
            joint3.Name = "Joint 3";

            joint4 = new MARevoluteJoint();
            joint4.ComponentA = link3;
            joint4.ComponentB = link6;
            joint4.Name = "Joint 4";

            joint5 = new MARevoluteJoint();
            joint5.ComponentA = link4;
            joint5.ComponentB = link1;
            joint5.Name = "Joint 5";

            joint6 = new MARevoluteJoint();
            joint6.ComponentA = link4;
            joint6.ComponentB = link5;
            joint6.Name = "Joint 6";

            joint7 = new MARevoluteJoint();
            joint7.ComponentA = link5;
            joint7.ComponentB = link6;
            joint7.Name = "Joint 7";

            jointsList.Add(joint1);
            jointsList.Add(joint2);
            jointsList.Add(joint3);
            jointsList.Add(joint4);
            jointsList.Add(joint5);
            jointsList.Add(joint6);
            jointsList.Add(joint7);

        }

        /// <summary>
        /// Shapes are built first because PopulateEachLinkShape sets distance and dist, which the
        /// variant 1 kinematics read. DetermineInputJointRange then resets inputJoint and its
        /// limits before ComputeSimData is called.
        /// </summary>
        public override void UpdateMechanism()
        {
            PopulateLinksShape();
            DetermineInputJointRange();
            ComputeSimData();
        }

        /// <summary>
        /// Colours and sizes each link for the current variant, then rebuilds the 3D model. Lengths
        /// become drawing sizes through the factor of 1000, so a length of 0.12 draws a 120-unit
        /// link.
        /// </summary>
        public override void PopulateLinksShape()
        {

            switch (variantType)
            {
                case 1:
                    this.link1.Color = Color.Blue;
                    this.link2.Color = Color.Green;
                    this.link4.Color = Color.Green;
                    this.link3.Color = Color.Red;
                    this.link5.Color = Color.Red;
                    this.link6.Color = Color.DarkOrange;

                    // Variant 1 pairs links with lengths out of numeric order. Link 1 uses
                    // length5, Link 2 uses length4, Link 4 uses length6, Links 3 and 5 share
                    // length1, and Link 6 uses length2.
                    PopulateEachLinkShape(link1, length5 * 1000);
                    PopulateEachLinkShape(link2, length4 * 1000);
                    PopulateEachLinkShape(link4, length6 * 1000);
                    PopulateEachLinkShape(link3, length1 * 1000);
                    PopulateEachLinkShape(link5, length1 * 1000);
                    PopulateEachLinkShape(link6, length2 * 1000);

                    break;
                case 2:
                    this.link1.Color = Color.Blue;
                    this.link2.Color = Color.DarkOrange;
                    this.link3.Color = Color.Green;
                    this.link4.Color = Color.Blue;
                    this.link5.Color = Color.Red;
                    this.link6.Color = Color.Red;


                    // Variant 2 draws Link n with length n, for n from 1 to 6.
                    PopulateEachLinkShape(link1, length1 * 1000);
                    PopulateEachLinkShape(link2, length2 * 1000);
                    PopulateEachLinkShape(link3, length3 * 1000);
                    PopulateEachLinkShape(link4, length4 * 1000);
                    PopulateEachLinkShape(link5, length5 * 1000);
                    PopulateEachLinkShape(link6, length6 * 1000);
                    break;
            }

            // Runs even when variantType matches neither case; the links then keep whatever shapes
            // they had before.
            Populate3DModel();
        }

        /// <summary>
        /// Builds one link's drawing from its Name and variantType. It replaces ShapesList, so
        /// repeated calls do not pile up shapes. _length is already in drawing units; other sizes
        /// read the length fields and scale them by 1000 here. A name that matches no case gets an
        /// empty shape list but still gets both coordinate frames.
        /// </summary>
        protected void PopulateEachLinkShape(MAPart _link, double _length)
        {
            _link.ShapesList = new List<ValreNex.MAShape>();
           
            switch (variantType)
            {
                
                case 1:

                    // Recomputed on every call, always with the same result. For length1 = 0.1,
                    // angle = 30, length2 = 0.3 and length4 = 0.08: distance = 0.1 · cos 30° ≈
                    // 0.0866, and dist = 0.3 − 0.05 − 0.08 = 0.17.
                    distance = length1 * Math.Cos(angle * pi / 180);
                    dist = length2 - length1 * Math.Sin(angle * pi / 180) - length4;

                    switch (_link.Name)
                    {
                        case "Link 1":
                        case "Link 2":
                        case "Link 4":
                            // Plain bar with a pin at each end: one pin at the origin and one
                            // translated _length along y.
                            ValreNex.MALinkShape line1 = new ValreNex.MALinkShape(_length);
                            ValreNex.MAPinShape pin1 = new ValreNex.MAPinShape(10, 5);
                            ValreNex.MAPinShape pin2 = new ValreNex.MAPinShape(10, 5);
                            line1.Transf = Matrix4d.Identity;
                            _link.ShapesList.Add(line1);
                            pin1.Transf = Matrix4d.Identity;
                            _link.ShapesList.Add(pin1);
                            pin2.Transf = Matrix4d.CreateTranslation(0, _length, 0);
                            _link.ShapesList.Add(pin2);
                            break; 
                        case "Link 3":
                        case "Link 5":

                            ValreNex.MALinkShape line2 = new ValreNex.MALinkShape(_length);
                            ValreNex.MALinkShape line3 = new ValreNex.MALinkShape(_length);
                            ValreNex.MADottedLine dottedLine = new ValreNex.MADottedLine(-5000);
                            ValreNex.MAPinShape pin3 = new ValreNex.MAPinShape(10, 5);
                            ValreNex.MAPinShape pin4 = new ValreNex.MAPinShape(10, 5);
                            ValreNex.MAPinShape pin5 = new ValreNex.MAPinShape(30, 60);

                            line2.Transf = Matrix4d.Identity;
                            _link.ShapesList.Add(line2);
                            // The second bar is rotated about z by pi − (angle + 90)°, which is
                            // (90 − angle)° in radians, and then moved to the first bar's end.
                            // OpenTK multiplies row vectors, so the left matrix acts first. With
                            // angle = 30 the bend is 60°.
                            line3.Transf = Matrix4d.CreateRotationZ(pi - (angle + 90) * pi / 180) * Matrix4d.CreateTranslation(0, _length, 0);
                            _link.ShapesList.Add(line3);
                            if (_link.Name == "Link 3")
                            {
                                // Link 3's dotted guide takes the same rotation and offset as the
                                // bent bar.
                                dottedLine.Transf = Matrix4d.CreateRotationZ(pi - (angle + 90) * pi / 180) * Matrix4d.CreateTranslation(0, _length, 0);
                                _link.ShapesList.Add(dottedLine);
                            }
                            else
                            {
                                // Link 5's guide is turned by −(angle + 90)°, exactly pi less than
                                // Link 3's, so it points the opposite way along the same line.
                                dottedLine.Transf = Matrix4d.CreateRotationZ(-(angle + 90) * pi / 180) * Matrix4d.CreateTranslation(0, _length, 0);
                                _link.ShapesList.Add(dottedLine);
                            }
                            pin3.Transf = Matrix4d.Identity;
                            _link.ShapesList.Add(pin3);
                            pin4.Transf = Matrix4d.CreateTranslation(0, _length, 0);
                            _link.ShapesList.Add(pin4);
                            // The large pin sits at (−L cos angle, L + L sin angle). That is where
                            // the point (0, L) lands after the bent bar's rotation and
                            // translation, so the pin marks that bar's far end. The extra X
                            // rotation only turns the pin's axis.
                            pin5.Transf = Matrix4d.CreateRotationX(Math.PI / 2) * Matrix4d.CreateRotationZ(pi - (angle + 90) * pi / 180) * Matrix4d.CreateTranslation(-_length * Math.Cos(angle * pi / 180), _length + _length * Math.Sin(angle * pi / 180), 0);
                            _link.ShapesList.Add(pin5);
                            break;
                        case "Link 6":

                            ValreNex.MALinkShape line4 = new ValreNex.MALinkShape(_length);
                            ValreNex.MALinkShape line5 = new ValreNex.MALinkShape(60);
                            ValreNex.MAPinShape pin6 = new ValreNex.MAPinShape(10, 5);
                            ValreNex.MAPinShape pin7 = new ValreNex.MAPinShape(10, 5);
                            // The thin rod pin 8 is length2 + 2 · length1 long in drawing units.
                            // Pins 9 and 10, at y = −1000 · length1 and y = 1000 · (length1 +
                            // length2), are exactly that far apart. All three, and the guide,
                            // share x = 1000 · length3.
                            ValreNex.MAPinShape pin8 = new ValreNex.MAPinShape(_length + 2 * length1 * 1000, 3);
                            ValreNex.MAPinShape pin9 = new ValreNex.MAPinShape(40, 60);
                            ValreNex.MAPinShape pin10 = new ValreNex.MAPinShape(40, 60);
                            ValreNex.MACube cube1 = new ValreNex.MACube(20, 20, 40);
                            ValreNex.MADottedLine dottedLine1 = new ValreNex.MADottedLine(-5000);

                            line4.Transf = Matrix4d.Identity;
                            _link.ShapesList.Add(line4);
                            line5.Transf = Matrix4d.CreateRotationZ(-Math.PI / 2) * Matrix4d.CreateTranslation(0, 170, 0);
                            _link.ShapesList.Add(line5);
                            // The block's x is 1000 · distance, the offset computed at the top of
                            // this case.
                            cube1.Transf = Matrix4d.CreateTranslation(1000 * distance, 170, -5);
                            _link.ShapesList.Add(cube1);
                            pin6.Transf = Matrix4d.Identity;
                            _link.ShapesList.Add(pin6);
                            pin7.Transf = Matrix4d.CreateTranslation(0, _length, 0);
                            _link.ShapesList.Add(pin7);
                            pin8.Transf = Matrix4d.CreateRotationX(-Math.PI / 2) * Matrix4d.CreateTranslation(1000 * length3, 170, 10);
                            _link.ShapesList.Add(pin8);
                            pin9.Transf = Matrix4d.CreateRotationX(-Math.PI / 2) * Matrix4d.CreateTranslation(1000 * length3, -1000 * length1, 10);
                            _link.ShapesList.Add(pin9);
                            pin10.Transf = Matrix4d.CreateRotationX(-Math.PI / 2) * Matrix4d.CreateTranslation(1000 * length3, 1000 * (length1 + length2), 10);
                            _link.ShapesList.Add(pin10);
                            dottedLine1.Transf = Matrix4d.CreateTranslation(1000 * length3, 0, 10);
                            _link.ShapesList.Add(dottedLine1);
                            break;
                     
                    }
                    break;

                // Apart from each link's own _length, variant 2 reads only length1, length2,
                // length5 and angle here.
                case 2:
                    switch (_link.Name)
                    {
                        case "Link 3":

                            ValreNex.MALinkShape line6 = new ValreNex.MALinkShape(_length);
                            ValreNex.MAPinShape pin11 = new ValreNex.MAPinShape(10, 5);
                            ValreNex.MAPinShape pin12 = new ValreNex.MAPinShape(10, 5);

                            line6.Transf = Matrix4d.Identity;
                            _link.ShapesList.Add(line6);
                            pin11.Transf = Matrix4d.Identity;
                            _link.ShapesList.Add(pin11);
                            pin12.Transf = Matrix4d.CreateTranslation(0, _length, 0);
                            _link.ShapesList.Add(pin12);
                            break;
                        case "Link 4":
                        case "Link 1":

                            // Link 1 and Link 4 draw a bar of twice _length turned by pi, plus a
                            // bar turned by (90 − angle)°, so both arms start at the link origin.
                            ValreNex.MALinkShape line7 = new ValreNex.MALinkShape(2 * _length);
                            ValreNex.MALinkShape line8 = new ValreNex.MALinkShape(_length);
                            ValreNex.MADottedLine dottedLine2 = new ValreNex.MADottedLine(-5000);
                            ValreNex.MAPinShape pin13 = new ValreNex.MAPinShape(10, 5);
                            ValreNex.MAPinShape pin14 = new ValreNex.MAPinShape(30, 60);

                            line7.Transf = Matrix4d.CreateRotationZ(pi);
                            _link.ShapesList.Add(line7);
                            line8.Transf = Matrix4d.CreateRotationZ(pi - (angle + 90) * pi / 180);
                            _link.ShapesList.Add(line8);
                            if (_link.Name == "Link 4")
                            {
                                dottedLine2.Transf = Matrix4d.CreateRotationZ(pi - (angle + 90) * pi / 180);
                                _link.ShapesList.Add(dottedLine2);
                            }
                            else
                            {
                                // Link 1's guide is rotated pi less than Link 4's, so it points
                                // the opposite way.
                                dottedLine2.Transf = Matrix4d.CreateRotationZ(-(angle + 90) * pi / 180);
                                _link.ShapesList.Add(dottedLine2);
                            }
                            pin13.Transf = Matrix4d.Identity;
                            _link.ShapesList.Add(pin13);
                            // The large pin goes to (−L cos angle, L sin angle), the far end of
                            // the turned bar, by the same rotation as in variant 1 but without the
                            // extra L along y.
                            pin14.Transf = Matrix4d.CreateRotationX(Math.PI / 2) * Matrix4d.CreateRotationZ(Math.PI / 2 - angle * pi / 180) * Matrix4d.CreateTranslation(-_length * Math.Cos(angle * pi / 180), _length * Math.Sin(angle * pi / 180), 0);
                            _link.ShapesList.Add(pin14);
                            break;
                        case "Link 5":
                        case "Link 6":

                            // In variant 2, Link 5 and Link 6 are each drawn as just a block at
                            // the link origin.
                            ValreNex.MACube cube1 = new ValreNex.MACube(20, 20, 40);

                            cube1.Transf = Matrix4d.Identity;
                            _link.ShapesList.Add(cube1);
                            break;

                        case "Link 2":

                            ValreNex.MALinkShape line9 = new ValreNex.MALinkShape(_length);
                            ValreNex.MALinkShape line10 = new ValreNex.MALinkShape(_length);
                            ValreNex.MACube cube2 = new ValreNex.MACube(20, 20, 40);
                            ValreNex.MALinkShape line11 = new ValreNex.MALinkShape(length1 * 1000 * Math.Cos(angle * pi / 180));
                            ValreNex.MAPinShape pin15 = new ValreNex.MAPinShape(10, 5);
                            ValreNex.MAPinShape pin16 = new ValreNex.MAPinShape(10, 5);
                            ValreNex.MAPinShape pin17 = new ValreNex.MAPinShape(_length + 2 * length1 * 1000, 3);
                            ValreNex.MAPinShape pin18 = new ValreNex.MAPinShape(40, 60);
                            ValreNex.MAPinShape pin19 = new ValreNex.MAPinShape(40, 60);
                            ValreNex.MADottedLine dottedLine3 = new ValreNex.MADottedLine(-5000);

                            line9.Transf = Matrix4d.Identity;
                            _link.ShapesList.Add(line9);
                            cube2.Transf = Matrix4d.CreateTranslation(-length1 * 1000 * Math.Cos(angle * pi / 180), _length / 2, 10);
                            _link.ShapesList.Add(cube2);
                            line11.Transf = Matrix4d.CreateRotationZ(Math.PI / 2) * Matrix4d.CreateTranslation(0, _length / 2, 10);
                            _link.ShapesList.Add(line11);
                            pin15.Transf = Matrix4d.Identity;
                            _link.ShapesList.Add(pin15);
                            pin16.Transf = Matrix4d.CreateTranslation(0, _length, 0);
                            _link.ShapesList.Add(pin16);
                            // Pins 17–19 and the guide sit at x = 1000 · length5. Pins 18 and 19,
                            // at y = −1000 · length1 and y = 1000 · (length1 + length2), are
                            // length2 + 2 · length1 apart, matching pin 17's length of _length + 2
                            // · length1 · 1000.
                            pin17.Transf = Matrix4d.CreateRotationX(-Math.PI / 2) * Matrix4d.CreateTranslation(1000 * length5, length2 / 2 * 1000, 10);
                            _link.ShapesList.Add(pin17);
                            pin18.Transf = Matrix4d.CreateRotationX(-Math.PI / 2) * Matrix4d.CreateTranslation(1000 * length5, -length1 * 1000, 10);
                            _link.ShapesList.Add(pin18);
                            pin19.Transf = Matrix4d.CreateRotationX(-Math.PI / 2) * Matrix4d.CreateTranslation(1000 * length5, 1000 * (length1 + length2), 10);
                            _link.ShapesList.Add(pin19);
                            dottedLine3.Transf = Matrix4d.CreateTranslation(1000 * length5, 0, 10);
                            _link.ShapesList.Add(dottedLine3);
                            break;

                    }

                    break;
            }

            // Every link gets two frames: one at its origin and one translated _length along x.
            _link.CoordSysList = new List<MACoordSys>();
            MACoordSys coordSys1 = new MACoordSys();
            coordSys1.Transf = Matrix4d.Identity;
            _link.CoordSysList.Add(coordSys1);
            MACoordSys coordSys2 = new MACoordSys();
            Matrix4d matrix = Matrix4d.CreateTranslation(_length, 0, 0);
            coordSys2.Transf = matrix;
            _link.CoordSysList.Add(coordSys2);
        }

        /// <summary>
        /// Sets joint 1 as the input again and limits its stroke to 0–0.015. After the ×1000
        /// scaling in PopulatePartsSimData, the upper end is 15 drawing units.
        /// </summary>
        public override void DetermineInputJointRange()
        {
            inputJoint = joint1;
            inputJoint.JointValueMin = 0;
            inputJoint.JointValueMax = 0.015;
        }

        /// <summary>
        /// For each input sample i, reads stroke d, speed v1 and acceleration a1 from joint 1 and
        /// appends one entry per joint and link to every position, velocity and acceleration list.
        /// Joint 1's velocity and acceleration lists must be at least as long as its value list, or
        /// indexing throws. Math.Asin and Math.Acos return NaN when a pose cannot close.
        /// </summary>
        protected override void PopulateOtherJointsTrajectory()
        {
            double z;
            switch (variantType)
                
            {
                case 1:

                    // Variant 1 solves two mirrored loops. Links 2 and 3 span the gap dist −
                    // length5 − d, and Links 4 and 5 span dist − length5 + d, so one gap shrinks
                    // as the other grows.
                    for (int i = 0; i < inputJoint.JointValueList.Count; i++)
                    {
                        double d = inputJoint.JointValueList[i]; 
                        // theta_2 solves X cos θ + distance sin θ = (X² + length4² + distance² −
                        // length1²) / (2 · length4), with X = dist − length5 − d. In words, the
                        // tip of a length4 arm at angle θ must lie length1 from (X, distance).
                        // Writing the left side as R sin(θ + b_2), with R = √(X² + distance²),
                        // gives asin(...) − b_2. The asin argument must stay within [−1, 1].
                        double b_2 = Math.Atan2(dist - length5 - d, distance);
                        double theta_2 = Math.Asin((((dist - length5 - d) * (dist - length5 - d) + length4 * length4 + distance * distance - length1 * length1)) / (Math.Sqrt(4 * distance * distance * length4 * length4 + 4 * length4 * length4 * (dist - length5 - d) * (dist - length5 - d)))) - b_2;
                        
                        // e is the coupler's absolute angle, found from its horizontal run X −
                        // length4 · cos theta_2; Math.Acos returns it in [0, pi]. theta_3 is e
                        // measured relative to Link 2.
                        double e = Math.Acos((dist - length4 * Math.Cos(theta_2) - d - length5) / length1);
                        double theta_3 = e - theta_2;
                        // The same solution for the other side uses +d; z is that side's coupler
                        // angle, and theta_5 is z measured relative to Link 4.
                        double b_4 = Math.Atan2(dist - length5 + d, distance);
                        double theta_4 = Math.Asin((((dist - length5 + d) * (dist - length5 + d) + length4 * length4 + distance * distance - length1 * length1)) / (Math.Sqrt(4 * distance * distance * length4 * length4 + 4 * length4 * length4 * (dist - length5 + d) * (dist - length5 + d)))) - b_4;
                         z = Math.Acos((dist - length4 * Math.Cos(theta_4) + d - length5) / length1);
                        double theta_5 = z - theta_4;

                        joint2.JointValueList.Add(theta_2);
                        joint3.JointValueList.Add(theta_3);
                        // Joints 4 and 7 store the coupler angle with an offset: pi + e on one
                        // side and 2π − z on the other. Links 3 and 5 store e and z directly.
                        joint4.JointValueList.Add(pi + e);
                        joint5.JointValueList.Add(theta_4);
                        joint6.JointValueList.Add(theta_5);

                        joint7.JointValueList.Add(2 * Math.PI - z);

                        link1.LinkAngPositonList.Add(0);
                        link2.LinkAngPositonList.Add(theta_2);
                        link3.LinkAngPositonList.Add(e);
                        link4.LinkAngPositonList.Add(theta_4);
                        link5.LinkAngPositonList.Add(z);
                        link6.LinkAngPositonList.Add(0);


                        //// Populate velocity parameters.

                        double v1 = inputJoint.JointVelocityList[i];
                        double a1 = inputJoint.JointAccelerationList[i];
                        // Velocity closure of the first loop: w21 is Link 2's angular rate and w31
                        // the coupler's, both proportional to v1. The divisions by sin(theta_2 −
                        // e) and cos(e) blow up when theta_2 equals e or when e is pi/2.
                        double w21 = -v1 * Math.Cos(e) / (length4 * Math.Sin(theta_2 - e));
                        double w31 = (-length4 * w21 * Math.Cos(theta_2)) / (length1 * Math.Cos(e));
                        double alpha21 = (length4 * w21 * w21 * Math.Cos(theta_2 - e) + length1 * w31 * w31 - a1 * Math.Cos(e)) / (length4 * Math.Sin(e - theta_2));
                        double alpha31 = (length4 * w21 * w21 * Math.Sin(theta_2) + length1 * w31 * w31 * Math.Sin(e) - length4 * alpha21 * Math.Cos(theta_2)) / (length1 * Math.Cos(e));

                        // The second loop repeats the same expressions with the signs of v1 and a1
                        // flipped, matching the +d used for that side.
                        double w22 = v1 * Math.Cos(z) / (length4 * Math.Sin(theta_4 - z));
                        double w32 = (-length4 * w22 * Math.Cos(theta_4)) / (length1 * Math.Cos(z));
                        double alpha22 = (length4 * w22 * w22 * Math.Cos(theta_4 - z) + length1 * w32 * w32 + a1 * Math.Cos(z)) / (length4 * Math.Sin(z - theta_4));
                        double alpha32 = ((length4 * w22 * w22 * Math.Sin(theta_4) + length1 * w32 * w32 * Math.Sin(z) - length4 * alpha22 * Math.Cos(theta_4)) / (length1 * Math.Cos(z)));


                        // Joints store relative rates, such as w31 − w21 across Joint 3, while
                        // links store absolute ones. Joint 7 takes −w32, matching the 2π − z angle
                        // stored for it.
                        joint2.JointVelocityList.Add(w21);
                        joint3.JointVelocityList.Add(w31 - w21);
                        joint4.JointVelocityList.Add(w31);
                        joint5.JointVelocityList.Add(w22);
                        joint6.JointVelocityList.Add(w32 - w22);
                        joint7.JointVelocityList.Add(-w32);

                        link1.LinkAngVelocityList.Add(0);
                        link2.LinkAngVelocityList.Add(w21);
                        link3.LinkAngVelocityList.Add(w31);
                        link4.LinkAngVelocityList.Add(w22);
                        link5.LinkAngVelocityList.Add(w32);
                        link6.LinkAngVelocityList.Add(0);

                        joint2.JointAccelerationList.Add(alpha21);
                        joint3.JointAccelerationList.Add(alpha31 - alpha21);
                        joint4.JointAccelerationList.Add(alpha31);
                        joint5.JointAccelerationList.Add(alpha22);
                        joint6.JointAccelerationList.Add(alpha32 - alpha22);
                        joint7.JointAccelerationList.Add(-alpha32);

                        link1.LinkAngAccelerationList.Add(0);
                        link2.LinkAngAccelerationList.Add(alpha21);
                        link3.LinkAngAccelerationList.Add(alpha31);
                        link4.LinkAngAccelerationList.Add(alpha22);
                        link5.LinkAngAccelerationList.Add(alpha32);
                        link6.LinkAngAccelerationList.Add(0);

                        // Points are in the same units as the lengths, not scaled by 1000. The
                        // coupler points pos3 and pos5 both sit at height distance.
                        MAVector pos1 = new MAVector(length5 + d, 0);
                        MAVector pos2 = new MAVector(d + length5 + length4 * Math.Cos(theta_2), length4 * Math.Sin(theta_2));
                        // Only pos3's x is rounded to 4 decimals. Link 6 gets this same vector,
                        // and Links 3 and 6 also get zero velocity and acceleration below.
                        MAVector pos3 = new MAVector(Math.Round(d + length5 + length4 * Math.Cos(theta_2) + length1 * Math.Cos(e), 4), distance);
                        MAVector pos4 = new MAVector(length4 * Math.Cos(theta_4), length4 * Math.Sin(theta_4));
                        MAVector pos5 = new MAVector(length4 * Math.Cos(theta_4) + length1 * Math.Cos(z), distance);
                        MAVector pos6 = pos3;

                        link1.LinkLinearPosList.Add(pos1);
                        link2.LinkLinearPosList.Add(pos2);
                        link3.LinkLinearPosList.Add(pos3);
                        link4.LinkLinearPosList.Add(pos4);
                        link5.LinkLinearPosList.Add(pos5);
                        link6.LinkLinearPosList.Add(pos6);

                        // vel2 adds Link 2's tangential speed, length4 · w21, to the input speed
                        // v1; vel5 keeps only an x part.
                        MAVector vel1 = new MAVector(v1, 0);
                        MAVector vel2 = new MAVector(v1 - length4 * w21 * Math.Sin(theta_2), length4 * w21 * Math.Cos(theta_2));
                        MAVector vel3 = new MAVector(0, 0);
                        MAVector vel4 = new MAVector(-length4 * w22 * Math.Sin(theta_4), length4 * w22 * Math.Cos(theta_4));
                        MAVector vel5 = new MAVector(-length4 * w22 * Math.Sin(theta_4) - length1 * w32 * Math.Sin(z), 0);
                        MAVector vel6 = vel3;

                        link1.LinkLinearVelocityList.Add(vel1);
                        link2.LinkLinearVelocityList.Add(vel2);
                        link3.LinkLinearVelocityList.Add(vel3);
                        link4.LinkLinearVelocityList.Add(vel4);
                        link5.LinkLinearVelocityList.Add(vel5);
                        link6.LinkLinearVelocityList.Add(vel6);

                        // acc2 and acc4 add a tangential term (length4 · alpha) and a centripetal
                        // term (length4 · w²). acc5 also adds the coupler's terms and keeps only
                        // x.
                        MAVector acc1 = new MAVector(a1, 0);
                        MAVector acc2 = new MAVector(a1 - length4 * alpha21 * Math.Sin(theta_2) - length4 * w21 * w21 * Math.Cos(theta_2), length4 * alpha21 * Math.Cos(theta_2) - length4 * w21 * w21 * Math.Sin(theta_2));
                        MAVector acc3 = new MAVector(0, 0);
                        MAVector acc4 = new MAVector(-length4 * alpha22 * Math.Sin(theta_4) - length4 * w22 * w22 * Math.Cos(theta_4), length4 * alpha22 * Math.Cos(theta_4) - length4 * w22 * w22 * Math.Sin(theta_4));
                        MAVector acc5 = new MAVector(-length4 * alpha22 * Math.Sin(theta_4) - length4 * w22 * w22 * Math.Cos(theta_4) - length1 * alpha32 * Math.Sin(z) - length1 * w32 * w32 * Math.Cos(z), 0);
                        MAVector acc6 = acc3;

                        link1.LinkLinearAcclList.Add(acc1);
                        link2.LinkLinearAcclList.Add(acc2);
                        link3.LinkLinearAcclList.Add(acc3);
                        link4.LinkLinearAcclList.Add(acc4);
                        link5.LinkLinearAcclList.Add(acc5);
                        link6.LinkLinearAcclList.Add(acc6);

                    }

                    break;

                case 2:
                    // x is the fixed horizontal offset length1 · cos(angle), the same value
                    // variant 1 stores in distance.
                    double x = length1 * Math.Cos(angle * pi / 180);
                    for (int i = 0; i < inputJoint.JointValueList.Count; i++)
                    {
                        double d = inputJoint.JointValueList[i];
                        double v1 = inputJoint.JointVelocityList[i];
                        double a1 = inputJoint.JointAccelerationList[i];

                        // The stroke d raises one arm's vertical offset and lowers the other's.
                        // With length2 = 0.4, length3 = 0.2, x = 0.1 and d = 0.01: theta_3 =
                        // atan2(0.11, 0.1) ≈ 0.833 and theta_2 = atan2(0.09, 0.1) ≈ 0.733.
                        double theta_3 = Math.Atan2(length2 / 2 - length3 / 2 + d, x);
                        double theta_2 = Math.Atan2(length2 / 2 - length3 / 2 - d, x);
                        // c = x / cos(theta_2) is the hypotenuse √(x² + (length2/2 − length3/2 −
                        // d)²), about 0.1345 in the example. w12 = −v1 · cos(theta_2) / c is
                        // d(theta_2)/dt, and w13 = −v1 · sin(theta_2) is dc/dt. The two alphas
                        // come from the transverse and radial parts of the input acceleration.
                        double c = x / Math.Cos(theta_2);
                        double w12 = -v1 * Math.Cos(theta_2) / c;
                        double w13 = -v1 * Math.Sin(theta_2);
                        double alpha12 = (-2 * w13 * w12 - a1 * Math.Cos(theta_2)) / c;
                        double alpha13 = c * w12 * w12 - a1 * Math.Sin(theta_2);

                        // b and its rates repeat the same steps for theta_3, with v1 and a1 taken
                        // positive because that side's offset grows with d.
                        double b = x / Math.Cos(theta_3);
                        double w14 = v1 * Math.Cos(theta_3) / b;
                        double w15 = v1 * Math.Sin(theta_3);
                        double alpha14 = (a1 * Math.Cos(theta_3) - 2 * w15 * w14) / b;
                        double alpha15 = Length4 * w14 * w14 + a1 * Math.Sin(theta_3);

                        // Angles are stored as pi/2 − theta_2 and theta_3 + pi/2. Links 2 and 3
                        // get zero angle, rate and acceleration.
                        link1.LinkAngPositonList.Add(-theta_2 + Math.PI / 2);
                        link2.LinkAngPositonList.Add(0);
                        link3.LinkAngPositonList.Add(0);
                        link4.LinkAngPositonList.Add(theta_3 + Math.PI / 2);
                        link5.LinkAngPositonList.Add(-theta_2 + Math.PI / 2);
                        link6.LinkAngPositonList.Add(theta_3 + Math.PI / 2);

                        joint2.JointValueList.Add(-theta_2 + Math.PI / 2);
                        joint3.JointValueList.Add(theta_3 + Math.PI / 2);
                        // Joints 4 and 5 take the lengths b and c rather than angles.
                        joint4.JointValueList.Add(b);
                        joint5.JointValueList.Add(c);
                        joint6.JointValueList.Add(-theta_2 + Math.PI / 2);
                        joint7.JointValueList.Add(theta_3 + Math.PI / 2);

                        link1.LinkAngVelocityList.Add(-w12);
                        link2.LinkAngVelocityList.Add(0);
                        link3.LinkAngVelocityList.Add(0);
                        link4.LinkAngVelocityList.Add(w14);
                        link5.LinkAngVelocityList.Add(-w12);
                        link6.LinkAngVelocityList.Add(w14);

                        joint2.JointVelocityList.Add(-w12);
                        joint3.JointVelocityList.Add(w14);

                        // These rates are −v1 · sin(theta_2), equal to dc/dt, and v1 ·
                        // sin(theta_3), equal to db/dt.
                        joint4.JointVelocityList.Add(-v1 * Math.Sin(theta_2));
                        joint5.JointVelocityList.Add(v1 * Math.Sin(theta_3));

                        joint6.JointVelocityList.Add(-w12);
                        joint7.JointVelocityList.Add(w14);

                        link1.LinkAngAccelerationList.Add(-alpha12);
                        link2.LinkAngAccelerationList.Add(0);
                        link3.LinkAngAccelerationList.Add(0);
                        link4.LinkAngAccelerationList.Add(alpha14);
                        link5.LinkAngAccelerationList.Add(-alpha12);
                        link6.LinkAngAccelerationList.Add(alpha14);

                        joint2.JointAccelerationList.Add(-alpha12);
                        joint3.JointAccelerationList.Add(alpha14);
                        // Each value is the time derivative of the matching rate above, with w12
                        // and w14 as the angle rates.
                        joint4.JointAccelerationList.Add(-a1 * Math.Sin(theta_2) - v1 * w12 * Math.Cos(theta_2));
                        joint5.JointAccelerationList.Add(a1 * Math.Sin(theta_3) + v1 * w14 * Math.Cos(theta_3));
                        joint6.JointAccelerationList.Add(-alpha12);
                        joint7.JointAccelerationList.Add(alpha14);

                         // 2 · x / cos(angle) equals 2 · length1. So the Link 1 and Link 4 points
                         // lie 2 · length1 along each arm, from (−length2/2, −x) and (length2/2,
                         // −x). Links 3, 5 and 6 shift along x by −d.
                         MAVector linLinearPos1 = new MAVector(-length2/2+2*x/Math.Cos(angle * pi / 180)*Math.Cos(theta_2),2*x/Math.Cos(angle * pi / 180)*Math.Sin(theta_2)-x);
                         MAVector linLinearPos2 = new MAVector(length2/2,-x);
                         MAVector linLinearPos3 = new MAVector(-length3/2-d,0);
                         MAVector linLinearPos4 = new MAVector(length2/2-2*x/Math.Cos(angle * pi / 180)*Math.Cos(theta_3),2*x/Math.Cos(angle * pi / 180)*Math.Sin(theta_3)-x);
                         MAVector linLinearPos5 = new MAVector(-length3/2-d,0);
                         MAVector linLinearPos6 = new MAVector(length3/2-d,0);

                         link1.LinkLinearPosList.Add(linLinearPos1);
                         link2.LinkLinearPosList.Add(linLinearPos2);
                         link3.LinkLinearPosList.Add(linLinearPos3);
                         link4.LinkLinearPosList.Add(linLinearPos4);
                         link5.LinkLinearPosList.Add(linLinearPos5);
                         link6.LinkLinearPosList.Add(linLinearPos6);
                         

                        // Arm points move at the tangential speed 2 · length1 · w; the parts that
                        // shift with the stroke move at −v1 along x.
                        MAVector linLinearVel1 = new MAVector(2*x/Math.Cos(angle * pi / 180)*w12*Math.Sin(theta_2),-2*x/Math.Cos(angle * pi / 180)*w12*Math.Cos(theta_2));
                        MAVector linLinearVel2 = new MAVector(0,0);
                        MAVector linLinearVel3 = new MAVector(-v1,0);
                        MAVector linLinearVel4 = new MAVector(-2*x/Math.Cos(angle * pi / 180)*w14*Math.Sin(theta_3), 2*x/Math.Cos(angle * pi / 180)*w14*Math.Cos(theta_3));
                        MAVector linLinearVel5 = new MAVector(-v1, 0);
                        MAVector linLinearVel6 = new MAVector(-v1, 0);

                        link1.LinkLinearVelocityList.Add(linLinearVel1);
                        link2.LinkLinearVelocityList.Add(linLinearVel2);
                        link3.LinkLinearVelocityList.Add(linLinearVel3);
                        link4.LinkLinearVelocityList.Add(linLinearVel4);
                        link5.LinkLinearVelocityList.Add(linLinearVel5);
                        link6.LinkLinearVelocityList.Add(linLinearVel6);

                        // Arm points add tangential and centripetal terms of the same radius 2 ·
                        // length1; the parts that shift with the stroke get −a1.
                        MAVector linLinearAccl1 = new MAVector(2*x/Math.Cos(angle * pi / 180)*alpha12*Math.Sin(theta_2)+2*x/Math.Cos(angle * pi / 180)*w12*w12*Math.Cos(theta_2),-2*x/Math.Cos(angle * pi / 180)*alpha12*Math.Cos(theta_2)+2*x/Math.Cos(angle * pi / 180)*w12*w12*Math.Sin(theta_2));
                        MAVector linLinearAccl2 = new MAVector(0,0);
                        MAVector linLinearAccl3 = new MAVector(-a1,0);
                        MAVector linLinearAccl4 = new MAVector(-2*x/Math.Cos(angle * pi / 180)*alpha14*Math.Sin(theta_3)-2*x/Math.Cos(angle * pi / 180)*w14*w14*Math.Cos(theta_3),2*x/Math.Cos(angle * pi / 180)*alpha14*Math.Cos(theta_3)-2*x/Math.Cos(angle * pi / 180)*w14*w14*Math.Sin(theta_3));
                        MAVector linLinearAccl5 = new MAVector(-a1,0);
                        MAVector linLinearAccl6 = new MAVector(-a1,0);

                        link1.LinkLinearAcclList.Add(linLinearAccl1);
                        link2.LinkLinearAcclList.Add(linLinearAccl2);
                        link3.LinkLinearAcclList.Add(linLinearAccl3);
                        link4.LinkLinearAcclList.Add(linLinearAccl4);
                        link5.LinkLinearAcclList.Add(linLinearAccl5);
                        link6.LinkLinearAcclList.Add(linLinearAccl6);
                    
                    
                    }
                    break;
            }
        }

        /// <summary>
        /// Builds one transform per link per sample from the joint values stored by
        /// PopulateOtherJointsTrajectory and appends it to SimDataTransF. Each joint value list
        /// used must be at least as long as joint 1's. Positions are in drawing units.
        /// </summary>
        protected override void PopulatePartsSimData()
        {
            Matrix4d matrix1 = Matrix4d.Identity;

            switch (variantType)
            {
                case 1:

                    for (int i = 0; i < inputJoint.JointValueList.Count; i++)
                    {
                        // Stroke in drawing units, so 0.015 becomes 15.
                        double d = inputJoint.JointValueList[i] * 1000;
                        double theta2 = joint2.JointValueList[i];
                        // theta3 and theta5 rebuild the absolute coupler angles e and z by adding
                        // the stored relative joint values to theta2 and theta4.
                        double theta3 = joint3.JointValueList[i] + theta2;
                        double theta4 = joint5.JointValueList[i];
                        double theta5 = (joint6.JointValueList[i]) + theta4;


                        Vector3d pos1 = new Vector3d(0, d, 0);
                        Vector3d pos2 = new Vector3d(0,length5*1000+d,10);
                        Vector3d pos3 = new Vector3d(-length4*1000*Math.Sin(theta2),d+1000*length5+length4*1000*Math.Cos(theta2),0);
                        Vector3d pos4 = new Vector3d(0, d, 10);
                        Vector3d pos5 = new Vector3d(-length4*1000*Math.Sin(theta4),d-length4*1000*Math.Cos(theta4),0);
                        Vector3d pos6 = new Vector3d(-distance*1000,-76,-10);

                        // OpenTK multiplies row vectors, so each link is first rotated about its
                        // own origin and then moved to pos.
                        Matrix4d link1matrix1 = Matrix4d.CreateTranslation(pos1);
                        Matrix4d link2matrix1 = Matrix4d.CreateRotationZ(theta2) * Matrix4d.CreateTranslation(pos2);
                        // Link 3 is also turned by pi about y, flipping its drawing before the z
                        // rotation.
                        Matrix4d link3matrix1 = Matrix4d.CreateRotationY((pi)) * Matrix4d.CreateRotationZ(theta3) * Matrix4d.CreateTranslation(pos3);
                        Matrix4d link4matrix1 = Matrix4d.CreateRotationZ(pi - theta4) * Matrix4d.CreateTranslation(pos4);
                        Matrix4d link5matrix1 = Matrix4d.CreateRotationZ(pi - theta5) * Matrix4d.CreateTranslation(pos5);
                        Matrix4d link6matrix1 = Matrix4d.CreateTranslation(pos6);

                        link1.SimDataTransF.Add(link1matrix1);
                        link2.SimDataTransF.Add(link2matrix1);
                        link3.SimDataTransF.Add(link3matrix1);
                        link4.SimDataTransF.Add(link4matrix1);
                        link5.SimDataTransF.Add(link5matrix1);
                        link6.SimDataTransF.Add(link6matrix1);
                    }

                    break;

                case 2:

                    distance = length1 * Math.Cos(angle * pi / 180);

                    for (int i = 0; i < inputJoint.JointValueList.Count; i++)
                    {
                        double d = inputJoint.JointValueList[i] * 1000;
                        // Removes the pi/2 offsets stored in the trajectory pass, giving back the
                        // raw atan2 angles theta_3 and theta_2.
                        double theta3 = joint3.JointValueList[i] - Math.PI / 2;
                        double theta2 = -joint2.JointValueList[i] + Math.PI / 2;

                        Vector3d pos1 = new Vector3d(length1 * 1000 * Math.Cos(angle * pi / 180), -length2 / 2 * 1000, 10);
                        Vector3d pos2 = new Vector3d(length1 * 1000 * Math.Cos(angle * pi / 180), -length2 / 2 * 1000, 0);
                        Vector3d pos3 = new Vector3d(length1 * 1000 * Math.Cos(angle * pi / 180), length2 / 2 * 1000, 10);
                        // Links 3, 5 and 6 sit at −d along y, so they follow the stroke.
                        Vector3d pos4 = new Vector3d(0, -d - length3 * 1000 / 2, 35);
                        Vector3d pos5 = new Vector3d(0, -length3 / 2 * 1000 - d, -10);
                        Vector3d pos6 = new Vector3d(0, length3 / 2 * 1000 - d, -10);

                        // Links 1 and 5 share the rotation 3pi/2 − theta2, and Links 4 and 6 share
                        // theta3 − pi/2. Only Link 1 is also flipped about y.
                        Matrix4d link1matrix1 = Matrix4d.CreateRotationY(Math.PI) * Matrix4d.CreateRotationZ((3 * pi / 2) - theta2) * Matrix4d.CreateTranslation(pos1);
                        Matrix4d link2matrix1 = Matrix4d.CreateTranslation(pos2);
                        Matrix4d link3matrix1 = Matrix4d.CreateTranslation(pos4);
                        Matrix4d link4matrix1 = Matrix4d.CreateRotationZ(theta3 - Math.PI / 2) * Matrix4d.CreateTranslation(pos3);
                        Matrix4d link5matrix1 = Matrix4d.CreateRotationZ((3 * pi / 2) - theta2) * Matrix4d.CreateTranslation(pos5);
                        Matrix4d link6matrix1 = Matrix4d.CreateRotationZ(theta3 - Math.PI / 2) * Matrix4d.CreateTranslation(pos6);


                        link1.SimDataTransF.Add(link1matrix1);
                        link2.SimDataTransF.Add(link2matrix1);
                        link3.SimDataTransF.Add(link3matrix1);
                        link4.SimDataTransF.Add(link4matrix1);
                        link5.SimDataTransF.Add(link5matrix1);
                        link6.SimDataTransF.Add(link6matrix1);
                    }

                    break;
            }

        }

        protected override void PopulateIDynData()
        {
        }

    }
}
