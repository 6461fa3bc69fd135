using System;

namespace MAModel
{
    #region Steering Mechanism Variants
    /// <summary>
    /// Types of variants for this mechanism
    /// </summary>
    public enum SteeringVariants { AckermannSteering, DavisSteering }

    /// <summary>
    /// Class creates two new instances of SteeringMechanisms with preset dimensions
    /// </summary>
    public class SteeringMechVariants: SteeringMechanism
    {
        SteeringVariants variant;
        /// <summary>
        /// dummy constructor
        /// </summary>
        public SteeringMechVariants() { }

        /// <summary>
        /// Steering mechanism is defined for two instances of steering variations identifiable by an enumerator passed in the constructor
        /// </summary>
        /// <param name="_variant">Enumerator to identify alternative steering variations</param>
        public SteeringMechVariants(SteeringVariants _variant)
        {
            // variant must be stored before SetDefaultValues, because SetValues picks the lengths
            // by switching on it.
            variant = _variant;
            name = _variant.ToString();            
            dof = 1;
            //initialize
            SetDefaultValues();
            // inputJoint is taken only after PopulateLinksAndJoints has run, and UpdateMechanism
            // comes last so it works on the lengths chosen above.
            PopulateLinksAndJoints();
            inputJoint = joint1;
            UpdateMechanism();
        }

        /// <summary>
        /// Function to set default values during instantiation
        /// </summary>
        public void SetDefaultValues()
        {
            SetValues();
        }

        private void SetValues()
        {
            switch (variant)
            {
                case SteeringVariants.AckermannSteering:
                    length1 = 0.05;
                    length2 = 0.34;
                    length3 = 0.6;
                    angle = 20;
                    // angle is in degrees. With these defaults the bracket is 0.34 - 0.0342 =
                    // 0.3058, so length5 comes out at about 0.19.
                    length5 = (length2 - 2 * length1 * Math.Sin(angle * pi / 180)) * (0.19) / (0.3058);
                    // This keeps length2 = 2*length4 + length5 + 2*length1*sin(angle). With the
                    // defaults length4 is about 0.0579.
                    length4 = (length2 - length5 - (2 * length1 * Math.Sin(angle * pi / 180))) / 2;
                    length6 = length4;
                    variantType = 1;
                    break;
                case SteeringVariants.DavisSteering:
                    length1 = 0.05;
                    length2 = 0.34;
                    angle = 20;
                    // With the defaults this is 0.34 - 0.0342 = 0.3058.
                    length3 = length2 - (2 * length1 * Math.Sin(angle * pi / 180));                    
                    length4 = length1;
                    length5 = 0.5;
                    length6 = length3;
                    variantType = 2;
                    break;
            }
        }
    }
    #endregion
}
