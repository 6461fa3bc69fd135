/*
 * A 3D object that carries a list of coordinate systems; the list is not created here, so it stays
 * null until assigned.
 */
using System.Collections.Generic;
using OpenTK;

namespace MAModel
{
    public class MAComponent : MA3DObject
    {
        protected List<MACoordSys> coordSysList;

        public List<MACoordSys> CoordSysList
        {
            get
            {
                return coordSysList;
            }
            set
            {
                coordSysList = value;
            }
        }
    }
}
