using System;
using ProjNet.CoordinateSystems;
using SharpMap.CoordinateSystems;

namespace PlumGen
{
    public class SridReader
    {
        /// <summary>
        /// Gives the coordinate system of an EPSG code: 4326 (WGS 84) or a WGS 84 / UTM zone,
        /// 32601-32660 in the north and 32701-32760 in the south, the zone being the code mod 100.
        /// </summary>
        public static ICoordinateSystem GetCSbyID(int id)
        {
            if (id == 4326)
                return new SharpMap.CoordinateSystems.CoordinateSystem(GeographicCoordinateSystem.WGS84);
            if ((id > 32600 && id <= 32660) || (id > 32700 && id <= 32760))
                return new SharpMap.CoordinateSystems.CoordinateSystem(ProjectedCoordinateSystem.WGS84_UTM(id % 100, id < 32700));
            throw new ArgumentException("Unknown EPSG code: " + id);
        }
    }
}
