using System;

namespace MAModel
{
    #region Double Slider Mechanism Variants
    /// <summary>
    /// Types of double slider variants to be created
    /// </summary>
    public enum DoubleSliderVariants { EllipticalTrammel, ScotchYoke, OldhamsCoupling }

    /// <summary>
    /// Class to create instances of double slider mechanism variants
    /// </summary>
    public class DoubleSliderMechVariants: DoubleSliderMechanism
    {
        DoubleSliderVariants variant;
        /// <summary>
        /// dummy constructor
        /// </summary>
        public DoubleSliderMechVariants() { }

        /// <summary>
        /// Double slider mechanism is defined for three instances of double slider variations identifiable by an enumerator passed in the constructor
        /// </summary>
        /// <param name="_variant">Enumerator to identify alternative double slider variations</param>
        public DoubleSliderMechVariants(DoubleSliderVariants _variant)
        {
            // variant must be set before SetDefaultValues, because SetValues selects the lengths
            // by it.
            variant = _variant;
            name = _variant.ToString();
            dof = 1;
            //initialize
            SetDefaultValues();
            // joint1 is read only after PopulateLinksAndJoints has run, and UpdateMechanism comes
            // last so it sees the chosen lengths.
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
                case DoubleSliderVariants.EllipticalTrammel:
                    length1 = 0.14;
                    length2 = 0.14;
                    length3 = 0.14;
                    variantType = 1;
                    break;
                case DoubleSliderVariants.ScotchYoke:
                    length1 = 0.1;
                    // Both lengths follow length1, so with 0.1 each is 0.2.
                    length2 = 2 * length1;
                    length3 = 2 * length1;
                    variantType = 2;
                    break;
                case DoubleSliderVariants.OldhamsCoupling:
                    // Only length1 is set for this variant. length2 and length3 keep whatever
                    // values they already hold.
                    length1 = 0.01;
                    variantType = 3;
                    break;
            }
        }
    }
    #endregion
}
