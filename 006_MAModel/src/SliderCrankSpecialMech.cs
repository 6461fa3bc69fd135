namespace MAModel
{
    /// <summary>
    /// Class creates two special instances of slider crank mechanism
    /// </summary>
    public class SliderCrankSpecialMech : SliderMechanism
    {
        #region CONSTRUCTORS
        /// <summary>
        /// dummy constructor
        /// </summary>
        public SliderCrankSpecialMech() { }

        /// <summary>
        /// Slider crank mechanism is defined for two special instances identifiable by an enumerator passed in the constructor
        /// </summary>
        /// <param name="_variant"></param>
        public SliderCrankSpecialMech(SliderCrankVariants _variant)
        {
            
            variant = _variant;
            name = _variant.ToString();            
            dof = 1;
            //initialize
            SetDefaultValues();            
            PopulateLinksAndJoints();
            // This is set for every variant here, not only ScottRussel, and only after the lengths
            // are chosen.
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
            // This is set before SetValues. Normal keeps 0.06, while ScottRussel replaces it with
            // 0.1 and derives its other lengths from that value.
            length2 = 0.06;
            SetValues();
        }
        
        private void SetValues()
        {

            switch (variant)
            {
                case SliderCrankVariants.Normal:
                    length1 = 0.2;
                    length3 = 0.14;
                    length5 = 0.1;
                    length6 = 0.1;
                    break;
                case SliderCrankVariants.ScottRussel:
                    length2 = 0.1;
                    // With length2 = 0.1 this gives length1 = 0.2, length3 = length5 = 0.1 and
                    // length6 = 0.2.
                    length1 = 2 * length2;
                    length3 = length2;
                    length5 = length2;
                    length6 = 2 * length2;
                    inversion = Inversion.First;
                    break;
            }
        }
        #endregion
    }
}
