/*
 * A 3D object that records the component it belongs to and its own trace flag. Setting
 * ParentComponent does not add this object to that component's CoordSysList, so both links must be
 * set separately.
 */
using OpenTK;

namespace MAModel
{
    public class MACoordSys : MA3DObject
    {
        private MAComponent  parentComponent;
        private bool showTrace;
        public MAComponent ParentComponent
        {
            get
            { 
                return parentComponent;
            }
            set
            {
                parentComponent = value;
            }
        }

        public bool ShowTrace
        {
            get
            {
                return showTrace;
            }
            set
            {
                showTrace = value;
            }
        }
    }
}
