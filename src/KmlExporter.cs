using System;
using System.Linq;
using System.Text;
using System.Xml;
using System.Data.SQLite;


namespace PlumGen
{
    class KmlExporter
    {
        /// <summary>
        /// Writes one KML file with a "Farms" folder holding a point placemark for each
        /// comma-separated item in farms. Each item is expected as "x y" with a single space, e.g.
        /// "30.5 50.1". The plums argument is not read here.
        /// </summary>
        public static void KMLwriter(String path, String farms, String plums)
        {
            char[] delimiterChars = { ',' };

            String[] Adr;
            Adr = farms.Split(delimiterChars);

            System.Xml.XmlTextWriter textWritter = new System.Xml.XmlTextWriter(path, System.Text.Encoding.UTF8);
            textWritter.Formatting = System.Xml.Formatting.Indented;
            textWritter.Indentation = 2;

            // Passing true writes standalone="yes" in the XML declaration.
            textWritter.WriteStartDocument(true);
            textWritter.WriteStartElement("kml", "http://earth.google.com/kml/2.2");
            textWritter.WriteStartElement("Folder");
            textWritter.WriteStartElement("name");
            textWritter.WriteString("Farms");
            textWritter.WriteEndElement();

                
            foreach(string b in Adr)
            {
                textWritter.WriteStartElement("Placemark");
                textWritter.WriteStartElement("name");
                textWritter.WriteString("");
                textWritter.WriteEndElement();

                textWritter.WriteStartElement("description");
                textWritter.WriteString("");
                textWritter.WriteEndElement();

                textWritter.WriteStartElement("Point");
                textWritter.WriteStartElement("coordinates");

                // KML coordinates are "x,y,altitude" with no space inside, so the space becomes a
                // comma and altitude 0 is appended, e.g. "30.5 50.1" becomes "30.5,50.1,0".
                textWritter.WriteString(b.Replace(" ", ",") + ",0");

                textWritter.WriteEndElement();
                textWritter.WriteEndElement();

                textWritter.WriteEndElement();           
            }

            textWritter.WriteEndElement();   
            textWritter.WriteEndElement();   
            textWritter.WriteEndDocument();
            textWritter.Close();
        }

        /// <summary>
        /// Builds the KML from base.db3: a "Gaussian model" folder containing a "Farms" folder of
        /// points and a "Plums" folder with one subfolder per species, each holding polygon
        /// outlines.
        /// </summary>
        public static void KMLwriter2(String path)
        {

            SQLiteConnection conn = new SQLiteConnection();

            // The database is looked up next to the executable, not in the working directory.
            String dbDir = AppDomain.CurrentDomain.BaseDirectory.ToString() + "base.db3";
            conn.ConnectionString = ("Data Source=" + dbDir + "; Version=3; New=True; Compress=True;");
            conn.Open();

           

            SQLiteCommand cmd_farms = conn.CreateCommand();
            SQLiteCommand cmd_plums = conn.CreateCommand();

            String qFarms = "";
            String qPlums = "";


            System.Xml.XmlTextWriter textWritter = new System.Xml.XmlTextWriter(path, System.Text.Encoding.UTF8);
            textWritter.Formatting = System.Xml.Formatting.Indented;
            textWritter.Indentation = 2;

            textWritter.WriteStartDocument(true);
            textWritter.WriteStartElement("kml", "http://earth.google.com/kml/2.2");
            textWritter.WriteStartElement("Folder");
            textWritter.WriteStartElement("name");
            textWritter.WriteString("Gaussian model");
            textWritter.WriteEndElement();

            textWritter.WriteStartElement("Folder");
            textWritter.WriteStartElement("name");
            textWritter.WriteString("Farms");
            textWritter.WriteEndElement();

            qFarms = @"SELECT geom FROM geoms where typ='farm'";
            cmd_farms.CommandText= qFarms;
            using (var reader = cmd_farms.ExecuteReader())
            {
                while (reader.Read())
                {
                    String farmWKT = reader[0].ToString();

                    // Strips the WKT wrapper so only "x y" remains, e.g. "POINT(30 50)" becomes
                    // "30 50".
                    farmWKT = farmWKT.Replace("POINT(", "");
                    farmWKT = farmWKT.Replace(")", "");

                    textWritter.WriteStartElement("Placemark");
                    textWritter.WriteStartElement("name");
                    textWritter.WriteString("");
                    textWritter.WriteEndElement();

                    textWritter.WriteStartElement("description");
                    textWritter.WriteString("");
                    textWritter.WriteEndElement();

                    textWritter.WriteStartElement("Point");
                    textWritter.WriteStartElement("coordinates");

                    textWritter.WriteString(farmWKT.Replace(" ", ",") + ",0");

                    textWritter.WriteEndElement();
                    textWritter.WriteEndElement();

                    textWritter.WriteEndElement();
                }
            }

            // Closes the "Farms" folder so that "Plums" becomes its sibling inside "Gaussian
            // model".
            textWritter.WriteEndElement();

            textWritter.WriteStartElement("Folder");
            textWritter.WriteStartElement("name");
            textWritter.WriteString("Plums");
            textWritter.WriteEndElement();

            qPlums = @"select distinct species from geoms where typ='plum' order by species";
            cmd_plums.CommandText = qPlums;
            // This reader stays open while cmd_farms runs its own query for each species, so two
            // readers are open on one connection at once.
            using (var reader2 = cmd_plums.ExecuteReader())
            {
                while (reader2.Read())
                {
                    textWritter.WriteStartElement("Folder");
                    textWritter.WriteStartElement("name");
                    textWritter.WriteString(reader2[0].ToString());
                    textWritter.WriteEndElement();

                    // cmd_farms is reused here because its first reader was disposed when the
                    // farms loop ended.
                    qFarms = "SELECT geom FROM geoms where typ='plum' and species=@species";
                    cmd_farms.CommandText = qFarms;
                    // Clearing the parameters is needed because the same command runs once per
                    // species. Without it, every pass would add another @species parameter.
                    cmd_farms.Parameters.Clear();
                    cmd_farms.Parameters.AddWithValue("@species", reader2[0].ToString());
                    using (var reader = cmd_farms.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            textWritter.WriteStartElement("Placemark");
                            textWritter.WriteStartElement("name");
                            textWritter.WriteString("");
                            textWritter.WriteEndElement();

                            textWritter.WriteStartElement("Style");

                            textWritter.WriteStartElement("LineStyle");

                            textWritter.WriteStartElement("color");
                            // KML colours are hex in aabbggrr order, with alpha first.
                            textWritter.WriteString("7e00ffff");
                            textWritter.WriteEndElement();


                            textWritter.WriteStartElement("width");
                            textWritter.WriteString("1");
                            textWritter.WriteEndElement();

                            textWritter.WriteEndElement();

                            textWritter.WriteStartElement("PolyStyle");
                            textWritter.WriteAttributeString("id", "khPolyStyle769");

                            textWritter.WriteStartElement("color");
                            textWritter.WriteString("7e0b7ced");
                            textWritter.WriteEndElement();

                            textWritter.WriteEndElement();

                            textWritter.WriteEndElement();

                            textWritter.WriteStartElement("Polygon");

                            textWritter.WriteStartElement("extrude");
                            textWritter.WriteString("0");
                            textWritter.WriteEndElement();

                            textWritter.WriteStartElement("tessellate");
                            textWritter.WriteString("1");
                            textWritter.WriteEndElement();

                            textWritter.WriteStartElement("altitudeMode");
                            textWritter.WriteString("relative");
                            textWritter.WriteEndElement();

                            textWritter.WriteStartElement("outerBoundaryIs");

                            textWritter.WriteStartElement("LinearRing");

                            textWritter.WriteStartElement("coordinates");

                            String l = reader[0].ToString();

                            // Turns WKT "x y, x y" into KML's newline-separated "x,y,0" tuples.
                            // After spaces become commas, each point separator reads ",,", which
                            // becomes ",0\n". For example, "LINESTRING(1 2, 3 4)" becomes
                            // "1,2,,3,4" and then "1,2,0\n3,4".
                            l = l.Replace("LINESTRING(", "");
                            l = l.Replace(")", "");
                            l = l.Replace(" ", ",");
                            l = l.Replace(",,", ",0\n");

                            // The last point has no following separator, so its altitude is
                            // appended here, giving "1,2,0\n3,4,0\n".
                            l = l + ",0\n";



                            textWritter.WriteString(l);

                            textWritter.WriteEndElement();

                            textWritter.WriteEndElement();

                            textWritter.WriteEndElement();

                            textWritter.WriteEndElement();

                            textWritter.WriteEndElement();


                        }

                        // Closes the species folder opened for this reader2 row.
                        textWritter.WriteEndElement();
                    }
                }

            } 
            
            textWritter.WriteEndElement();

            textWritter.WriteEndDocument();
            textWritter.Close();

            conn.Close();
        }
    }
}
