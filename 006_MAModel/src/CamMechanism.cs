/*
 * Models a cam turning about the origin that drives a follower, with sizes in metres for the
 * motion formulas and in millimetres for the drawn shapes. The constructor creates the parts and
 * joints and calls UpdateMechanism. UpdateMechanism rebuilds every link's shapes and frames, sets
 * the input joint to 0–360° and then runs ComputeSimData. The shape build has to come first
 * because it sets angle and the tangent points that later code reads.
 * PopulateOtherJointsTrajectory and PopulatePartsSimData each walk the input joint's samples,
 * convert degrees to radians, classify each angle as base circle, flank or nose, and append one
 * entry per sample to the joint, link and transform lists. variantType picks which geometry and
 * formulas every method uses.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using ValreNex;
using OpenTK;
using ZedGraph;

namespace MAModel
{
    public class CamMechanism : MAAssembly
    {
        protected const double pi = Math.PI;

        /// <summary>
        /// Distance in metres from the cam axis to the nose-circle centre, set to 0.06 by the
        /// constructor. Every contact formula and the angle computation read it, and a value of 0
        /// makes angle NaN.
        /// </summary>
        protected double length1;
        protected double length2;
        protected double length3;
        protected double length4;

        /// <summary>
        /// This setter and the others below only store the value. angle, the shapes and the
        /// simulation data catch up only when UpdateMechanism runs again.
        /// </summary>
        public double Length1
        {
            get
            {
                return this.length1;
            }
            set
            {
                this.length1 = value;
            }
        }
        /// <summary>
        /// Base-circle radius in metres, drawn as 60 by default. Together with radius2 it must keep
        /// |radius1 − radius2| ≤ length1, or Math.Asin gets an argument beyond 1 and angle becomes
        /// NaN.
        /// </summary>
        protected double radius1 = 0.06;
        public double Radius1
        {
            get
            {
                return this.radius1;
            }
            set
            {
                this.radius1 = value;
            }
        }
        /// <summary>
        /// Nose-circle radius in metres. In the flat-face data the full lift at q = π is length1 +
        /// radius2 − radius1, which is 0.03 m with the defaults.
        /// </summary>
        protected double radius2 = 0.03;
        public double Radius2
        {
            get
            {
                return this.radius2;
            }
            set
            {
                this.radius2 = value;
            }
        }

        /// <summary>
        /// In radians. It is 0 until the first shape build, after which both simulation methods use
        /// it to place the ends of the dwell.
        /// </summary>
        protected double angle;
        public double Angle
        {
            get
            {
                return this.angle;
            }
            set
            {
                this.angle = value;
            }
        }
        /// <summary>
        /// Sideways distance in metres between the follower line and the cam axis. The flat-face
        /// formulas ignore it, while the knife-edge formulas and several shape sizes and positions
        /// use it.
        /// </summary>
        protected double offset = 0;
        public double Offset
        {
            get
            {
                return this.offset;
            }
            set
            {
                this.offset = value;
            }
        }
        /// <summary>
        /// Read only by the third shape layout, for the rod length and for the x position of link
        /// 4's second cube.
        /// </summary>
        protected double height = 0;
        public double Height
        {
            get
            {
                return this.height;
            }
            set
            {
                this.height = value;
            }
        }
        /// <summary>
        /// 1 and 2 select the flat-face and knife-edge geometry and formulas throughout, and
        /// PopulateEachLinkShape also draws a layout 3. With a value that matches no case, links
        /// still get frames but no shapes, and the two simulation methods append nothing.
        /// </summary>
        protected int variantType = 1;

        /// <summary>
        /// Tangent points in millimetres. Every shape build overwrites them, and they are read only
        /// when drawing link 1's parallelepiped.
        /// </summary>
        protected double x1, y1, x2, y2;

        /// <summary>
        /// Each link gets its shapes, two frames and per-sample motion data from the methods below.
        /// </summary>
        protected MAPart link1;
        protected MAPart link2;
        protected MAPart link3;
        protected MAPart link4;

        protected MAJoint joint1;
        protected MAJoint joint2;
        protected MAJoint joint3;
        protected MAJoint joint4;

        /// <summary>
        /// Runs before any derived constructor body, while variantType still holds its initializer
        /// value 1, so this first build always uses the flat-face layout.
        /// </summary>
        public CamMechanism()
        {
            this.name = "Cam Mechanism";
            this.dof = 1;
            // Set before the build because angle divides by length1.
            this.length1 = 0.06;
            this.PopulateLinksAndJoints();
            // DetermineInputJointRange assigns this same joint again on every update.
            this.inputJoint = this.joint1;
            this.UpdateMechanism();
        }

        /// <summary>
        /// Replaces partsList and jointsList with new lists, so a second call discards the previous
        /// parts together with their shapes and recorded data. Revolute joints chain link1–link2
        /// and link2–link3, and a prismatic joint links link3–link4. partsList holds links 1, 2 and
        /// 4.
        /// </summary>
        protected void PopulateLinksAndJoints()
        {
            this.partsList = new List<MAPart>();
            this.jointsList = new List<MAJoint>();

            // Links 
            this.link1 = new MAPart();
            this.link1.Name = "Link 1";
            this.link2 = new MAPart();
            this.link2.Name = "Link 2";
            this.link4 = new MAPart();
            this.link4.Name = "Link 4";

            // Parts
            this.partsList.Add(this.link1);
            this.partsList.Add(this.link2);
            this.partsList.Add(this.link4);

            // Joints
            this.joint1 = new MARevoluteJoint();
            this.joint1.ComponentA = this.link1;
            this.joint1.ComponentB = this.link2;
            this.joint1.Name = "Joint 1";
            this.joint2 = new MARevoluteJoint();
            this.joint2.ComponentA = this.link2;
            this.joint2.ComponentB = this.link3;
            this.joint2.Name = "Joint 2(COC)";
            // Its value list receives the follower lift in metres from
            // PopulateOtherJointsTrajectory, which is 0 throughout the dwell.
            this.joint3 = new MAPrismaticJoint();
            this.joint3.ComponentA = this.link3;
            this.joint3.ComponentB = this.link4;
            this.joint3.Name = "Joint 3";

            // joint1, the input, is added first.
            this.jointsList.Add(this.joint1);
            this.jointsList.Add(this.joint2);
            this.jointsList.Add(this.joint3);
        }

        /// <summary>
        /// Order matters. Shapes come first because building them sets angle and the tangent
        /// points, then the input range is set, and ComputeSimData runs last with both in place.
        /// </summary>
        public override void UpdateMechanism()
        {
            this.PopulateLinksShape();
            this.DetermineInputJointRange();
            this.ComputeSimData();
        }

        public override void PopulateLinksShape()
        {
            this.link1.Color = Color.Blue;
            this.link2.Color = Color.Red;
            this.link4.Color = Color.DarkOrange;

            // link1's second frame lands at length1·1000 = 60 on x, the nose-circle centre. Links
            // 2 and 4 pass 0, so both of their frames sit at the origin.
            this.PopulateEachLinkShape(this.link1, this.length1 * 1000);
            this.PopulateEachLinkShape(this.link2, 0);
            this.PopulateEachLinkShape(this.link4, 0);

            // Called last, after every link has its new shapes and frames.
            this.Populate3DModel();
        }

        /// <summary>
        /// Rebuilds _link's shape list for the current variantType and picks the parts by the
        /// link's Name. The names set in PopulateLinksAndJoints must therefore match these case
        /// labels exactly. A Name that matches no label gets no shapes but still gets both frames.
        /// Metre fields are multiplied by 1000 for the shape sizes. It then adds frame 0 at the
        /// origin and frame 1 at _length along x.
        /// </summary>
        protected void PopulateEachLinkShape(MAPart _link, double _length)
        {
            _link.ShapesList = new List<MAShape>();
            MACoordSys cSys0, cSys1;
            Matrix4d T;

            // Each case recomputes angle and x1…y2 before branching on the name, so building any
            // single link refreshes them for all later code.
            switch (this.variantType)
            {
                case 1:
                    // angle is recomputed on every shape build from the two radii and the centre
                    // distance, so any value given through Angle is replaced. A flank tangent to
                    // both circles makes it asin((0.06 − 0.03) / 0.06) = 0.5236 rad (30°) by default.
                    this.angle = Math.Asin((radius1 - radius2) / length1);
                    // (x1, ±y1) and (x2, ±y2) lie on the base and nose circles at angle from the
                    // +y axis, and the parallelepiped spans between them. Defaults in mm: (30,
                    // 51.96) and (75, 25.98).
                    x1 = 1000 * radius1 * Math.Sin(angle);
                    y1 = 1000 * radius1 * Math.Cos(angle);
                    x2 = 1000 * (length1 + radius2 * Math.Sin(angle));
                    y2 = 1000 * radius2 * Math.Cos(angle);
                    switch (_link.Name)
                    {
                        case "Link 1":
                            // Cam outline: the base circle sits at the origin and the nose circle
                            // at (length1·1000, 0) = (60, 0). The parallelepiped joins them
                            // through (x1, ±y1) and (x2, ±y2), and all three are 20 thick.
                            MACylinder mycylinder1 = new MACylinder(radius1 * 1000, 20);
                            MACylinder mycylinder2 = new MACylinder(radius2 * 1000, 20);
                            MAParallelopipe myParallelopipe1 = new MAParallelopipe(x1, y1, x2, y2, x2, -y2, x1, -y1, 20);
                            // The second argument is radius1·1000/9, which is 6.67 with the
                            // default radius. The pin is raised 30 along z.
                            MAPinShape myPinShape1 = new MAPinShape(65, radius1 * 1000 / 9);

                            mycylinder1.Transf = Matrix4d.Identity;
                            _link.ShapesList.Add(mycylinder1);
                            mycylinder2.Transf = Matrix4d.CreateTranslation(length1 * 1000, 0, 0);
                            _link.ShapesList.Add(mycylinder2);
                            myParallelopipe1.Transf = Matrix4d.Identity;
                            _link.ShapesList.Add(myParallelopipe1);
                            myPinShape1.Transf = Matrix4d.CreateTranslation(0, 0, 30);
                            _link.ShapesList.Add(myPinShape1);
                            break;
                        case "Link 2":
                            // With offset 0 this gives a 120 rod from the origin plus a 90 rod
                            // (length1 + radius2). OpenTK's row-vector order turns that second rod
                            // by π/2 about Z first and then moves it to y = 60.
                            MALinkShape myLinkShape1 = new MALinkShape((2*length1)*1000+offset*1000);
                            MALinkShape myLinkShape2 = new MALinkShape((length1+radius2)*1000);
                            myLinkShape1.Transf = Matrix4d.CreateTranslation(0, 0, 0);
                            _link.ShapesList.Add(myLinkShape1);
                            myLinkShape2.Transf = Matrix4d.CreateRotationZ(Math.PI/2) * Matrix4d.CreateTranslation(0, length1*1000+offset*1000, 0);
                            _link.ShapesList.Add(myLinkShape2);
                            break;
                        case "Link 4":
                            // In every layout link 4's first cube sits 25 up in z over the origin.
                            MACube myCube1 = new MACube(20, 20, 40);
                            MACube myCube2 = new MACube(20, 20, 40);
                            myCube1.Transf = Matrix4d.CreateTranslation(0, 0, 25);
                            _link.ShapesList.Add(myCube1);
                            // (−(0.06 + 0.03)·1000 − 40, offset·1000, −10) = (−130, 0, −10) with
                            // the defaults.
                            myCube2.Transf = Matrix4d.CreateTranslation(-(length1+radius2)*1000-40, offset * 1000, -10);
                            _link.ShapesList.Add(myCube2);
                            break;
                    }
                    break;
                case 2:
                    this.angle = Math.Asin((radius1 - radius2) / length1);
                    x1 = 1000 * radius1 * Math.Sin(angle);
                    y1 = 1000 * radius1 * Math.Cos(angle);
                    x2 = 1000 * (length1 + radius2 * Math.Sin(angle));
                    y2 = 1000 * radius2 * Math.Cos(angle);
                    switch (_link.Name)
                    {
                        case "Link 1":
                            MACylinder mycylinder1 = new MACylinder(radius1 * 1000, 20);
                            MACylinder mycylinder2 = new MACylinder(radius2 * 1000, 20);
                            MAParallelopipe myParallelopipe1 = new MAParallelopipe(x1, y1, x2, y2, x2, -y2, x1, -y1, 20);
                            MAPinShape myPinShape1 = new MAPinShape(65, radius1 * 1000 / 9);

                            mycylinder1.Transf = Matrix4d.Identity;
                            _link.ShapesList.Add(mycylinder1);
                            mycylinder2.Transf = Matrix4d.CreateTranslation(length1 * 1000, 0, 0);
                            _link.ShapesList.Add(mycylinder2);
                            myParallelopipe1.Transf = Matrix4d.Identity;
                            _link.ShapesList.Add(myParallelopipe1);
                            myPinShape1.Transf = Matrix4d.CreateTranslation(0, 0, 30);
                            _link.ShapesList.Add(myPinShape1);
                            break;
                        case "Link 2":
                            // The points are (0, 9), (18, 0), (18, 0) and (0, −9) with a depth of
                            // 10, so the middle two coincide. The piece is placed at y = (length1
                            // + offset)·1000, which is 60 with the defaults, and 5 down in z.
                            MAParallelopipe myParallelopipe = new MAParallelopipe(0, 9, 18, 0, 18, 0, 0, -9, 10);
                            MALinkShape myLinkShape2 = new MALinkShape((length1 + radius2) * 1000);
                            myParallelopipe.Transf = Matrix4d.CreateTranslation(0, length1 * 1000 + offset * 1000, -5);
                            _link.ShapesList.Add(myParallelopipe);
                            myLinkShape2.Transf = Matrix4d.CreateRotationZ(Math.PI / 2) * Matrix4d.CreateTranslation(0, length1 * 1000 + offset * 1000, 0);
                            _link.ShapesList.Add(myLinkShape2);
                            break;
                        case "Link 4":
                            MACube myCube1 = new MACube(20, 20, 40);
                            MACube myCube2 = new MACube(20, 20, 40);
                            myCube1.Transf = Matrix4d.CreateTranslation(0, 0, 25);
                            _link.ShapesList.Add(myCube1);
                            myCube2.Transf = Matrix4d.CreateTranslation(-(length1 + radius2) * 1000 - 40, offset * 1000, -10);
                            _link.ShapesList.Add(myCube2);
                            break;
                    }
                    break;
                case 3:
                    this.angle = Math.Asin((radius1 - radius2) / length1);
                    x1 = 1000 * radius1 * Math.Sin(angle);
                    y1 = 1000 * radius1 * Math.Cos(angle);
                    x2 = 1000 * (length1 + radius2 * Math.Sin(angle));
                    y2 = 1000 * radius2 * Math.Cos(angle);
                    // Rod length in metres, from height and offset. With both at their default of
                    // 0 it is √(0.08² + 0) = 0.08, drawn as 80.
                    double length = Math.Sqrt((height - radius1 - 0.020) * (height - radius1 - 0.020) + offset * offset);
                    switch (_link.Name)
                    {
                        case "Link 1":
                            MACylinder mycylinder1 = new MACylinder(radius1 * 1000, 20);
                            MACylinder mycylinder2 = new MACylinder(radius2 * 1000, 20);
                            MAParallelopipe myParallelopipe1 = new MAParallelopipe(x1, y1, x2, y2, x2, -y2, x1, -y1, 20);
                            MAPinShape myPinShape1 = new MAPinShape(65, radius1 * 1000 / 9);

                            mycylinder1.Transf = Matrix4d.Identity;
                            _link.ShapesList.Add(mycylinder1);
                            mycylinder2.Transf = Matrix4d.CreateTranslation(length1 * 1000, 0, 0);
                            _link.ShapesList.Add(mycylinder2);
                            myParallelopipe1.Transf = Matrix4d.Identity;
                            _link.ShapesList.Add(myParallelopipe1);
                            myPinShape1.Transf = Matrix4d.CreateTranslation(0, 0, 30);
                            _link.ShapesList.Add(myPinShape1);
                            break;
                        case "Link 2":
                            MALinkShape myLinkShape2 = new MALinkShape(length * 1000);
                            MAPinShape myPinShape21 = new MAPinShape(10, 20);
                            MAPinShape myPinShape22 = new MAPinShape(12, 5);
                            MAPinShape myPinShape23 = new MAPinShape(52, 5);

                            myLinkShape2.Transf = Matrix4d.CreateRotationZ(Math.PI / 2);
                            _link.ShapesList.Add(myLinkShape2);
                            // This pin and the next both sit at x = −length·1000, which is −80
                            // with the defaults, and they differ by 10 in z.
                            myPinShape21.Transf = Matrix4d.CreateTranslation(-length * 1000, 0, 10);
                            _link.ShapesList.Add(myPinShape21);
                            myPinShape22.Transf = Matrix4d.CreateTranslation(-length * 1000, 0, 0);
                            _link.ShapesList.Add(myPinShape22);
                            myPinShape23.Transf = Matrix4d.CreateTranslation(0, 0, -20);
                            _link.ShapesList.Add(myPinShape23);
                            break;
                        case "Link 4":
                            MACube myCube1 = new MACube(20, 20, 40);
                            MACube myCube2 = new MACube(20, 20, 40);
                            myCube1.Transf = Matrix4d.CreateTranslation(0, 0, 25);
                            _link.ShapesList.Add(myCube1);
                            // Placed at x = −height·1000, which is 0 with the default height.
                            myCube2.Transf = Matrix4d.CreateTranslation(-height * 1000, offset * 1000, -47);
                            _link.ShapesList.Add(myCube2);
                            break;
                    }
                    break;
            }

            //   STAGE 2
            _link.CoordSysList = new List<MACoordSys>();
            // Coordinate System 0
            cSys0 = new MACoordSys();
            // Frames are built for every link, whether or not a shape case matched.
            cSys0.Transf = Matrix4d.Identity;
            _link.CoordSysList.Add(cSys0);

            // Coordinate System 1
            cSys1 = new MACoordSys();
            T = Matrix4d.CreateTranslation(_length, 0, 0);
            cSys1.Transf = T;
            _link.CoordSysList.Add(cSys1);

        }

        /// <summary>
        /// The range is in degrees. The simulation methods multiply each input value by π/180, so
        /// 0–360 spans one turn, 0 to 2π rad.
        /// </summary>
        public override void DetermineInputJointRange()
        {
            this.inputJoint = this.joint1;
            this.inputJoint.JointValueMin = 0;
            this.inputJoint.JointValueMax = 360;
        }

        /// <summary>
        /// Derives joint 2, joint 3 and link motion from the input joint's samples. Sample i of the
        /// input's value, velocity and acceleration lists forms one state, so the latter two lists
        /// need at least as many entries as the first. Every list here is appended to and none is
        /// cleared, so each call adds a full set of entries after any already present.
        /// </summary>
        protected override void PopulateOtherJointsTrajectory()
        {
            switch (this.variantType)
            {
                case 1:
                    for (int i = 0; i < this.inputJoint.JointValueList.Count; i++)
                    {
                        // Degrees to radians. Velocity and acceleration use the same π/180 factor.
                        double input_q = this.inputJoint.JointValueList[i] * Math.PI / 180;
                        double input_qd = this.inputJoint.JointVelocityList[i] * Math.PI / 180;
                        double input_qdd = this.inputJoint.JointAccelerationList[i] * Math.PI / 180;

                        // Zero vector reused for every entry that has no motion.
                        MAVector gp = new MAVector(0, 0);
                        // Dwell test: from 0 to π/2 + angle, and from 3π/2 − angle on, the
                        // follower rests on the base circle and joint 3 stays at 0. With defaults
                        // this is 0–120° and 240°–360°. It relies on angle having been set by
                        // the shape build.
                        if ((input_q >= 0 & input_q <= Math.PI / 2 + angle) || input_q >= 3 * Math.PI / 2 - angle)
                        {
                            // During the dwell the lift and both of its derivatives are exactly 0.
                            this.joint3.JointValueList.Add(0);
                            this.joint3.JointVelocityList.Add(0);
                            this.joint3.JointAccelerationList.Add(0);

                            // Link 4 rests at (length1, radius1), which is (0.06, 0.06) m with the
                            // defaults.
                            MAVector link4_globalPos = new MAVector(length1, radius1);
                            this.link4.LinkLinearPosList.Add(link4_globalPos);
                            this.link4.LinkLinearVelocityList.Add(gp);
                            this.link4.LinkLinearAcclList.Add(gp);
                        }
                        else
                        {
                            // The face rests on the nose, radius2 − length1·cos q from the axis, so
                            // its lift above the base circle is s = radius2 − radius1 − length1·cos q,
                            // 0 at the end of the dwell, where sin(angle) = (radius1 − radius2)/length1.
                            // The next two lines are its first and second time derivatives. At q =
                            // π: 0.03 − 0.06 + 0.06 = 0.03 m.
                            this.joint3.JointValueList.Add(radius2 - radius1 - length1 * Math.Cos(input_q));
                            this.joint3.JointVelocityList.Add(length1 * input_qd * Math.Sin(input_q));
                            // At q = π the velocity is 0 and the acceleration is −0.06·qd². This
                            // is the peak of the lift.
                            this.joint3.JointAccelerationList.Add(length1 * input_qdd * Math.Sin(input_q) + length1 * input_qd * input_qd * Math.Cos(input_q));

                            // x is fixed at length1; y sits 0.008 m below radius1 plus the lift.
                            MAVector link4_globalPos = new MAVector(length1, radius1 - 0.008 + radius2 - radius1 - length1 * Math.Cos(input_q));
                            // Velocity and acceleration act along y only, since x stays at
                            // length1.
                            MAVector link4_globalVelocity = new MAVector(0, length1 * input_qd * Math.Sin(input_q));
                            MAVector link4_globalAccl = new MAVector(0, length1 * input_qdd * Math.Sin(input_q) + length1 * input_qd * input_qd * Math.Cos(input_q));
                            this.link4.LinkLinearPosList.Add(link4_globalPos);
                            this.link4.LinkLinearVelocityList.Add(link4_globalVelocity);
                            this.link4.LinkLinearAcclList.Add(link4_globalAccl);
                        }
                        // Joint 2 is π/2 − q, so it is π/2 at q = 0 and −π/2 at q = π. Its rates
                        // are negated to match.
                        this.joint2.JointValueList.Add(Math.PI / 2 - input_q);
                        this.joint2.JointVelocityList.Add(-input_qd);
                        this.joint2.JointAccelerationList.Add(-input_qdd);

                        // In this data link1 stays at rest at the origin, while link2 carries the
                        // input angle, velocity and acceleration.
                        this.link1.LinkAngPositonList.Add(0);
                        this.link1.LinkAngVelocityList.Add(0);
                        this.link1.LinkAngAccelerationList.Add(0);

                        this.link1.LinkLinearPosList.Add(gp);
                        this.link1.LinkLinearVelocityList.Add(gp);
                        this.link1.LinkLinearAcclList.Add(gp);

                        this.link2.LinkAngPositonList.Add(input_q);
                        this.link2.LinkAngVelocityList.Add(input_qd);
                        this.link2.LinkAngAccelerationList.Add(input_qdd);

                        this.link4.LinkAngPositonList.Add(0);
                        this.link4.LinkAngVelocityList.Add(0);
                        this.link4.LinkAngAccelerationList.Add(0);

                        // input_q is shifted here, so any code added below sees q + π/2 rather
                        // than the input angle. The shifted angle places joint 2 on the radius1
                        // circle measured from +y, so at q = 0 it is (0, 0.06) m. The next two
                        // vectors are its time derivatives at angular rate input_qd.
                        input_q = input_q + Math.PI / 2;
                        MAVector joint2_globalPos = new MAVector(radius1*Math.Cos(input_q), radius1*Math.Sin(input_q));
                        MAVector joint2_globalVelocity = new MAVector(-radius1 * input_qd * Math.Sin(input_q), radius1 * input_qd * Math.Cos(input_q));
                        MAVector joint2_globalAccl = new MAVector(-radius1 * input_qdd * Math.Sin(input_q) - radius1*input_qd*input_qd*Math.Cos(input_q), radius1*input_qdd*Math.Cos(input_q)-radius1*input_qd*input_qd*Math.Sin(input_q));
                        this.link2.LinkLinearPosList.Add(joint2_globalPos);
                        this.link2.LinkLinearVelocityList.Add(joint2_globalVelocity);
                        this.link2.LinkLinearAcclList.Add(joint2_globalAccl);
                    }
                    break;
                case 2:
                    // The contact bounds of PopulatePartsSimData case 2. d is the knife edge's
                    // distance from the cam axis along the follower line, and dd and ddd are its
                    // first and second derivatives by the cam angle.
                    double length3 = Math.Sqrt(length1 * length1 + radius2 * radius2 - 2 * length1 * radius2 * Math.Cos(angle + Math.PI / 2));
                    double beta = Math.Asin(Math.Sin(angle + Math.PI / 2) * radius2 / length3);
                    // alpha2 = atan2(offset, radius1) pulls the end of the dwell earlier as offset
                    // grows. It is 0 when offset is 0.
                    double alpha2 = Math.Atan2(offset, radius1);
                    // Distance along the follower line to the base circle, 0.06 m with offset 0.
                    // Math.Sqrt gives NaN once offset exceeds radius1.
                    double dwell = Math.Sqrt(radius1 * radius1 - offset * offset);
                    for (int i = 0; i < this.inputJoint.JointValueList.Count; i++)
                    {
                        double input_q = this.inputJoint.JointValueList[i] * Math.PI / 180;
                        double input_qd = this.inputJoint.JointVelocityList[i] * Math.PI / 180;
                        double input_qdd = this.inputJoint.JointAccelerationList[i] * Math.PI / 180;

                        MAVector gp = new MAVector(0, 0);
                        double d, dd, ddd;
                        // With the defaults the dwell is q < 120° or q ≥ 240°, and the nose test
                        // below covers 160.9° up to 199.1°.
                        if ((input_q >= 0 & input_q < Math.PI / 2 + angle - alpha2) || input_q >= 3 * Math.PI / 2 - Math.Asin(offset / radius1) - angle)
                        {
                            // The distance stays at the constant dwell, so the lift and both
                            // derivatives are 0.
                            d = dwell;
                            dd = 0;
                            ddd = 0;
                        }
                        else if (input_q >= Math.PI - beta - Math.Asin(offset / length3) && input_q < Math.PI - Math.Asin(offset / length3) + beta)
                        {
                            // Nose: both nose ranges there give d = −length1·cos q + √(radius2² − u²)
                            // with u = length1·sin q − offset.
                            double u = length1 * Math.Sin(input_q) - offset;
                            double du = length1 * Math.Cos(input_q);
                            double root = Math.Sqrt(radius2 * radius2 - u * u);
                            d = -length1 * Math.Cos(input_q) + root;
                            // Differentiating d by q: −length1·cos q gives length1·sin q, and the
                            // root gives −u·du/root. Math.Sqrt gives NaN when |u| exceeds radius2.
                            dd = length1 * Math.Sin(input_q) - u * du / root;
                            // Worked through at q = π with offset 0: u = 0 and root = 0.03, so d =
                            // 0.06 + 0.03 = 0.09 m, dd = 0 and ddd = −0.06 − 0.0036/0.03 = −0.18.
                            ddd = du - (du * du - u * length1 * Math.Sin(input_q)) / root - (u * du) * (u * du) / (root * root * root);
                        }
                        else
                        {
                            // Flanks: d = radius1/cos θ + offset·tan θ, with the falling flank's θ
                            // taken negative from 3π/2 − angle.
                            double theta = input_q < Math.PI - Math.Asin(offset / length3) ? input_q - Math.PI / 2 - angle : input_q - 3 * Math.PI / 2 + angle;
                            // Rising flank example with the defaults at q = 140°: theta = 140° −
                            // 90° − 30° = 20°, so d = 0.06/cos 20° ≈ 0.0639 m, a lift of about
                            // 0.0039 m.
                            d = radius1 / Math.Cos(theta) + offset * Math.Tan(theta);
                            dd = (radius1 * Math.Sin(theta) + offset) / (Math.Cos(theta) * Math.Cos(theta));
                            ddd = (radius1 * (1 + Math.Sin(theta) * Math.Sin(theta)) + 2 * offset * Math.Sin(theta)) / Math.Pow(Math.Cos(theta), 3);
                        }
                        // Lift from the base circle, as the follower moves on screen.
                        this.joint3.JointValueList.Add(d - dwell);
                        // Chain rule from derivatives by the cam angle to time derivatives:
                        // velocity is dd·qd and acceleration is ddd·qd² + dd·qdd.
                        this.joint3.JointVelocityList.Add(dd * input_qd);
                        this.joint3.JointAccelerationList.Add(ddd * input_qd * input_qd + dd * input_qdd);

                        // Joint 3 gets the lift d − dwell, but link 4's y is the full distance d,
                        // at fixed x = length1.
                        MAVector link4_globalPos = new MAVector(length1, d);
                        MAVector link4_globalVelocity = new MAVector(0, dd * input_qd);
                        MAVector link4_globalAccl = new MAVector(0, ddd * input_qd * input_qd + dd * input_qdd);
                        this.link4.LinkLinearPosList.Add(link4_globalPos);
                        this.link4.LinkLinearVelocityList.Add(link4_globalVelocity);
                        this.link4.LinkLinearAcclList.Add(link4_globalAccl);

                        // Joint 2 and the link data below use the same formulas as the flat-face
                        // case.
                        this.joint2.JointValueList.Add(Math.PI / 2 - input_q);
                        this.joint2.JointVelocityList.Add(-input_qd);
                        this.joint2.JointAccelerationList.Add(-input_qdd);

                        this.link1.LinkAngPositonList.Add(0);
                        this.link1.LinkAngVelocityList.Add(0);
                        this.link1.LinkAngAccelerationList.Add(0);

                        this.link1.LinkLinearPosList.Add(gp);
                        this.link1.LinkLinearVelocityList.Add(gp);
                        this.link1.LinkLinearAcclList.Add(gp);

                        this.link2.LinkAngPositonList.Add(input_q);
                        this.link2.LinkAngVelocityList.Add(input_qd);
                        this.link2.LinkAngAccelerationList.Add(input_qdd);

                        this.link4.LinkAngPositonList.Add(0);
                        this.link4.LinkAngVelocityList.Add(0);
                        this.link4.LinkAngAccelerationList.Add(0);

                        // input_q is shifted by π/2 here as in the flat-face case, which places
                        // joint 2 on the radius1 circle.
                        input_q = input_q + Math.PI / 2;
                        MAVector joint2_globalPos = new MAVector(radius1*Math.Cos(input_q), radius1*Math.Sin(input_q));
                        MAVector joint2_globalVelocity = new MAVector(-radius1 * input_qd * Math.Sin(input_q), radius1 * input_qd * Math.Cos(input_q));
                        MAVector joint2_globalAccl = new MAVector(-radius1 * input_qdd * Math.Sin(input_q) - radius1*input_qd*input_qd*Math.Cos(input_q), radius1*input_qdd*Math.Cos(input_q)-radius1*input_qd*input_qd*Math.Sin(input_q));
                        this.link2.LinkLinearPosList.Add(joint2_globalPos);
                        this.link2.LinkLinearVelocityList.Add(joint2_globalVelocity);
                        this.link2.LinkLinearAcclList.Add(joint2_globalAccl);
                    }
                    break;
            }

        }

        /// <summary>
        /// Builds one transform per input sample for link1, link2 and link4, appended in that order
        /// so that index i lines up across the three lists. link1 turns by the input angle about Z,
        /// and link4 keeps a zero translation. link2 moves along −x by the current contact distance
        /// in millimetres plus a fixed amount, with y at −length1·1000 and z at 10. It reads
        /// joint1's values in degrees (the same joint as inputJoint) and, like the trajectory
        /// method, appends without clearing.
        /// </summary>
        protected override void PopulatePartsSimData()
        {
            switch (this.variantType)
            {
                case 1:
                    for (int i = 0; i < this.inputJoint.JointValueList.Count; i++)
                    {
                        double input_q = this.joint1.JointValueList[i] * Math.PI / 180;
                        Matrix4d T1, T2, T3;

                        if ((input_q >= 0 & input_q <= Math.PI / 2 + angle) || input_q >= 3 * Math.PI / 2 - angle)
                        {
                            Vector3d transl1 = new Vector3d(0, 0, 0);
                            // Dwell: (−radius1·1000 − 8, −length1·1000, 10) = (−68, −60, 10).
                            Vector3d transl2 = new Vector3d(-radius1 * 1000 - 8, -length1 * 1000, 10);
                            Vector3d transl3 = new Vector3d(0, 0, 0);
                            T1 = Matrix4d.CreateRotationZ(input_q);
                            T3 = Matrix4d.CreateTranslation(transl3);
                            T2 = Matrix4d.CreateTranslation(transl2);
                        }
                        else
                        {
                            Vector3d transl1 = new Vector3d(0, 0, 0);
                            // sin(q − π/2) = −cos q, so x = −(radius2 − length1·cos q)·1000 − 8.
                            // That gives −68 at q = 120°, matching the dwell, and −98 at q = π,
                            // which is 30 further along −x and matches the 0.03 m lift of joint 3.
                            Vector3d transl2 = new Vector3d(-radius2 * 1000 - 8 - length1 * 1000 * Math.Sin(input_q - Math.PI / 2), -length1 * 1000, 10);
                            Vector3d transl3 = new Vector3d(0, 0, 0);
                            T1 = Matrix4d.CreateRotationZ(input_q);
                            T3 = Matrix4d.CreateTranslation(transl3);
                            T2 = Matrix4d.CreateTranslation(transl2);
                        }

                        this.link1.SimDataTransF.Add(T1);
                        this.link2.SimDataTransF.Add(T2);
                        this.link4.SimDataTransF.Add(T3);
                    }
                    break;
                case 2:
                    // length3 is the distance from the cam axis to the point where the flank meets
                    // the nose circle, by the law of cosines with cos(angle + π/2) = −sin(angle).
                    // Defaults: sqrt(60² + 30² + 2·60·30·0.5) ≈ 79.37 mm, which is also the
                    // length of (x2, y2).
                    double length3 = Math.Sqrt(length1 * length1 + radius2 * radius2 - 2 * length1 * radius2 * Math.Cos(angle + Math.PI / 2));
                    // Law of sines: beta is the angle at the cam axis between the axis–nose line
                    // and that flank end point. Defaults: asin(0.8660·30/79.37) ≈ 0.3335 rad
                    // (19.1°).
                    double beta = Math.Asin(Math.Sin(angle + Math.PI / 2) * radius2 / length3);
                    double alpha = Math.Acos(offset / length3) - beta;
                    double alpha1 = Math.Acos(offset / length3) + beta;
                    // As in the trajectory, alpha2 moves the end of the dwell and is 0 when offset
                    // is 0.
                    double alpha2 = Math.Atan2(offset, radius1);
                    for (int i = 0; i < this.inputJoint.JointValueList.Count; i++)
                    {
                        double input_q = this.joint1.JointValueList[i] * Math.PI / 180;
                        Matrix4d T1, T2, T3;

                        // The six ranges split the turn by what the knife edge touches: base
                        // circle, rising flank, nose on one side, nose on the other, falling
                        // flank, then base circle again. With offset 0 the bounds are 120°,
                        // 160.9°, 180°, 199.1° and 240°. Math.Asin returns NaN for arguments
                        // above 1, so offset must stay within radius1, length3 and length1 +
                        // radius2.
                        if ((input_q >= 0 & input_q < Math.PI / 2 + angle - alpha2) || input_q >= 3 * Math.PI / 2 - Math.Asin(offset / radius1) - angle)
                        {
                            Vector3d transl1 = new Vector3d(0, 0, 0);
                            // Dwell: x = −√(radius1² − offset²)·1000 − 17, which is −77 with the
                            // defaults. Every branch here adds the same 17, so only the contact
                            // distance moves link2.
                            Vector3d transl2 = new Vector3d(-Math.Sqrt(radius1 * radius1 - offset * offset) * 1000 - 17, -length1 * 1000, 10);
                            Vector3d transl3 = new Vector3d(0, 0, 0);
                            T1 = Matrix4d.CreateRotationZ(input_q);
                            T3 = Matrix4d.CreateTranslation(transl3);
                            T2 = Matrix4d.CreateTranslation(transl2);

                            this.link1.SimDataTransF.Add(T1);
                            this.link2.SimDataTransF.Add(T2);
                            this.link4.SimDataTransF.Add(T3);
                        }
                        else if (input_q >= Math.PI / 2 + angle - alpha2 && input_q <= Math.PI - beta - Math.Asin(offset / length3))
                        {
                            Vector3d transl1 = new Vector3d(0, 0, 0);
                            Vector3d transl2 = new Vector3d(0, 0, 0);
                            // With offset 0, theta is 0 at the start of this range, giving a
                            // distance of radius1 as in the dwell. At 160.9° theta is 40.9°, and
                            // 0.06/cos 40.9° ≈ 0.0794 m, about length3, which is where the nose
                            // branch takes over.
                            double theta = input_q - Math.PI / 2 - angle;
                            transl2 = new Vector3d(-((radius1 / Math.Cos(theta)) + offset * Math.Tan(theta)) * 1000 - 17, -length1 * 1000, 10);
                            Vector3d transl3 = new Vector3d(0, 0, 0);
                            T1 = Matrix4d.CreateRotationZ(input_q);
                            T3 = Matrix4d.CreateTranslation(transl3);
                            T2 = Matrix4d.CreateTranslation(transl2);

                            this.link1.SimDataTransF.Add(T1);
                            this.link2.SimDataTransF.Add(T2);
                            this.link4.SimDataTransF.Add(T3);
                        }
                        else if (input_q >= Math.PI - beta - Math.Asin(offset / length3) && input_q < Math.PI - Math.Asin(offset/(length1+radius2)))
                        {
                            Vector3d transl1 = new Vector3d(0, 0, 0);
                            Vector3d transl2 = new Vector3d(0, 0, 0);
                            // The nose is split at π − asin(offset/(length1 + radius2)), which is
                            // π when offset is 0. Here radius2·cos(asin(u/radius2)) = √(radius2² −
                            // u²) with u = length1·sin q − offset, and −length1·cos(π − q) =
                            // length1·cos q. So x = −d·1000 − 17, with d from the trajectory's
                            // nose formula. At q = π this is −(0.06 + 0.03)·1000 − 17 = −107.
                            transl2 = new Vector3d(-length1 * Math.Cos(Math.PI-input_q) * 1000 - radius2 * Math.Cos(Math.Asin((length1 * Math.Sin(input_q) - offset) / radius2)) * 1000 - 17, -length1 * 1000, 10);
                            Vector3d transl3 = new Vector3d(0, 0, 0);
                            T1 = Matrix4d.CreateRotationZ(input_q);
                            T3 = Matrix4d.CreateTranslation(transl3);
                            T2 = Matrix4d.CreateTranslation(transl2);

                            this.link1.SimDataTransF.Add(T1);
                            this.link2.SimDataTransF.Add(T2);
                            this.link4.SimDataTransF.Add(T3);
                        }
                        else if (input_q >= Math.PI - Math.Asin(offset / (length1 + radius2)) && input_q < Math.PI - Math.Asin(offset / length3) + beta)
                        {
                            Vector3d transl1 = new Vector3d(0, 0, 0);
                            Vector3d transl2 = new Vector3d(0, 0, 0);
                            double theta = input_q - Math.PI;
                            // With theta = q − π, length1·sin θ + offset = −u and
                            // radius2·sin(acos(−u/radius2)) = √(radius2² − u²). This branch
                            // therefore yields the same distance as the one above, and the two
                            // meet without a jump at π.
                            transl2 = new Vector3d(-length1 * Math.Cos(theta) * 1000 - radius2 * Math.Sin(Math.Acos((length1 * Math.Sin(theta)+offset)/radius2)) * 1000 - 17, -length1 * 1000, 10);
                            Vector3d transl3 = new Vector3d(0, 0, 0);
                            T1 = Matrix4d.CreateRotationZ(input_q);
                            T3 = Matrix4d.CreateTranslation(transl3);
                            T2 = Matrix4d.CreateTranslation(transl2);

                            this.link1.SimDataTransF.Add(T1);
                            this.link2.SimDataTransF.Add(T2);
                            this.link4.SimDataTransF.Add(T3);
                        }
                        else if (input_q >= Math.PI - Math.Asin(offset / length3) + beta && input_q < 3 * Math.PI / 2 - Math.Asin(offset / radius1) - angle)
                        {
                            Vector3d transl1 = new Vector3d(0, 0, 0);
                            Vector3d transl2 = new Vector3d(0, 0, 0);
                            // theta counts down to 0 at 3π/2 − angle, which is 240° with the
                            // defaults, where the distance returns to radius1. The offset term
                            // changes sign because theta is measured the other way from the rising
                            // flank.
                            double theta = 3 * Math.PI / 2 - angle - input_q;
                            transl2 = new Vector3d(-((radius1 / Math.Cos(theta)) - offset * Math.Tan(theta)) * 1000 - 17, -length1 * 1000, 10);
                            Vector3d transl3 = new Vector3d(0, 0, 0);
                            T1 = Matrix4d.CreateRotationZ(input_q);
                            T3 = Matrix4d.CreateTranslation(transl3);
                            T2 = Matrix4d.CreateTranslation(transl2);

                            this.link1.SimDataTransF.Add(T1);
                            this.link2.SimDataTransF.Add(T2);
                            this.link4.SimDataTransF.Add(T3);
                        }
                        else
                        {
                            Vector3d transl1 = new Vector3d(0, 0, 0);
                            Vector3d transl2 = new Vector3d(0, 0, 0);
                            // Reached only by an angle that passes none of the tests above, for
                            // instance a negative input with the default sizes.
                            transl2 = new Vector3d(-((radius1 / Math.Cos(-input_q-alpha2+(3 * Math.PI / 2 - angle)))) * 1000 - 17, -length1 * 1000, 10);
                            Vector3d transl3 = new Vector3d(0, 0, 0);
                            T1 = Matrix4d.CreateRotationZ(input_q);
                            T3 = Matrix4d.CreateTranslation(transl3);
                            T2 = Matrix4d.CreateTranslation(transl2);

                            this.link1.SimDataTransF.Add(T1);
                            this.link2.SimDataTransF.Add(T2);
                            this.link4.SimDataTransF.Add(T3);
                        }
                    }
                    break;
            }

        }
        /// <summary>
        /// Adds no data for this mechanism.
        /// </summary>
        protected override void PopulateIDynData()
        {
        }
    }
}
