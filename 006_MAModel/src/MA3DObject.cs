/*
 * Base for drawable model objects. It holds two double-precision 4x4 matrices, an integer call
 * list id and a show flag, all as plain fields behind unchecked properties. Populate3DModel does
 * nothing here and is meant to be overridden.
 */
using OpenTK;

namespace MAModel
{
    public class MA3DObject : MAObject
    {
        protected Matrix4d transf;
        /// <summary>
        /// transf and transF are separate fields that differ only in case, and setting one never
        /// changes the other.
        /// </summary>
        protected Matrix4d transF;
        protected int callListID;
        protected bool show;

        public Matrix4d Transf
        {
            get { return transf; }
            set { transf = value; }
        }

        public Matrix4d TransF
        {
            get { return transF; }
            set { transF = value; }
        }

        public int CallListID
        {
            get
            {
                return callListID;
            }
            set
            {
                callListID = value;
            }
        }

        public bool Show
        {
            get
            { 
                return show;
            }
            set
            {
                show = value;
            }
        }

        public  virtual void Populate3DModel()
        {
        }
    }
}
