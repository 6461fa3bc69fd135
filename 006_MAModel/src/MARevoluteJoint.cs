/*
 * Joint that rotates about an axis. It reports degree-based unit strings and fills its plots from
 * the stored lists against the active mechanism's time list. Values are converted from radians to
 * degrees for every joint except one whose inherited name is exactly "Joint 1". Its
 * generalized-force plot is rebuilt only when force data exists; otherwise a message box is shown
 * and the old points stay.
 */
using System;
using System.Collections.Generic;
using ZedGraph;
using System.Windows.Forms;


namespace MAModel
{
    public class MARevoluteJoint : MAJoint
    {
        public MARevoluteJoint()
            : base()
        {
        }


        public override string GetJVUnit()
        {
            return "degree";
        }

        public override string GetVelocityUnit()
        {
            return "degree/s";
        }

        public override string GetAccelerationUnit()
        {
            return "degree/s^2";
        }

        public override string GetGenForceUnit()
        {
            return "N.m";
        }

        public override void PopulateGraphPlotTheta()
        {
            graphPlotTheta.PointPairList.Clear();
            int n = 0;
            List<double> time = MAGlobalClass.ActiveMechanism.timeList;
            // Each sample is paired with time[n], so timeList must be at least as long as
            // JointValueList. Converted values use j*180/π, so π/2 becomes 90.
            foreach (double j in JointValueList)
            {
                // string.Equals is ordinal and case-sensitive, so only the exact name "Joint 1" is
                // plotted unconverted; "joint 1" would still be converted.
                if (string.Equals(name, "Joint 1"))
                {
                    graphPlotTheta.PointPairList.Add(time[n], j);
                }
                else
                    graphPlotTheta.PointPairList.Add(time[n], j * 180 / Math.PI);
                n++;
            }
        }

        public override void PopulateGraphPlotThetaDot()
        {
            graphPlotThetaDot.PointPairList.Clear();
            int n = 0;
            List<double> time = MAGlobalClass.ActiveMechanism.timeList;
            // Same rule as the angle plot, applied to velocities: v*180/π, so 1 becomes about
            // 57.3.
            foreach (double v in JointVelocityList)
            {
                if (string.Equals(name, "Joint 1"))
                {
                    graphPlotThetaDot.PointPairList.Add(time[n], v);
                }
                else
                    graphPlotThetaDot.PointPairList.Add(time[n], v * 180 / Math.PI);
                n++;
            }
        }

        public override void PopulateGraphPlotThetaDDot()
        {
            graphPlotThetaDDot.PointPairList.Clear();
            int n = 0;
            List<double> time = MAGlobalClass.ActiveMechanism.timeList;
            // Same rule applied to accelerations; time[n] again needs a timeList at least as long
            // as JointAccelerationList.
            foreach (double a in JointAccelerationList)
            {
                if (string.Equals(name, "Joint 1"))
                {
                    graphPlotThetaDDot.PointPairList.Add(time[n], a);
                }
                else
                    graphPlotThetaDDot.PointPairList.Add(time[n], a * 180 / Math.PI);
                n++;
            }
        }

        public override void PopulateGraphPlotGenForce()
        {
            // An empty list means no force data was produced. The plot is not cleared in that
            // case, so it keeps whatever points it had.
            if (GenForceList.Count != 0)
            {
                graphPlotGenForce.PointPairList.Clear();
                int n = 0;
                List<double> time = MAGlobalClass.ActiveMechanism.timeList;
                foreach (double f in GenForceList)
                {
                    graphPlotGenForce.PointPairList.Add(time[n], f);
                    n++;
                }
            }
            else
            {
                MessageBox.Show("IDyn Simulation Data Does not Exist !!");
                GenForceList.Clear();
            }
        }
    }
}
