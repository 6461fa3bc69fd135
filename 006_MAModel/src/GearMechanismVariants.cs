/*
 * Picks a gear-train variant. The enum value given to the constructor becomes the name and,
 * through SetValues, sets the four teeth counts and variantType before the links and joints are
 * built and the mechanism is updated.
 */
using ZedGraph;

namespace MAModel
{
    public enum GearMechanismVariant
    {
        NotDefined,
        SimpleGearTrain,
        CompoundGearTrain
    }

    public class GearMechanismVariants : GearMechanism
    {
        private GearMechanismVariant variant;

        public GearMechanismVariants()
        {
        }

        /// <summary>
        /// constructor GearMechanismVariants
        /// </summary>
        /// <param name="_variant"></param>
        public GearMechanismVariants(GearMechanismVariant _variant)
        {
            // The implicit GearMechanism() call has already run before this body, so these steps
            // come after whatever it set up.
            this.variant = _variant;
            this.name = _variant.ToString();
            this.dof = 1;
            this.SetDefaultValues();
            this.PopulateLinksAndJoints();
            this.inputJoint = this.joint1;          
            this.UpdateMechanism();
        }
        /// <summary>
        /// Sets global variable default values
        /// </summary>
        public void SetDefaultValues()
        {
            this.SetValues();
        }

        private void SetValues()
        {
            switch (variant)
            {
                case GearMechanismVariant.SimpleGearTrain:
                    // Both variants set the same teeth counts, 10, 20, 15 and 8, and differ only
                    // in variantType.
                    this.teeth1 = 10;
                    this.teeth2 = 20;
                    this.teeth3 = 15;
                    this.teeth4 = 8;
                    this.variantType = 1;
                    break;
                    case GearMechanismVariant.CompoundGearTrain:
                    this.teeth1 = 10;
                    this.teeth2 = 20;
                    this.teeth3 = 15;
                    this.teeth4 = 8;
                    this.variantType = 2;
                    break;
                // NotDefined leaves the teeth counts and variantType unchanged.
                default:
                    break;
            }
        }

    }
}
