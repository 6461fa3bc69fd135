namespace MAModel
{
    /// <summary>
    /// Represents a base object with global file io
    /// services.
    /// </summary>
    public abstract class MAObject
    {
        #region Member attributes

        /// <summary>
        /// MAPart compares this with "Ground" to decide whether its angle plots skip the
        /// radian-to-degree conversion.
        /// </summary>
        protected string name;


        #endregion
        #region Accessor functions

        /// <summary>
        /// Intended to be used for global file io only
        /// </summary>
        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }

        #endregion

        #region Constructors
        protected MAObject()
        {
        }
        #endregion


    }
}
