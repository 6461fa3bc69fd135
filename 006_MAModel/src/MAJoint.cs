/*
 * Base joint type that links two components through a coordinate system on each. It holds a
 * current value with a min and max, and per-frame lists of value, velocity, acceleration and
 * generalized force. Four MAGraphPlot objects hold plot data for these lists. The Populate
 * methods, unit strings and SI conversions are virtual and throw NotSupportedException here, so
 * they work only through subclasses that override them.
 */
using System;
using System.Collections.Generic;
using ZedGraph;

namespace MAModel
{
    public class MAJoint : MAObject
    {
        protected MAComponent componentA;
        protected MAComponent componentB;
        protected MACoordSys coordSysA;
        protected MACoordSys coordSysB;
        
        /// <summary>
        /// jointValue, jointValueMin and jointValueMax are plain fields; nothing here keeps
        /// jointValue within the min/max range.
        /// </summary>
        private double jointValue;
        private double jointValueMin;
        private double jointValueMax;
        /// <summary>
        /// Index is only stored; nothing in this class reads it.
        /// </summary>
        private int index;

        /// <summary>
        /// Each list holds one entry per simulation frame. The SI conversions read them by frame
        /// number, and plotting reads them in order.
        /// </summary>
        private List<double> jointValueList;
        private List<double> jointVelocityList;
        private List<double> jointAccelerationList;
        private List<double> genForceList;
        
        public MAComponent ComponentA
        {
            get
            {
                return componentA;
            }
            set
            {
                componentA = value;
            }
        }

        public MAComponent ComponentB
        {
            get
            {
                return componentB;
            }
            set
            {
                componentB = value;
            }
        }

        public MACoordSys CoordSysA
        {
            get
            {
                return coordSysA;
            }

            set
            {
                coordSysA = value;
            }
        }

        public MACoordSys CoordSysB
        {
            get
            {
                return coordSysB;
            }
            set
            {
                coordSysB = value;
            }
        }

        public int Index
        {
            get
            {
                return index;
            }
            set
            {
                index = value;
            }
        }
        public double JointValue
        {
            get
            {
                return jointValue;
            }
            set
            {
                jointValue = value;
            }
        }

        public double JointValueMax
        {
            get
            {
                return jointValueMax;
            }
            set
            {
                jointValueMax = value;
            }
        }

        public double JointValueMin
        {
            get
            {
                return jointValueMin;
            }
            set
            {
                jointValueMin = value;
            }
        }

        public List<double> JointValueList
        {
            get
            {
                return jointValueList;
            }
            set
            {
                jointValueList = value;
            }
        }

        /// <summary>
        /// Each plot is created with the joint and refilled by the matching Populate method;
        /// replacing one through its setter discards the old plot object and its points.
        /// </summary>
        protected MAGraphPlot graphPlotTheta = new MAGraphPlot();

        protected MAGraphPlot graphPlotThetaDot = new MAGraphPlot();

        protected MAGraphPlot graphPlotThetaDDot = new MAGraphPlot();

        protected MAGraphPlot graphPlotGenForce = new MAGraphPlot();

        /// <summary>
        /// Starts all four lists empty rather than null, so Count and foreach work before any
        /// simulation data is loaded.
        /// </summary>
        public MAJoint()
        {
            jointValueList = new List<double>();
            jointVelocityList= new List<double>();
            jointAccelerationList= new List<double>();
            genForceList = new List<double>();
        }

        public MAGraphPlot GraphPlotTheta
        {
            get
            {
                return graphPlotTheta;
            }
            set
            {
                graphPlotTheta = value;
            }
        }

        public MAGraphPlot GraphPlotThetaDot
        {
            get
            {
                return graphPlotThetaDot;
            }
            set
            {
                graphPlotThetaDot = value;
            }
        }

        public MAGraphPlot GraphPlotThetaDDot
        {
            get
            {
                return graphPlotThetaDDot;
            }
            set
            {
                graphPlotThetaDDot = value;
            }
        }
        
        public MAGraphPlot GraphPlotGenForce
        {
            get
            {
                return graphPlotGenForce;
            }
            set
            {
                graphPlotGenForce = value;
            }
        }

        public List<double> JointVelocityList
        {
            get
            {
                return jointVelocityList;
            }
            set
            {
                jointVelocityList = value;
            }
        }

        public List<double> JointAccelerationList
        {
            get
            {
                return jointAccelerationList;
            }
            set
            {
                jointAccelerationList = value;
            }
        }

        public List<double> GenForceList
        {
            get
            {
                return genForceList;
            }
            set
            {
                genForceList = value;
            }
        }

        /// <summary>
        /// Unit strings for plot labels. The prismatic and revolute joints override them, and
        /// calling them on a plain MAJoint throws.
        /// </summary>
        public virtual string GetJVUnit()
        {
            throw new NotSupportedException();
        }

        public virtual string GetVelocityUnit()
        {
            throw new NotSupportedException();
        }

        public virtual string GetAccelerationUnit()
        {
            throw new NotSupportedException();
        }

        public virtual string GetGenForceUnit()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Returns the velocity at a frame in SI units. The base throws, and in an override an
        /// out-of-range frame throws from the list indexer.
        /// </summary>
        internal virtual double GetVelocityInSI(int _frame)
        {
            throw new NotSupportedException();
        }

        internal virtual double GetAccelerationInSI(int _frame)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Fills the plot with (time, value) points. The base throws NotSupportedException, so
        /// callers need a subclass that overrides it.
        /// </summary>
        public virtual void PopulateGraphPlotTheta()
        {
            throw new NotSupportedException();
        }


        public virtual void PopulateGraphPlotThetaDot()
        {
            throw new NotSupportedException();
        }


        public virtual void PopulateGraphPlotThetaDDot()
        {
            throw new NotSupportedException();
        }

        public virtual void PopulateGraphPlotGenForce()
        {
            throw new NotSupportedException();
        }
    }
       
}
