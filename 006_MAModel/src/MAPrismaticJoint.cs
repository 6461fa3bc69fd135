/*
 * Joint that slides along an axis. It reports metre-based unit strings and scales stored velocity
 * and acceleration by 0.001 for SI values. It fills its four plots by pairing each stored sample
 * with the same-index entry of the active mechanism's time list. Each Populate method clears its
 * plot first, so repeated calls replace points rather than append them.
 */
using System.Collections.Generic;
using ZedGraph;
using System.Windows.Forms;

namespace MAModel
{
    public class MAPrismaticJoint : MAJoint
    {
        public MAPrismaticJoint()
            : base()
        {
        }

        internal override double GetVelocityInSI(int _frame)
        {
            // Scales the stored sample by 0.001, so 250 at that frame gives 0.25; a frame outside
            // the list throws.
            return 0.001 * JointVelocityList[_frame];
        }

        internal override double GetAccelerationInSI(int _frame)
        {
            return 0.001 * JointAccelerationList[_frame];
        }

        public override string GetJVUnit()
        {
            return "m";
        }

        public override string GetVelocityUnit()
        {
            return "m/s";
        }

        public override string GetAccelerationUnit()
        {
            return "m/s^2";
        }

        public override string GetGenForceUnit()
        {
            return "N";
        }

        public override void PopulateGraphPlotTheta()
        {
            graphPlotTheta.PointPairList.Clear();
            int n = 0;
            List<double> time = MAGlobalClass.ActiveMechanism.timeList;
            // timeList must have at least as many entries as the value list. A shorter one throws
            // ArgumentOutOfRangeException partway through and leaves the plot partly filled.
            foreach (double p in JointValueList)
            {
                graphPlotTheta.PointPairList.Add(time[n], p);
                n++;
            }
        }

        public override void PopulateGraphPlotThetaDot()
        {
            graphPlotThetaDot.PointPairList.Clear();
            int n = 0;
            List<double> time = MAGlobalClass.ActiveMechanism.timeList;
            foreach (double v in JointVelocityList)
            {
                graphPlotThetaDot.PointPairList.Add(time[n], v);
                n++;
            }
        }

        public override void PopulateGraphPlotThetaDDot()
        {
            graphPlotThetaDDot.PointPairList.Clear();
            int n = 0;
            List<double> time = MAGlobalClass.ActiveMechanism.timeList;
            foreach (double a in JointAccelerationList)
            {
                graphPlotThetaDDot.PointPairList.Add(time[n], a);
                n++;
            }
        }

        public override void PopulateGraphPlotGenForce()
        {
            // Any exception here is caught and reported in a message box, leaving the plot partly
            // filled or empty. Examples are a missing active mechanism or a time list shorter than
            // GenForceList. An empty GenForceList just gives an empty plot with no message.
            try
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
            catch
            {
                MessageBox.Show("IDyn Simulation Data Doesnot Exist !!");
            }
        }
    }
}
