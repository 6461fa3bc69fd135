/*
 * Holds a body's mass and six inertia terms as plain settable doubles, starting at mass 1, Iyy and
 * Izz 0.00333 and the rest 0. No value is checked, so a zero or negative mass is accepted.
 */
using System.ComponentModel;

namespace MAModel
{
    /// <summary>
    /// DefaultProperty marks Mass as the property a designer or PropertyGrid selects first.
    /// </summary>
    [DefaultProperty("Mass")]
    public class MAMassProperty
    {
        public double Mass
        {
            get
            {
                return mass;
            }
            set
            {
                mass = value;
            }
        }

        public double Ixx
        {
            get
            {
                return ixx;
            }
            set
            {
                ixx = value;
            }
        }

        public double Iyy
        {
            get
            {
                return iyy;
            }
            set
            {
                iyy = value;
            }
        }

        public double Izz
        {
            get
            {
                return izz;
            }
            set
            {
                izz = value;
            }
        }
        public double Ixy
        {
            get
            {
                return ixy;
            }
            set
            {
                ixy = value;
            }
        }

        public double Iyz
        {
            get
            {
                return iyz;
            }
            set
            {
                iyz = value;
            }
        }

        public double Izx
        {
            get
            {
                return izx;
            }
            set
            {
                izx = value;
            }
        }

        /// <summary>
        /// Declaring these fields after the properties does not matter. Their initializers run on
        /// every construction, so a new instance always starts with these values.
        /// </summary>
        double mass=1;
        double ixx=0;
        double iyy=0.00333;
        double izz=0.00333;
        double ixy=0;
        double iyz=0;
        double izx=0;
    }
}
