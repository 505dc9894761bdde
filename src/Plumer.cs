/*
 * Turns the concentration grid in pxyc into a plume outline and stores it in table geoms as a WKT
 * LINESTRING in longitude and latitude. The source point sP, given as longitude then latitude, is
 * projected to UTM metres. For each downwind x, the edge cells whose c is at or above lim are
 * offset by the source position, handed with the source and the angle to Rotate.Point, and
 * converted back to degrees. Both methods walk the upper edge out with rising x and the lower edge
 * back with falling x, so the points trace the outline once round. Pstrer picks the UTM zone from
 * the longitude and rotates in metres; Pstrer2 always uses EPSG 32634 and rotates in degrees after
 * converting back.
 */
using System;
using System.Data.SQLite;
using SharpMap.Geometries;
using SharpMap.CoordinateSystems;
using SharpMap.CoordinateSystems.Transformations;

namespace PlumGen
{
    public class Plumer
    {
        public static void Pstrer(double[] sP, double lim, double angle, string species)
        {
            //нахождение зоны по долготе
            double[] d_bound = { -180, -174, -168, -162, -156, -150, -144, -138, -132, -126, -120, -114, -108, -102, -96, -90, -84, -78, -72, -66, -60, -54, -48, -42, -36, -30, -24, -18, -12, -6, 0, 6, 12, 18, 24, 30, 36, 42, 48, 54, 60, 66, 72, 78, 84, 90, 96, 102, 108, 114, 120, 126, 132, 138, 144, 150, 156, 162, 168, 174, 180};
            double x = sP[0], y = sP[1];
            int epsg = 0;
            // Example: longitude 37.6 lies between d_bound[36] = 36 and d_bound[37] = 42, so epsg
            // becomes 37.
            for (int i = 1; i != d_bound.Length; i++)
            {
                // Picks the 6° UTM zone number for longitude x, from 1 to 60. A longitude of
                // exactly 180 matches no band and leaves epsg at 0.
                if (x < d_bound[i] && x >= d_bound[i - 1])
                    epsg = i;
            }

            // 32600 plus the zone is the WGS 84 / UTM north code and 32700 plus the zone the south
            // one, so zone 37 in the north becomes 32637; a latitude of exactly 0 takes the
            // southern code.
            if (y > 0) epsg=epsg+32600; else epsg=epsg+32700;

            // 4326 is WGS 84 in degrees; trans projects into the chosen UTM zone, and inverted
            // brings the processed points back.
            SharpMap.CoordinateSystems.ICoordinateSystem wgs84 = SridReader.GetCSbyID(4326);
            SharpMap.CoordinateSystems.ICoordinateSystem utm = SridReader.GetCSbyID(epsg);
            CoordinateTransformationFactory ctfac=new CoordinateTransformationFactory();
            ICoordinateTransformation trans=ctfac.CreateFromCoordinateSystems(wgs84, utm);
            ICoordinateTransformation inverted = ctfac.CreateFromCoordinateSystems(utm, wgs84);
            // tx and ty, the source in metres, are added to the grid's x and y so that grid
            // offsets become projected positions; the same point is then passed to Rotate.Point
            // for every edge point.
            double[] cs0 = trans.MathTransform.Transform(sP);
            double tx = cs0[0];
            double ty = cs0[1];
            var source = new SharpMap.Geometries.Point(tx, ty);
            angle -= 90;

            var dbfile = System.AppDomain.CurrentDomain.BaseDirectory;
            dbfile += "base.db3";
            string s_query = "";
            string cstring = "LINESTRING(";
            using (var conn = new SQLiteConnection())
            {
                conn.ConnectionString = "Data Source=" + dbfile + "; Version=3; New=True; Compress=True;";
                conn.Open();
                using (SQLiteCommand cmd = conn.CreateCommand())
                {
    

                    // For each x, max(y) among cells with c >= lim is the upper edge of the
                    // contour at that distance, and ascending x walks it away from the source.
                    // Numbers go into the SQL with '.' as the decimal mark.
                    s_query = "Select x+" + tx.ToString().Replace(",", ".") + ", max(y)+" + ty.ToString().Replace(",", ".") + " From pxyc where c>=" + lim.ToString().Replace(",", ".") + " Group By x order by x asc";
                    cmd.CommandText = s_query;
                    using (var sqread = cmd.ExecuteReader())
                    {
                        while (sqread.Read())
                        {
                            double w1 = double.Parse(sqread[0].ToString());
                            double w2 = double.Parse(sqread[1].ToString());

                            var edgePoint = new SharpMap.Geometries.Point(w1, w2);

                            // Each edge point goes through Rotate.Point with the projected source,
                            // then is converted back to degrees before it joins the string.
                            var rotated = Rotate.Point(source, edgePoint, angle);

                            double[] cs = new double[] { rotated.X, rotated.Y };
                            double[] cs2 = inverted.MathTransform.Transform(cs);

                            // WKT order is x then y, here longitude then latitude, and each pair
                            // is followed by ", ".
                            cstring = cstring + cs2[0].ToString().Replace(",", ".") + " " + cs2[1].ToString().Replace(",", ".") + ", ";
                        }
                        sqread.Close();
                    }

                    // min(y) in descending x walks the lower edge back toward the source: for x =
                    // 0…100 the path runs 0→100 along the top, then 100→0 along the bottom, and
                    // the first point is not repeated at the end.
                    s_query = "Select x+" + tx.ToString().Replace(",", ".") + ", min(y)+" + ty.ToString().Replace(",", ".") + " From pxyc where c>=" + lim.ToString().Replace(",", ".") + " Group By x order by x desc";
                    cmd.CommandText = s_query;
                    using (var sqread2 = cmd.ExecuteReader())
                    {
                        while (sqread2.Read())
                        {
                            double w1 = double.Parse(sqread2[0].ToString());
                            double w2 = double.Parse(sqread2[1].ToString());

                            var edgePoint = new SharpMap.Geometries.Point(w1, w2);

                            var rotated = Rotate.Point(source, edgePoint, angle);
        
                            double[] cs = new double[] { rotated.X, rotated.Y };
                            double[] cs2 = inverted.MathTransform.Transform(cs);

                            cstring += cs2[0].ToString().Replace(",", ".") + " " + cs2[1].ToString().Replace(",", ".") + ", ";
                        }
                        sqread2.Close();
                    }

                    cstring = cstring + ")";
                    // Removes the trailing separator left by the last point. If no cell reaches lim, the result is
                    // an empty "LINESTRING()", which is not stored.
                    cstring = cstring.Replace(", )", ")");
                    // species is bound as a parameter, while the geometry text is placed directly
                    // in the statement.
                    s_query = "insert into geoms (typ, species, geom) values('plum', @species, '" + cstring + "')";
                    cmd.CommandText = s_query;
                    cmd.Parameters.AddWithValue("@species", species);
                    if (cstring != "LINESTRING()")
                        cmd.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Gives the same kind of output as Pstrer, but the projection is fixed to EPSG 32634, UTM
        /// zone 34 north, whatever the longitude, and the point passed as source stays in degrees.
        /// </summary>
        public static void Pstrer2(double[] sP, double lim, double angle, string species)
        {
            //определяем системы координат и трансформацию координат
            SharpMap.CoordinateSystems.ICoordinateSystem wgs84 = SridReader.GetCSbyID(4326);
            SharpMap.CoordinateSystems.ICoordinateSystem utm = SridReader.GetCSbyID(32634);
            CoordinateTransformationFactory ctfac = new CoordinateTransformationFactory();
            ICoordinateTransformation trans = ctfac.CreateFromCoordinateSystems(wgs84, utm);
            ICoordinateTransformation inverted = ctfac.CreateFromCoordinateSystems(utm, wgs84);
            //координаты выброса в местной системе координат
            double[] cs0 = trans.MathTransform.Transform(sP);
            double tx = cs0[0];
            double ty = cs0[1];
            // Unlike in Pstrer, the source handed to Rotate.Point is unprojected, so each edge
            // point is converted back to degrees first, and the result is written without a
            // further transform.
            var source = new SharpMap.Geometries.Point(sP[0], sP[1]);//координаты исходного источника по широте и долготе
            angle -= 90;

            var dbfile = System.AppDomain.CurrentDomain.BaseDirectory;
            dbfile += "base.db3";
            string s_query = "";
            string cstring = "LINESTRING(";
            using (var conn = new SQLiteConnection())
            {
                conn.ConnectionString = "Data Source=" + dbfile + "; Version=3; New=True; Compress=True;";
                conn.Open();
                using (SQLiteCommand cmd = conn.CreateCommand())
                {


                    // This is the same upper-edge query as in Pstrer, offset by the source
                    // projected in zone 34.
                    s_query = "Select x+" + tx.ToString().Replace(",", ".") + ", max(y)+" + ty.ToString().Replace(",", ".") + " From pxyc where c>=" + lim.ToString().Replace(",", ".") + " Group By x order by x asc";
                    cmd.CommandText = s_query;
                    using (var sqread = cmd.ExecuteReader())
                    {
                        while (sqread.Read())
                        {
                            var cs2_start = inverted.MathTransform.Transform(new double[] { double.Parse(sqread[0].ToString()), double.Parse(sqread[1].ToString()) });
                            var edgePoint = new SharpMap.Geometries.Point(cs2_start[0], cs2_start[1]);//координаты плюма в градусах

                            var rotated = Rotate.Point(source, edgePoint, angle);//координаты плюма в градусах с учетом заданного угла

                            cstring = cstring + rotated[0].ToString().Replace(",", ".") + " " + rotated[1].ToString().Replace(",", ".") + ", ";
                        }
                        sqread.Close();
                    }

                    // Takes the lower edge in descending x, so the walk closes back toward the
                    // source.
                    s_query = "Select x+" + tx.ToString().Replace(",", ".") + ", min(y)+" + ty.ToString().Replace(",", ".") + " From pxyc where c>=" + lim.ToString().Replace(",", ".") + " Group By x order by x desc";
                    cmd.CommandText = s_query;
                    using (var sqread2 = cmd.ExecuteReader())
                    {
                        while (sqread2.Read())
                        {
                            var cs2_start = inverted.MathTransform.Transform(new double[] { double.Parse(sqread2[0].ToString()), double.Parse(sqread2[1].ToString()) });
                            var edgePoint = new SharpMap.Geometries.Point(cs2_start[0], cs2_start[1]);

                            var rotated = Rotate.Point(source, edgePoint, angle);

                            cstring += rotated[0].ToString().Replace(",", ".") + " " + rotated[1].ToString().Replace(",", ".") + ", ";
                        }
                        sqread2.Close();
                    }

                    cstring = cstring + ")";
                    // As in Pstrer, the trailing separator is dropped, and an empty LINESTRING()
                    // is not inserted.
                    cstring = cstring.Replace(", )", ")");
                    s_query = "insert into geoms (typ, species, geom) values('plum', @species, '" + cstring + "')";
                    cmd.CommandText = s_query;
                    cmd.Parameters.AddWithValue("@species", species);
                    if (cstring != "LINESTRING()")
                        cmd.ExecuteNonQuery();
                }
            }
        }

    }

}
