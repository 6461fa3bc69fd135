namespace MAModel
{
    /// <summary>
    /// Position of a part's CG, Rx along the link from its first pin.
    /// </summary>
    public class MAPartCGProperty
    {
        public double Rx
        {
            get
            {
                return rx;
            }
            set
            {
                rx = value;
            }
        }

        private double rx;
    }
}
