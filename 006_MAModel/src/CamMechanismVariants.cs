/*
 * Maps a follower choice onto the cam model. The enum value becomes the mechanism's name and sets
 * variantType (1 for flat face, 2 for knife edge) before the mechanism is rebuilt.
 */
using ZedGraph;

namespace MAModel
{
    public enum CamMechanismVariant
    {
        NotDefined,
        FlatFaceFollower,
        KnifeEdgeFollower
    }

    public class CamMechanismVariants : CamMechanism
    {
        private CamMechanismVariant variant;

        /// <summary>
        /// variant stays NotDefined, and the base constructor's build and name are kept.
        /// </summary>
        public CamMechanismVariants()
        {
        }

        /// <summary>
        /// constructor CamMechanismVariants
        /// </summary>
        /// <param name="_variant"></param>
        public CamMechanismVariants(CamMechanismVariant _variant)
        {
            this.variant = _variant;
            this.name = _variant.ToString();
            this.dof = 1;
            // The implicit base constructor has already built everything with variantType 1. The
            // calls here rebuild the parts, joints and shapes for the chosen type.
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

        /// <summary>
        /// NotDefined keeps the current variantType. When called through SetDefaultValues after
        /// construction this rebuilds nothing, so UpdateMechanism must follow.
        /// </summary>
        private void SetValues()
        {
            switch (variant)
            {
                case CamMechanismVariant.FlatFaceFollower:
                    this.variantType = 1;
                    break;
                case CamMechanismVariant.KnifeEdgeFollower:
                    this.variantType = 2;
                    break;
                default:
                    break;
            }
        }

    }
}
