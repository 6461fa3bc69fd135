namespace MAModel
{
    public partial class MAAssembly
    {
        /// <summary>
        /// Fills the other joints' values from the input joint's trajectory.
        /// </summary>
        protected virtual void PopulateOtherJointsTrajectory() { }

        /// <summary>
        /// Fills the parts' transformations and link data from the joints' values.
        /// </summary>
        protected virtual void PopulatePartsSimData() { }

        protected virtual void PopulateIDynData() { }

        protected virtual void PopulateFDynData() { }
    }
}
