/*
 * Builds one of the five preset four-bar linkages handled in SetValues, chosen by a
 * FourBarVariants value. The constructor stores the variant, sets length3 and derives every other
 * length and the config sign from it, then builds links and joints, fixes the first inversion with
 * joint1 as input, and runs UpdateMechanism. Calling SetDefaultValues later restores the preset
 * and recomputes.
 */
using System;

namespace MAModel
{
    /// <summary>
    /// Class creates instances of special four bar mechanisms based on enumerator of FourBarVariants
    /// </summary>
    public class FourBarSpecialMechnism: FourBarMechanism
    {
        #region CONSTRUCTORS
        /// <summary>
        /// Selects the preset that SetValues applies; the parameterless constructor leaves it at
        /// the enum's default.
        /// </summary>
        FourBarVariants variant;
        /// <summary>
        /// dummy constructor
        /// </summary>
        public FourBarSpecialMechnism() { }

        /// <summary>
        /// Single function to create five alternative instances of four bar linkage
        /// </summary>
        /// <param name="_variant">Enumerator to identify alternative four bar variations</param>
        public FourBarSpecialMechnism(FourBarVariants _variant)
        {
            
            variant = _variant;
            name = _variant.ToString();
            dof = 1;

            //initialize
            SetDefaultValues();            
            PopulateLinksAndJoints();
            inversion = Inversion.First;
            inputJoint = joint1;
            UpdateMechanism();            
        }
        #endregion

        #region USER DEFINED FUNCTIONS
        /// <summary>
        /// Function to set default values during instantiation
        /// </summary>
        public void SetDefaultValues()
        {
            // Every preset is scaled from length3, so it has to be set before SetValues runs; with
            // 0.100 the Watt case gives length1 = 0.4, length2 = length4 = 0.2 and length5 =
            // length6 = 0.05.
            length3 = 0.100;
            SetValues();
            UpdateMechanism();
        }
        
        private void SetValues()
        {           
            
            // A variant not listed here leaves every length except length3 unchanged.
            switch (variant)
            {
                case FourBarVariants.WattsLinkage:
                    length4 = length2 = 2 * length3;
                    length1 = 4 * length3;
                    length6 = length5 = 0.5 * length3;
                    config = 1;
                    break;
                case FourBarVariants.ChebyshevsLinkage:
                    length4 = length2 = (2.5 * length3);
                    length1 = 2 * length3;
                    length6 = length5 = 0.5 * length3;
                    config = 1;
                    break;
                // Unlike the Watt, Chebyshev and Evans cases, this one sets config to -1, and it
                // is the only case that also sets couplerDirection to -1.
                case FourBarVariants.RobertsLinkage:
                    length4 = length2 = 2 * length3;
                    length1 = 2 * length3;
                    length6 = length5 = 2 * length3; 
                    config = -1;
                    couplerDirection = -1;
                    break;
                case FourBarVariants.HoekensLinkage:
                    length2 = length3 * (0.4);
                    length4 = length3;
                    length1 = length3 * 0.8;
                    length5 = 2 * length3;
                    length6 = length3;
                    config = -1;
                    break;
                case FourBarVariants.EvansLinkage:
                    length4 = length2 = length3;
                    length1 = 2 * length3;
                    length5 = 2 * length3;
                    length6 = length3;
                    config = 1;
                    break;

            }
        }
        #endregion
    }
}
