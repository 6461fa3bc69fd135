/*
 * Models a pantograph as four links and five revolute joints driven through joint1, turning a
 * sampled input angle into link angles, joint values, point kinematics and render transforms. The
 * constructor fixes the lengths, derives length4 and scaleFactor, builds the parts and joints,
 * then calls UpdateMechanism. UpdateMechanism draws the link shapes, sets the input range to 0–100
 * degrees and then calls ComputeSimData. PopulateOtherJointsTrajectory fills each part's and
 * joint's lists step by step from the input joint's value, velocity and acceleration lists.
 * PopulatePartsSimData reads joint2 and joint3 values back to place the links and to fill the
 * shared trace point lists.
 */
namespace MAModel
{
    public class PantographMechanism: MAAssembly
    {
        //Constants
        protected const double pi = System.Math.PI;

        //Variables
        protected double length1, length2, length3, length4,
                         length5, length6, scaleFactor;
        protected MAPart link1, link2, link3, link4;
        protected MAJoint joint1,joint2, joint3, joint4, joint5;

        //Properties
        public double Length1 { get => length1; set => length1 = value; }
        /// <summary>
        /// The setters only store a value; length4 and scaleFactor are derived once in the
        /// constructor, and no shape or kinematics is rebuilt until UpdateMechanism runs again.
        /// </summary>
        public double Length2 { get => length2; set => length2 = value; }
        public double Length3 { get => length3; set => length3 = value; }
        public double Length4 { get => length4; set => length4 = value; }
        public double ScaleFactor { get => scaleFactor; set => scaleFactor = value; }

        //cosntructor
        public PantographMechanism()
        {
            name = "Pantograph Mechanism";


            dof = 1;

            //Dimensions
            length1 = 0.06;
            length2 = 0.08;
            length3 = 0.1;
            // Law of cosines in an isosceles triangle with two sides length3 and base length1:
            // cos(angle_1) = (0.01 + 0.01 − 0.0036) / 0.02 = 0.82, so angle_1 is about 0.61 rad.
            double angle_1 = System.Math.Acos((-length1 * length1 + length3 * length3 + length3 * length3) / (2 * length3 * length3));
            // The length3 terms cancel, leaving acos(length1 / (2 · length3)) = acos(0.3), about
            // 1.27 rad, the base angle of that same triangle.
            double angle_2 = System.Math.Acos((-length3 * length3 + length3 * length3 + length1 * length1) / (2 * length1 * length3));
            // The square root is the base of an isosceles triangle with sides length2 and apex
            // angle_1: sqrt(0.0128 · 0.18) = 0.048, so length4 = 0.048 + 0.06 = 0.108.
            length4 = System.Math.Sqrt(2 * length2 * length2 - 2 * length2 * length2 * System.Math.Cos(angle_1)) + length1;
            // With the defaults this gives (0.108 · 0.3 + 0.18 · 0.82) / 0.1 = 1.8.
            scaleFactor = (length4 * System.Math.Cos(angle_2) + (length3 + length2) * System.Math.Cos(angle_1)) / length3;
            
            //Populates Links and Joints
            PopulateLinksAndJoints();

            //First Joint is an input joint, can be changed
            inputJoint = joint1;

            //You may put intial traj by separate function
            UpdateMechanism();
        }

        
        // initializing links and joints as well
        protected void PopulateLinksAndJoints()
        {
            //Local variable
            partsList = new System.Collections.Generic.List<MAPart>();
            jointsList = new System.Collections.Generic.List<MAJoint>();

            link1 = new MAPart();
            link1.Name = "Link 1";

            link2 = new MAPart();
            link2.Name = "Link 2";

            link3 = new MAPart();
            link3.Name = "Link 3";

            link4 = new MAPart();
            link4.Name = "Link 4";

            //Adding link to partlist
            partsList.Add(link1);
            partsList.Add(link2);
            partsList.Add(link3);
            partsList.Add(link4);

            // joint1 becomes the input joint; PopulateOtherJointsTrajectory reads its value,
            // velocity and acceleration lists but never writes them.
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

            // joint5 joins the same two parts as joint4, and PopulateOtherJointsTrajectory gives
            // both the same relative angle, beta − alpha.
            joint5 = new MARevoluteJoint();
            joint5.ComponentA = link4;
            joint5.ComponentB = link1;
            joint5.Name = "Joint 5";

            //Adding joint to jointlist
            jointsList.Add(joint1);
            jointsList.Add(joint2);
            jointsList.Add(joint3);
            jointsList.Add(joint4);
            jointsList.Add(joint5);
        }

        //To implement UpdateMechansim to call all the functions to sttart the simulation
        public override void UpdateMechanism()
        {
            //To draw shape for simulation
            PopulateLinksShape();

            //To define user defined input joint range
            DetermineInputJointRange();

            //To calculate simulation data
            ComputeSimData();
        }

        //Overriding the method
        public override void PopulateLinksShape()
        {
            //Initializing color for each link
            link1.Color = System.Drawing.Color.DarkOrange;
            link2.Color = System.Drawing.Color.Red;
            link3.Color = System.Drawing.Color.Green;
            link4.Color = System.Drawing.Color.Blue;

            //To populate individual link
            PopulateEachLinkShape(link1, length1 * 1000);
            PopulateEachLinkShape(link2, length2 * 1000);
            // Link 3 is drawn as length3 + length2, 180 mm by default, the same distance from the
            // origin to point D that the kinematics uses.
            PopulateEachLinkShape(link3, length3 * 1000 + length2 * 1000);
            PopulateEachLinkShape(link4, length4 * 1000);

            //To populate 3D model
            Populate3DModel();
        }

        //To populate each and individual link
        protected void PopulateEachLinkShape(MAPart _link, double _length)
        {
            _link.ShapesList = new System.Collections.Generic.List<ValreNex.MAShape>();

            // Shapes are chosen by the part's Name, so renaming a link changes what is drawn: a
            // name outside these four cases leaves ShapesList empty, though both coordinate
            // systems are still added.
            switch (_link.Name)
            {
                case "Link 1":
                case "Link 2":
                case "Link 3":
                    var link_shape = new ValreNex.MALinkShape(_length);
                    var pinA = new ValreNex.MAPinShape(10.0, 5.0);
                    var pinB = new ValreNex.MAPinShape(10.0, 5.0);

                    link_shape.Transf = OpenTK.Matrix4d.Identity;
                    _link.ShapesList.Add(link_shape);

                    pinA.Transf = OpenTK.Matrix4d.Identity;
                    _link.ShapesList.Add(pinA);


                    // Pin B is moved _length along the local Y axis; pin A stays at the local
                    // origin.
                    pinB.Transf = OpenTK.Matrix4d.CreateTranslation(0, _length, 0);
                    _link.ShapesList.Add(pinB);
                    break;
                // Link 4 gets the bar and a single pin at its origin, with no second pin.
                case "Link 4":
                    link_shape = new ValreNex.MALinkShape(_length);
                    pinA = new ValreNex.MAPinShape(10.0, 5.0);
                    
                    link_shape.Transf = OpenTK.Matrix4d.Identity;
                    _link.ShapesList.Add(link_shape);

                    pinA.Transf = OpenTK.Matrix4d.Identity;
                    _link.ShapesList.Add(pinA);                   
                    break;
            }
            _link.CoordSysList = new System.Collections.Generic.List<MACoordSys>();

            var coordA = new MACoordSys();
            coordA.Transf = OpenTK.Matrix4d.Identity;
            _link.CoordSysList.Add(coordA);

            var coordB = new MACoordSys();
            // The second coordinate system is offset _length along the local X axis.
            var tran_Mat = OpenTK.Matrix4d.CreateTranslation(_length, 0, 0);
            coordB.Transf = tran_Mat;
            _link.CoordSysList.Add(coordB);
        }

        //Overriding method to set input joint range
        public override void DetermineInputJointRange()
        {
            // inputJoint is reassigned on every call, so this range always applies to joint1.
            inputJoint = joint1;
            inputJoint.JointValueMin = 0;   // in deg
            // Values are degrees, converted with pi / 180 later; widening the range can push the
            // triangle solution in PopulateOtherJointsTrajectory out of its defined region.
            inputJoint.JointValueMax = 100; // change according to user need
        }

        //Overriding method to populate all joint properties and trajectory
        protected override void PopulateOtherJointsTrajectory()
        {
            // Step i reads the i-th entry of the input joint's value, velocity and acceleration
            // lists, so all three must be at least as long as JointValueList.
            for (int i = 0; i < inputJoint.JointValueList.Count; i++)
            {
                //Calculation of first position, vel & acc through kinematic relation
                double th = (inputJoint.JointValueList[i] * pi / 180.0);
                double th_dot = (inputJoint.JointVelocityList[i] * pi / 180.0);
                double th_ddot = (inputJoint.JointAccelerationList[i] * pi / 180.0);

                //Calculation of length
                double LengthB = this.length1;
                double LengthX = this.length2;
                double LengthC = this.length3;
                // Point B = (G, H) moves on a circle of radius length3/2 centred at (length3,
                // −length3/2); at th = 0 it is (0.15, −0.05). The _dot and _ddot lines are its
                // time derivatives by the chain rule.
                double LengthG = LengthC + LengthC / 2 * System.Math.Cos(th);
                double LengthG_dot = -LengthC / 2 * th_dot * System.Math.Sin(th);
                double LengthG_ddot = -LengthC / 2 * th_ddot * System.Math.Sin(th) - LengthC / 2 * th_dot * th_dot * System.Math.Cos(th);
                double LengthH = -LengthC / 2 + LengthC / 2 * System.Math.Sin(th);
                double LengthH_dot = LengthC / 2 * th_dot * System.Math.Cos(th);
                double LengthH_ddot = LengthC / 2 * th_ddot * System.Math.Cos(th) - LengthC / 2 * th_dot * th_dot * System.Math.Sin(th);

                //Calculations of angles and their derivatives
                double angBA = System.Math.Sqrt(LengthG * LengthG + LengthH * LengthH);
                double angBAXD = System.Math.Atan2(LengthH, LengthG);
                // Law of cosines in the triangle of sides d, LengthB and LengthC gives the angle
                // at the origin; adding B's direction yields alpha of about 0.118 − 0.322 = −0.20
                // rad at th = 0. Math.Acos returns NaN once d leaves 0.04–0.16 m; over 0–100
                // degrees d falls from about 0.158 to about 0.091.
                double alpha = System.Math.Acos((-LengthB * LengthB + angBA * angBA + LengthC * LengthC) / (2 * angBA * LengthC)) + angBAXD;
                // Angle at B of the same triangle, shifted by B's direction and then negated on
                // the next line; at th = 0, beta is about −(0.199 + 0.322), roughly −0.52 rad.
                double beta = System.Math.Acos((-LengthC * LengthC + angBA * angBA + LengthB * LengthB) / (2 * LengthB * angBA)) - angBAXD;
                beta = -beta;

                // joint2 stores the absolute angle alpha and joints 3 to 5 the relative angle beta
                // − alpha; PopulatePartsSimData depends on this to recover beta as joint3 plus
                // joint2. Links 1 and 4 share beta, links 2 and 3 share alpha.
                joint2.JointValueList.Add(alpha);
                joint3.JointValueList.Add(beta - alpha);
                joint4.JointValueList.Add(beta - alpha);
                joint5.JointValueList.Add(beta - alpha);
                link1.LinkAngPositonList.Add(beta);
                link2.LinkAngPositonList.Add(alpha);
                link3.LinkAngPositonList.Add(alpha);
                link4.LinkAngPositonList.Add(beta);
                // alpha_dot divides by LengthC · sin(beta − alpha) and beta_dot by LengthB ·
                // cos(beta), so the rates become infinite or NaN when beta equals alpha or reaches
                // ±90 degrees; the accelerations share these denominators.
                double alpha_dot = (LengthG_dot * System.Math.Cos(beta) + LengthH_dot * System.Math.Sin(beta)) / (LengthC * System.Math.Sin(beta - alpha));
                double beta_dot = (LengthH_dot - LengthC * alpha_dot * System.Math.Cos(alpha)) / (LengthB * System.Math.Cos(beta));
                double alpha_ddot = (LengthG_ddot * System.Math.Cos(beta) + LengthH_ddot * System.Math.Sin(beta) + LengthC * alpha_dot * alpha_dot * System.Math.Cos(beta - alpha) + LengthB * beta_dot * beta_dot) / (LengthC * System.Math.Sin(beta - alpha));
                double beta_ddot = (LengthH_ddot - LengthC * alpha_ddot * System.Math.Cos(alpha) + LengthC * alpha_dot * alpha_dot * System.Math.Sin(alpha) + LengthB * beta_dot * beta_dot * System.Math.Sin(beta)) / (LengthB * System.Math.Cos(beta));

                joint2.JointVelocityList.Add(alpha_dot);
                joint3.JointVelocityList.Add(beta_dot - alpha_dot);
                joint4.JointVelocityList.Add(beta_dot - alpha_dot);
                joint5.JointVelocityList.Add(beta_dot - alpha_dot);
                link1.LinkAngVelocityList.Add(beta_dot);
                link2.LinkAngVelocityList.Add(alpha_dot);
                link3.LinkAngVelocityList.Add(alpha_dot);
                link4.LinkAngVelocityList.Add(beta_dot);
                joint2.JointAccelerationList.Add(alpha_ddot);
                joint3.JointAccelerationList.Add(beta_ddot - alpha_ddot);
                joint4.JointAccelerationList.Add(beta_ddot - alpha_ddot);
                joint5.JointAccelerationList.Add(beta_ddot - alpha_ddot);
                link1.LinkAngAccelerationList.Add(beta_ddot);
                link2.LinkAngAccelerationList.Add(alpha_ddot);
                link3.LinkAngAccelerationList.Add(alpha_ddot);
                link4.LinkAngAccelerationList.Add(beta_ddot);

                // C lies length2 from B along alpha, D lies length2 + length3 from the origin
                // along alpha, and E lies length4 from D along beta; the velocity and acceleration
                // vectors are the time derivatives of these expressions.
                MAVector link_Bpos = new MAVector(LengthG, LengthH);
                MAVector link_Cpos = new MAVector(LengthG + LengthX * System.Math.Cos(alpha), LengthH + LengthX * System.Math.Sin(alpha));
                MAVector link_Dpos = new MAVector((LengthX + LengthC) * System.Math.Cos(alpha), (LengthX + LengthC) * System.Math.Sin(alpha));
                MAVector link_Epos = new MAVector((LengthX + LengthC) * System.Math.Cos(alpha) + length4 * System.Math.Cos(beta), (LengthX + LengthC) * System.Math.Sin(alpha) + length4 * System.Math.Sin(beta));
                MAVector link_Bvel = new MAVector(LengthG_dot, LengthH_dot);
                MAVector link_Cvel = new MAVector(LengthG_dot - LengthX * alpha_dot * System.Math.Sin(alpha), LengthH_dot + LengthX * alpha_dot * System.Math.Cos(alpha));
                MAVector link_Dvel = new MAVector(-(LengthX + LengthC) * alpha_dot * System.Math.Sin(alpha), (LengthX + LengthC) * alpha_dot * System.Math.Cos(alpha));
                MAVector link_Evel = new MAVector(link_Dvel.X - length4 * beta_dot * System.Math.Sin(beta), link_Dvel.Y + length4 * beta_dot * System.Math.Cos(beta));
                MAVector link_Baccl = new MAVector(LengthG_ddot, LengthH_ddot);
                MAVector link_Caccl = new MAVector(LengthG_ddot - LengthX * alpha_ddot * System.Math.Sin(alpha) - LengthX * alpha_dot * alpha_dot * System.Math.Cos(alpha), LengthH_ddot + LengthX * alpha_ddot * System.Math.Cos(alpha) - LengthX * alpha_dot * alpha_dot * System.Math.Sin(alpha));
                MAVector link_Daccl = new MAVector(-(LengthX + LengthC) * alpha_ddot * System.Math.Sin(alpha) - (LengthX + LengthC) * alpha_dot * alpha_dot * System.Math.Cos(alpha), (LengthX + LengthC) * alpha_ddot * System.Math.Cos(alpha) - (LengthX + LengthC) * alpha_dot * alpha_dot * System.Math.Sin(alpha));
                MAVector link_Eaccl = new MAVector(link_Daccl.X - length4 * beta_ddot * System.Math.Sin(beta) - length4 * beta_dot * beta_dot * System.Math.Cos(beta), link_Daccl.Y + length4 * beta_ddot * System.Math.Cos(beta) - length4 * beta_dot * beta_dot * System.Math.Sin(beta));

                // Each link gets one point per step, link1 B through link4 E.
                link1.LinkLinearPosList.Add(link_Bpos);
                link2.LinkLinearPosList.Add(link_Cpos);
                link3.LinkLinearPosList.Add(link_Dpos);
                link4.LinkLinearPosList.Add(link_Epos);
                link1.LinkLinearVelocityList.Add(link_Bvel);
                link2.LinkLinearVelocityList.Add(link_Cvel);
                link3.LinkLinearVelocityList.Add(link_Dvel);
                link4.LinkLinearVelocityList.Add(link_Evel);
                link1.LinkLinearAcclList.Add(link_Baccl);
                link2.LinkLinearAcclList.Add(link_Caccl);
                link3.LinkLinearAcclList.Add(link_Daccl);
                link4.LinkLinearAcclList.Add(link_Eaccl);
            }
        }

        //Overriding method to populate data for simulation
        protected override void PopulatePartsSimData()
        {
            // The shared trace lists are replaced on every call, so they hold only the points of
            // the most recent mechanism to run this.
            MAGlobalClass.TracePointList = new System.Collections.Generic.List<MAPoints>();
            MAGlobalClass.TracePointList1 = new System.Collections.Generic.List<MAPoints>();
            OpenTK.Matrix4d link_1_TransF = OpenTK.Matrix4d.Identity;
            OpenTK.Matrix4d link_2_TransF, link_3_TransF, link_4_TransF, link_5_TransF;
            //Setting sim data
            for (int i = 0; i < inputJoint.JointValueList.Count; i++)
            {
                // G and H are recomputed from the input angle with the same formulas as
                // PopulateOtherJointsTrajectory rather than read from stored lists.
                double th = (inputJoint.JointValueList[i] * pi / 180.0);
                double LengthG = length3 + (length3 / 2) * System.Math.Cos(th);
                double LengthH = -(length3 / 2) + (length3 / 2) * System.Math.Sin(th);

                // joint_1 is alpha, and joint_2 is joint3's beta − alpha plus alpha, that is beta.
                double joint_1 = joint2.JointValueList[i];
                double joint_2 = joint3.JointValueList[i] + joint_1;

                // Plane points map into the 3D view in millimetres as (x, y) to (−1000·y, 1000·x);
                // this one lies length3 along alpha. The z values 20, 10, 10 and 0 stack the links
                // at separate depths.
                OpenTK.Vector3d link_1CP = new OpenTK.Vector3d(
                    -length3 * 1000 * System.Math.Sin(joint_1),
                    length3 * 1000 * System.Math.Cos(joint_1), 20);


                OpenTK.Vector3d link_2CP = new OpenTK.Vector3d(
                    -LengthH * 1000, LengthG * 1000, 10);


                OpenTK.Vector3d link_3CP = new OpenTK.Vector3d(0, 0, 10);

                OpenTK.Vector3d link_4CP = new OpenTK.Vector3d(
                    -(length3 + length2) * 1000 * System.Math.Sin(joint_1),
                    (length3 + length2) * 1000 * System.Math.Cos(joint_1), 0);


                // Each transform rotates about Z by a link angle, then translates to its anchor;
                // link_2_TransF is added to link1, and each later one to the next link.
                link_2_TransF = OpenTK.Matrix4d.CreateRotationZ(joint_2)
                    * OpenTK.Matrix4d.CreateTranslation(link_1CP);

                link_3_TransF = OpenTK.Matrix4d.CreateRotationZ(joint_1)
                    * OpenTK.Matrix4d.CreateTranslation(link_2CP);

                link_4_TransF = OpenTK.Matrix4d.CreateRotationZ(joint_1)
                    * OpenTK.Matrix4d.CreateTranslation(link_3CP);

                link_5_TransF = OpenTK.Matrix4d.CreateRotationZ(joint_2)
                    * OpenTK.Matrix4d.CreateTranslation(link_4CP);

                link1.SimDataTransF.Add(link_2_TransF);
                link2.SimDataTransF.Add(link_3_TransF);
                link3.SimDataTransF.Add(link_4_TransF);
                link4.SimDataTransF.Add(link_5_TransF);
                // The first trace is point B, at th = 0 the point (50, 150, 25) in millimetres.
                double x_coord = -LengthH * 1000;
                double y_coord = LengthG * 1000;
                double z_coord = 25.0;

                MAPoints _point = new MAPoints(x_coord, y_coord, z_coord);
                MAGlobalClass.TracePointList.Add(_point);

                // The second trace is point E, length2 + length3 along alpha plus length4 along
                // beta, drawn at z = 5.
                x_coord = -(length3 + length2) * 1000 * System.Math.Sin(joint_1) - length4 * 1000 * System.Math.Sin(joint_2);
                y_coord = (length3 + length2) * 1000 * System.Math.Cos(joint_1) + length4 * 1000 * System.Math.Cos(joint_2);
                z_coord = 5.0;

                _point = new MAPoints(x_coord, y_coord, z_coord);
                MAGlobalClass.TracePointList1.Add(_point);                
            }
        }

        //Overriding method to populate results
        protected override void PopulateIDynData()
        {
        }
    }
}
