/*
 * Writes KML files of map placemarks, either from a comma-separated string of coordinate pairs or
 * from the geoms table of a SQLite database file in the application's base directory. Both methods
 * write through an indented XmlTextWriter: a kml root in the KML 2.2 namespace, a named Folder,
 * then one Placemark per item, with every element closed in the reverse order it was opened.
 * KMLwriter2 puts farm points in a "Farms" folder and plum line strings in one subfolder per
 * distinct species under "Plums". WKT text from the database becomes KML coordinate tuples by
 * plain string replacement.
 */
using System;
using System.Linq;
using System.Text;
using System.Xml;
using System.Data.SQLite;


namespace PlumGen
{
    class KmlExporter
    {
        public static void KMLwriter(String path, String farms, String plums)
        {
            char[] delimiterChars = { ',' };

            String[] farmItems;
            // Each comma-separated item is one point written as "x y", e.g. "30.5 50.1,31.0 49.8"
            // splits into "30.5 50.1" and "31.0 49.8".
            farmItems = farms.Split(delimiterChars);

            // The writer creates or overwrites the file at path and encodes it as UTF-8.
            System.Xml.XmlTextWriter textWriter = new System.Xml.XmlTextWriter(path, System.Text.Encoding.UTF8);
            textWriter.Formatting = System.Xml.Formatting.Indented;
            textWriter.Indentation = 2;

            // Passing true writes an XML declaration with standalone="yes".
            textWriter.WriteStartDocument(true);
            textWriter.WriteStartElement("kml", "http://earth.google.com/kml/2.2");
            textWriter.WriteStartElement("Folder");
            textWriter.WriteStartElement("name");
            textWriter.WriteString("Farms");
            textWriter.WriteEndElement();

                
            foreach(string farm in farmItems)
            {
                textWriter.WriteStartElement("Placemark");
                textWriter.WriteStartElement("name");
                textWriter.WriteString("");
                textWriter.WriteEndElement();

                textWriter.WriteStartElement("description");
                textWriter.WriteString("");
                textWriter.WriteEndElement();

                textWriter.WriteStartElement("Point");
                textWriter.WriteStartElement("coordinates");

                // KML coordinates are "x,y,altitude" with no space inside, so the space becomes a
                // comma and altitude 0 is appended, e.g. "30.5 50.1" becomes "30.5,50.1,0".
                textWriter.WriteString(farm.Replace(" ", ",") + ",0");

                textWriter.WriteEndElement();
                textWriter.WriteEndElement();

                // Closes Placemark; the two lines above close coordinates and Point.
                textWriter.WriteEndElement();           
            }

            // Closes the Folder, then the kml root, before the document is ended and the file
            // closed.
            textWriter.WriteEndElement();   
            textWriter.WriteEndElement();   
            textWriter.WriteEndDocument();
            textWriter.Close();
        }

        public static void KMLwriter2(String path)
        {

            SQLiteConnection conn = new SQLiteConnection();

            // The database is always base.db3 in the application's base directory, whatever the
            // caller's working directory.
            String dbfile = AppDomain.CurrentDomain.BaseDirectory + "base.db3";
            conn.ConnectionString = ("Data Source=" + dbfile + "; Version=3; New=True; Compress=True;");
            conn.Open();

           

            // The species reader from cmd_plums stays open while cmd_farms runs the per-species
            // geometry query, so the two queries need separate command objects.
            SQLiteCommand cmd_farms = conn.CreateCommand();
            SQLiteCommand cmd_plums = conn.CreateCommand();

            String qFarms = "";
            String qPlums = "";


            System.Xml.XmlTextWriter textWriter = new System.Xml.XmlTextWriter(path, System.Text.Encoding.UTF8);
            textWriter.Formatting = System.Xml.Formatting.Indented;
            textWriter.Indentation = 2;

            textWriter.WriteStartDocument(true);
            // The outer "Gaussian model" folder holds the Farms and Plums folders as siblings.
            textWriter.WriteStartElement("kml", "http://earth.google.com/kml/2.2");
            textWriter.WriteStartElement("Folder");
            textWriter.WriteStartElement("name");
            textWriter.WriteString("Gaussian model");
            textWriter.WriteEndElement();

            textWriter.WriteStartElement("Folder");
            textWriter.WriteStartElement("name");
            textWriter.WriteString("Farms");
            textWriter.WriteEndElement();

            // Each geom value is WKT text; "POINT(30.5 50.1)" loses "POINT(" and ")" below,
            // leaving "30.5 50.1", which is written as "30.5,50.1,0".
            qFarms = @"SELECT geom FROM geoms where typ='farm'";
            cmd_farms.CommandText= qFarms;
            using (var reader = cmd_farms.ExecuteReader())
            {
                while (reader.Read())
                {
                    String farmWKT = reader[0].ToString();

                    farmWKT = farmWKT.Replace("POINT(", "");
                    farmWKT = farmWKT.Replace(")", "");

                    textWriter.WriteStartElement("Placemark");
                    textWriter.WriteStartElement("name");
                    textWriter.WriteString("");
                    textWriter.WriteEndElement();

                    textWriter.WriteStartElement("description");
                    textWriter.WriteString("");
                    textWriter.WriteEndElement();

                    textWriter.WriteStartElement("Point");
                    textWriter.WriteStartElement("coordinates");

                    textWriter.WriteString(farmWKT.Replace(" ", ",") + ",0");

                    textWriter.WriteEndElement();
                    textWriter.WriteEndElement();

                    textWriter.WriteEndElement();
                }
            }

            // Closes the Farms folder so that Plums opens beside it rather than inside it.
            textWriter.WriteEndElement();

            textWriter.WriteStartElement("Folder");
            textWriter.WriteStartElement("name");
            textWriter.WriteString("Plums");
            textWriter.WriteEndElement();

            // DISTINCT with ORDER BY gives one subfolder per species, in sorted order.
            qPlums = @"select distinct species from geoms where typ='plum' order by species";
            cmd_plums.CommandText = qPlums;
            using (var reader2 = cmd_plums.ExecuteReader())
            {
                while (reader2.Read())
                {
                    textWriter.WriteStartElement("Folder");
                    textWriter.WriteStartElement("name");
                    textWriter.WriteString(reader2[0].ToString());
                    textWriter.WriteEndElement();

                    qFarms = "SELECT geom FROM geoms where typ='plum' and species=@species";
                    cmd_farms.CommandText = qFarms;
                    // cmd_farms is reused for every species, so the previous @species value is
                    // cleared before a new one is added; otherwise parameters would pile up on the
                    // command.
                    cmd_farms.Parameters.Clear();
                    cmd_farms.Parameters.AddWithValue("@species", reader2[0].ToString());
                    using (var reader = cmd_farms.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            textWriter.WriteStartElement("Placemark");
                            textWriter.WriteStartElement("name");
                            textWriter.WriteString("");
                            textWriter.WriteEndElement();

                            // Every polygon carries its own inline Style with fixed line and fill
                            // colors and a line width of 1.
                            textWriter.WriteStartElement("Style");

                            textWriter.WriteStartElement("LineStyle");

                            textWriter.WriteStartElement("color");
                            textWriter.WriteString("7e00ffff");
                            textWriter.WriteEndElement();


                            textWriter.WriteStartElement("width");
                            textWriter.WriteString("1");
                            textWriter.WriteEndElement();

                            textWriter.WriteEndElement();

                            textWriter.WriteStartElement("PolyStyle");
                            textWriter.WriteAttributeString("id", "khPolyStyle769");

                            textWriter.WriteStartElement("color");
                            textWriter.WriteString("7e0b7ced");
                            textWriter.WriteEndElement();

                            textWriter.WriteEndElement();

                            textWriter.WriteEndElement();

                            // Each plum line string is drawn as the outer ring of a polygon.
                            textWriter.WriteStartElement("Polygon");

                            textWriter.WriteStartElement("extrude");
                            textWriter.WriteString("0");
                            textWriter.WriteEndElement();

                            textWriter.WriteStartElement("tessellate");
                            textWriter.WriteString("1");
                            textWriter.WriteEndElement();

                            textWriter.WriteStartElement("altitudeMode");
                            textWriter.WriteString("relative");
                            textWriter.WriteEndElement();

                            textWriter.WriteStartElement("outerBoundaryIs");

                            textWriter.WriteStartElement("LinearRing");

                            textWriter.WriteStartElement("coordinates");

                            // Example: "LINESTRING(1 2, 3 4)" becomes "1 2, 3 4", then "1,2,,3,4";
                            // the ",," left by the ", " between points turns into ",0\n", giving
                            // "1,2,0\n3,4". Appending ",0\n" then finishes the last point as
                            // "1,2,0\n3,4,0\n". The trace needs exactly ", " between WKT points
                            // and single spaces inside each point.
                            String coords = reader[0].ToString();

                            coords = coords.Replace("LINESTRING(", "");
                            coords = coords.Replace(")", "");
                            coords = coords.Replace(" ", ",");
                            coords = coords.Replace(",,", ",0\n");

                            coords = coords + ",0\n";



                            // The newlines stay in the text, so each "x,y,0" tuple sits on its own
                            // line.
                            textWriter.WriteString(coords);

                            // This line and the four after it close coordinates, LinearRing,
                            // outerBoundaryIs, Polygon and Placemark, in that order.
                            textWriter.WriteEndElement();

                            textWriter.WriteEndElement();

                            textWriter.WriteEndElement();

                            textWriter.WriteEndElement();

                            textWriter.WriteEndElement();


                        }

                        // Closes the species folder after all of its polygons are written.
                        textWriter.WriteEndElement();
                    }
                }

            } 
            
            // Closes the Plums folder.
            textWriter.WriteEndElement();

            // WriteEndDocument closes the elements still open, here the "Gaussian model" Folder
            // and the kml root.
            textWriter.WriteEndDocument();
            textWriter.Close();

            // The connection is closed only after the KML file has been written and closed.
            conn.Close();
        }
    }
}
