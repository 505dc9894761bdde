/*
 * Hosts a SharpMap map control and connects its menu and toolbar handlers to loading map layers,
 * moving around the map, running the plume model and exporting to KML. The Gaussian handler
 * carries the main data path: it reads settings from the wizard and outbreak rows from outbr.db3,
 * calls Gauss and Plumer for each outbreak, and reads the geometries in the geoms table of
 * base.db3 back into one layer per species. It also writes farm points to geoms and reads them
 * back as another layer. mapImage1.Map.Layers is the shared state: handlers append layers to it,
 * the query tool and the KML test read only the layer at index 0, and tLayers removes layers
 * through removeLayer. The items in the Tesztek menu run single steps of the model with fixed
 * inputs and show the result in the title bar or a help form.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Data.SQLite;

using SharpMap;
using SharpMap.Forms;
using SharpMap.Layers;
using SharpMap.Data;
using SharpMap.Data.Providers;
using SharpMap.Geometries;

using SharpMap.Converters.WellKnownText;
using System.Text.RegularExpressions;
using SharpMap.CoordinateSystems;
using SharpMap.CoordinateSystems.Transformations;

using Point = SharpMap.Geometries.Point;


namespace PlumGen
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// InitializeComponent creates mapImage1 and subscribes every handler below, so it has to
        /// run before any handler can touch mapImage1.Map.
        /// </summary>
        public frmMain()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Close is reached only after Database.compress returns, so the database is compacted each
        /// time the user exits through this menu item.
        /// </summary>
        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Cursor oldCursor;
            oldCursor = this.Cursor;
            this.Cursor = Cursors.WaitCursor;
            Database.compress();
            this.Cursor = oldCursor;
            this.Close();
        }

        /// <summary>
        /// The About box is modal and owned by this form, so the main window is blocked until it
        /// closes.
        /// </summary>
        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AboutBox1 myAB = new AboutBox1();
            myAB.ShowDialog(this);
        }

        private void shapeFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            openShape();
        }

        /// <summary>
        /// Each accepted file becomes a new layer named by its full path. Cancelling the dialog
        /// changes nothing.
        /// </summary>
        private void openShape()
        {
            OpenFileDialog openFileDialog1 = new OpenFileDialog();

            openFileDialog1.Title = "ESRI shape file open";
            openFileDialog1.InitialDirectory = @"C:\olds\Maps";
            openFileDialog1.Filter = "ESRI shape file (*.shp)|*.shp|All files (*.*)|*.*";
            openFileDialog1.FilterIndex = 1;
            openFileDialog1.RestoreDirectory = true;
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                Cursor oldCursor;
                oldCursor = this.Cursor;
                this.Cursor = Cursors.WaitCursor;
  
                string filename;
                filename = openFileDialog1.FileName;

                VectorLayer myVectorLayer;

                myVectorLayer = new VectorLayer(filename);
                // The second argument true selects SharpMap's file-based spatial index for the
                // shapefile.
                myVectorLayer.DataSource = new ShapeFile(filename, true);
                
                myVectorLayer.Style.Fill = Brushes.WhiteSmoke;
                myVectorLayer.Style.Outline = new Pen(Color.Black, 1);
                myVectorLayer.Style.EnableOutline = true;

                mapImage1.Map.Layers.Add(myVectorLayer);

                // ZoomToExtents fits the view to all layers, not just the new one, so adding a
                // small file to a large map leaves the view wide.
                mapImage1.Map.ZoomToExtents();
                mapImage1.Refresh();

                this.Cursor = oldCursor;

            }

        }



        /// <summary>
        /// Works like openShape but reads the .TAB file through SharpMap's Ogr provider, with the
        /// same fill and outline style.
        /// </summary>
        private void mapInfoFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog1 = new OpenFileDialog();

            openFileDialog1.Title = "MapInfo file open";
            openFileDialog1.InitialDirectory = @"C:\olds\Maps";
            openFileDialog1.Filter = "MapInfo file (*.TAB)|*.TAB|All files (*.*)|*.*";
            openFileDialog1.FilterIndex = 1;
            openFileDialog1.RestoreDirectory = true;
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                Cursor oldCursor;
                oldCursor = this.Cursor;
                this.Cursor = Cursors.WaitCursor;

                string filename;
                filename = openFileDialog1.FileName;

                VectorLayer myVectorLayer;
                myVectorLayer = new VectorLayer(filename);

                myVectorLayer.DataSource = new Ogr(filename);
                
                
                myVectorLayer.Style.Fill = Brushes.WhiteSmoke;
                myVectorLayer.Style.Outline = new Pen(Color.Black, 1);
                myVectorLayer.Style.EnableOutline = true;

                mapImage1.Map.Layers.Add(myVectorLayer);

                mapImage1.Map.ZoomToExtents();
                mapImage1.Refresh();

                this.Cursor = oldCursor;

            }

        }

        /// <summary>
        /// Full Extents button. It fits the view to every layer and redraws with a wait cursor.
        /// </summary>
        private void toolStripButton1_Click(object sender, EventArgs e)
        {
            Cursor oldCursor;
            oldCursor = this.Cursor;
            this.Cursor = Cursors.WaitCursor;
            mapImage1.Map.ZoomToExtents();
            mapImage1.Refresh();
            this.Cursor = oldCursor;
        }

        /// <summary>
        /// Only the ActiveTool value changes here. MapImage itself then handles the mouse for
        /// zooming and panning, and mapImage1_MouseUp reacts only when the tool is Query.
        /// </summary>
        private void toolStripButton2_Click(object sender, EventArgs e)
        {
            mapImage1.ActiveTool = MapImage.Tools.ZoomIn;
            mapImage1.Cursor = Cursors.Cross;
        }

        private void toolStripButton3_Click(object sender, EventArgs e)
        {

            mapImage1.ActiveTool = MapImage.Tools.ZoomOut;
            mapImage1.Cursor = Cursors.Cross;
        }

        private void toolStripButton4_Click(object sender, EventArgs e)
        {

            mapImage1.ActiveTool = MapImage.Tools.Pan;
            mapImage1.Cursor = Cursors.Hand;
        }

        /// <summary>
        /// Runs the Gaussian wizard and then the whole model. It clears the plume rows in base.db3,
        /// reads every outbreak row from outbr.db3 and runs Gauss and Plumer for each one with each
        /// species threshold. It builds one layer per species from geoms, writes the farm points
        /// from the wizard into geoms and shows them as a Farms layer.
        /// </summary>
        private void gaussianToolStripMenuItem_Click(object sender, EventArgs e)
        {
            frmGaussWiz myForm = new frmGaussWiz();
            myForm.ShowDialog(this);

            // Any closeState other than 1 leaves the map and both databases untouched.
            if (myForm.closeState == 1)
            {
                Cursor oldCursor;
                oldCursor = this.Cursor;
                this.Cursor = Cursors.WaitCursor;

                SQLiteConnection myConn;
                SQLiteCommand myCmd;
                string sql = "";
                int columnIndex = 0;

                myConn = new SQLiteConnection();
                myConn.ConnectionString = "Data Source=" + AppDomain.CurrentDomain.BaseDirectory + "base.db3; Version=3; New=True; Compress=True;";
                myConn.Open();
                myCmd = myConn.CreateCommand();

                // Clearing the rows with typ 'plum' first means the species queries further down
                // find no rows of that type left from an earlier run.
                sql = "delete from geoms where typ='plum'";

                myCmd.CommandText = sql;
                myCmd.ExecuteNonQuery();

                myConn.Close();


                double[] thresholds;
                // Thresholds are read from the second column of listView2. A period is swapped for
                // a comma before parsing with the current culture, so the text "0.06" is parsed as
                // "0,06".
                thresholds = new double[myForm.listView2.Items.Count];

                for (int i = 0; i != myForm.listView2.Items.Count; i++)
                {
                    thresholds[i] = double.Parse(myForm.listView2.Items[i].SubItems[1].Text.Replace(".", ","));
                }

                // The receptor height z is parsed with the current culture and without the comma
                // swap used for the thresholds.
                double z = double.Parse(myForm.textBox12.Text);


                SQLiteConnection myConn2;

                myConn2 = new SQLiteConnection();
                myConn2.ConnectionString = "Data Source=" + AppDomain.CurrentDomain.BaseDirectory + "outbr.db3; Version=3; New=True; Compress=True;";
                myConn2.Open();


                // The reader's column indices follow this select list: 1 longitude, 2 latitude, 3
                // h, 4 q, 8 speed, 9 angle, 10 stab. Columns 5 to 7 are selected but not read
                // below.
                sql = "select farm, longitude, latitude, h, q, time, temp, rh, speed, angle, stab from outbreak";
                SQLiteCommand myCmd2 = myConn2.CreateCommand();
                myCmd2.CommandText = sql;


                try
                {
                    using (SQLiteDataReader reader = myCmd2.ExecuteReader())
                    {
                        double[] x0;
                        double H;
                        double u;
                        double Q;
                        double angle;
                        string stab;

                        while (reader.Read())
                        {
                            // Each value is read through ToString and then parsed. A NULL in the
                            // database becomes an empty string, and the parse of that string
                            // throws, which ends the whole loop.
                            stab = reader[10].ToString();
                            double[] dispars;
                            // The stability class has to be integer text, because it is parsed
                            // with int.Parse before Gauss.DispNum picks the dispersion parameters.
                            dispars = Gauss.DispNum(int.Parse(stab));
                            H = double.Parse(reader[3].ToString());
                            u = double.Parse(reader[8].ToString());
                            Q = double.Parse(reader[4].ToString());
                            angle = double.Parse(reader[9].ToString());
                            // All rows share the same thresholds array, so the minimum is the same
                            // on every pass. MaXDistEst gets the smallest species threshold and
                            // the integer step from textBox13.
                            SampleStatistics thresholdStats = new SampleStatistics(thresholds);

                            // MaXDistEst runs before ConCalc for each outbreak. The coordsdb and
                            // ConCalc test items run these same two calls on their own with fixed
                            // inputs.
                            Gauss.MaXDistEst(Q, H, u, dispars, z, thresholdStats.Minimum(), int.Parse(myForm.textBox13.Text));
                            Gauss.ConCalc(Q, H, u, dispars, z);


                            // x0 is the pair {longitude, latitude}. It is the point handed to
                            // Plumer.Pstrer for every species of this outbreak.
                            x0 = new double[] { double.Parse(reader[1].ToString()),  double.Parse(reader[2].ToString()) };

                            // Pstrer is called once for each species and each outbreak. With 3
                            // outbreak rows and 2 species that makes 6 calls, each with that
                            // species' threshold and the row's wind angle.
                            for (int ix = 0; ix != myForm.listView2.Items.Count; ix++)
                            {
                                string species = myForm.listView2.Items[ix].SubItems[0].Text;
                                double threshold = double.Parse(myForm.listView2.Items[ix].SubItems[1].Text.Replace(".", ","));
                                Plumer.Pstrer(x0, threshold, angle, species);
                            }
                        }
                    }
                }
                finally
                {
                    // myConn2 is closed after the reader and its command are disposed, even when a row
                    // fails to parse, so the outbreak file is not held open while the plume layers
                    // are built.
                    myCmd2.Dispose();
                    myConn2.Close();
                }

                
                // One layer is built for each listView2 row and named by its species text. Two
                // rows with the same species therefore give two layers over the same rows.
                for (int ix = 0; ix != myForm.listView2.Items.Count; ix++)
                {
                    string species = myForm.listView2.Items[ix].SubItems[0].Text;
                    // The species is bound as @species, so text with a quote in it still matches
                    // exactly.
                    sql = "SELECT *, geom AS sharpmap_tempgeometry FROM geoms where species=@species";
                    FeatureDataSet ds = new FeatureDataSet();
                    using (SQLiteCommand speciesCmd = new SQLiteCommand(sql, myConn))
                    using (SQLiteDataAdapter q = new SQLiteDataAdapter(speciesCmd))
                    {
                        speciesCmd.Parameters.AddWithValue("@species", species);
                        // The connection is opened only for the Fill and closed straight after it,
                        // the same pattern the farm queries use.
                        myConn.Open();
                        DataSet df = new DataSet();
                        q.Fill(df);
                        myConn.Close();
                        if (df.Tables.Count > 0)
                        {
                            FeatureDataTable dt = new FeatureDataTable(df.Tables[0]);
                            foreach (DataColumn dc in df.Tables[0].Columns)
                            {
                                // geom, the sharpmap_tempgeometry alias and Envelope_ columns are
                                // not copied as attributes. The geometry is carried as
                                // fdr.Geometry instead.
                                if (dc.ColumnName != "geom" && dc.ColumnName != "sharpmap_tempgeometry" && !dc.ColumnName.StartsWith("Envelope_"))
                                    dt.Columns.Add(dc.ColumnName, dc.DataType, dc.Expression);
                            }
                            foreach (DataRow dr in df.Tables[0].Rows)
                            {
                                FeatureDataRow fdr = dt.NewRow();
                                foreach (DataColumn dc in df.Tables[0].Columns)
                                {
                                    if (dc.ColumnName != "geom" && dc.ColumnName != "sharpmap_tempgeometry" && !dc.ColumnName.StartsWith("Envelope_"))
                                        fdr[dc.ColumnName] = dr[dc];
                                }

                                // A row whose geometry is NULL is still added, only without a
                                // geometry.
                                if (dr["sharpmap_tempgeometry"] != DBNull.Value)
                                    fdr.Geometry = GeometryFromWKT.Parse((string)dr["sharpmap_tempgeometry"]);

                                dt.AddRow(fdr);
                            }
                            ds.Tables.Add(dt);
                        }
                    }

                    VectorLayer plumeLayer = new VectorLayer(species);
                    plumeLayer.Style.Fill = Brushes.WhiteSmoke;
                    plumeLayer.Style.Outline = new Pen(Color.Black, 1);
                    plumeLayer.Style.EnableOutline = true;

                    // The provider wraps the FeatureDataTable built above, so the layer shows the
                    // rows as they were read now. Later changes to geoms do not reach it.
                    plumeLayer.DataSource = new GeometryFeatureProvider(ds.Tables[0]);

                    mapImage1.Map.Layers.Add(plumeLayer);

                }


                double[] farmX;
                farmX = new double[myForm.listView1.Items.Count];
                double[] farmY;
                farmY = new double[myForm.listView1.Items.Count];

                // columnIndex is left at its previous value when no column header equals the combo box
                // text. For the first search that value is 0.
                for (int j = 0; j != myForm.listView1.Columns.Count; j++)
                {
                    // When several headers equal the combo box text, the last one wins, since the
                    // loop does not stop at the first match.
                    if (myForm.listView1.Columns[j].Text == myForm.comboBox3.Text)
                    {
                        columnIndex = j;
                    }
                }
                for (int ipg = 0; ipg != myForm.listView1.Items.Count; ipg++)
                {
                    // X values come from the column chosen in comboBox3. The same period-to-comma
                    // swap as for the thresholds is applied before parsing.
                    farmX[ipg] = double.Parse(myForm.listView1.Items[ipg].SubItems[columnIndex].Text.Replace(".", ","));
                }

                // This search starts with columnIndex still holding the X column. If no header
                // equals comboBox4's text, the Y values are read from the X column.
                for (int j = 0; j != myForm.listView1.Columns.Count; j++)
                {
                    if (myForm.listView1.Columns[j].Text == myForm.comboBox4.Text)
                    {
                        columnIndex = j;
                    }
                }
                for (int ipg = 0; ipg != myForm.listView1.Items.Count; ipg++)  
                {
                    farmY[ipg] = double.Parse(myForm.listView1.Items[ipg].SubItems[columnIndex].Text.Replace(".", ","));
                }


                // The old farm rows are deleted and the new ones inserted between BEGIN and END,
                // where END is SQLite's synonym for COMMIT, so the rows are written in one
                // transaction.
                myConn.Open();
                myCmd = myConn.CreateCommand();
                sql = "BEGIN;delete from geoms where typ='farm';";
                myCmd.CommandText = sql;
                myCmd.ExecuteNonQuery();

                // Both arrays have one entry per listView1 row, so farmY.Length also bounds farmX.
                for (int ipx = 0; ipx != farmY.Length; ipx++)
                {
                    // The Replace turns a comma decimal separator back into a period for the WKT.
                    // In a comma culture, 19.5 and 46.2 print as "19,5" and "46,2" and become
                    // POINT(19.5 46.2).
                    String farmPoint = "POINT(" + farmX[ipx].ToString().Replace(",", ".") + " " + farmY[ipx].ToString().Replace(",", ".") + ")";

                    sql = "insert into geoms (typ, geom) values('farm', '" + farmPoint + "');";
                    myCmd.CommandText = sql;
                    myCmd.ExecuteNonQuery();
                }

                myCmd.CommandText = "END;";
                myCmd.ExecuteNonQuery();
                myConn.Close();


                // The farm rows just inserted are read back and turned into features the same way
                // as the species layers.
                sql = "SELECT *, geom AS sharpmap_tempgeometry FROM geoms where typ='farm'";
                FeatureDataSet fds = new FeatureDataSet();
                using (SQLiteDataAdapter q = new SQLiteDataAdapter(sql, myConn))
                {
                    myConn.Open();
                    DataSet df = new DataSet();
                    q.Fill(df);
                    myConn.Close();
                    if (df.Tables.Count > 0)
                    {
                        FeatureDataTable dt = new FeatureDataTable(df.Tables[0]);
                        foreach (DataColumn dc in df.Tables[0].Columns)
                        {
                            if (dc.ColumnName != "geom" && dc.ColumnName != "sharpmap_tempgeometry" && !dc.ColumnName.StartsWith("Envelope_"))
                                dt.Columns.Add(dc.ColumnName, dc.DataType, dc.Expression);
                        }
                        foreach (DataRow dr in df.Tables[0].Rows)
                        {
                            FeatureDataRow fdr = dt.NewRow();
                            foreach (DataColumn dc in df.Tables[0].Columns)
                            {
                                if (dc.ColumnName != "geom" && dc.ColumnName != "sharpmap_tempgeometry" && !dc.ColumnName.StartsWith("Envelope_"))
                                    fdr[dc.ColumnName] = dr[dc];
                            }

                            if (dr["sharpmap_tempgeometry"] != DBNull.Value)
                                fdr.Geometry = GeometryFromWKT.Parse((string)dr["sharpmap_tempgeometry"]);

                            dt.AddRow(fdr);
                        }
                        fds.Tables.Add(dt);
                    }
                }

                // The Farms layer keeps SharpMap's default style and is added after the plume
                // layers, so it is drawn above them.
                VectorLayer farmLayer = new VectorLayer("Farms");

                farmLayer.DataSource = new GeometryFeatureProvider(fds.Tables[0]);

                mapImage1.Map.Layers.Add(farmLayer);

                // The view is fitted to every layer once, after both the plume layers and the farm
                // layer are in place.
                mapImage1.Map.ZoomToExtents();
                mapImage1.Refresh();

                this.Cursor = oldCursor;
            }
        }

        /// <summary>
        /// Adds a layer holding one fixed point, with x 19.986111 and y 45.979444. This item is
        /// hidden in the form layout.
        /// </summary>
        private void rajzolToolStripMenuItem_Click(object sender, EventArgs e)
        {

            Cursor oldCursor;
            oldCursor = this.Cursor;
            this.Cursor = Cursors.WaitCursor;


            VectorLayer myVectorLayer;
            myVectorLayer = new VectorLayer("Gyűjtésihelyek");

            GeometryCollection myPointCollection = new GeometryCollection();

            Point myPoint;
            myPoint = new Point(19.986111, 45.979444);
            myPointCollection.Collection.Add(myPoint);


            //Create a datasource for the vector layer
            myVectorLayer.DataSource = new GeometryProvider(myPointCollection);

            mapImage1.Map.Layers.Add(myVectorLayer);


            mapImage1.Map.ZoomToExtents();
            mapImage1.Refresh();

            this.Cursor = oldCursor;

        }

        /// <summary>
        /// Lists the layers top-first, from the last one added down to index 0, and ticks each
        /// entry. With three layers, list entries 0, 1 and 2 name Layers[2], Layers[1] and
        /// Layers[0], so entry k matches layer Count-1-k.
        /// </summary>
        private void toolStripButton5_Click(object sender, EventArgs e)
        {
            // tLayers gets this form, which lets it call removeLayer. It is shown modeless, so the
            // map stays usable while it is open.
            tLayers myForm = new tLayers(this);
            int index = 0;
            for (int i = mapImage1.Map.Layers.Count; i != 0; i--)
            {
                myForm.checkedListBox1.Items.Add(mapImage1.Map.Layers[i-1].LayerName);
                myForm.checkedListBox1.SetItemChecked(index, true);
                index++;
            }

            myForm.Show(this);

        }

        private void wMSLayerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The WMS layer is added only when the dialog is closed with OK.
            frmWMS myForm = new frmWMS();
            if (myForm.ShowDialog(this) != DialogResult.OK)
                return;

            Cursor oldCursor;
            oldCursor = this.Cursor;
            this.Cursor = Cursors.WaitCursor;

            // The server address, the EPSG code in textBox1 and the image format in comboBox2 are
            // taken as typed in frmWMS, with no checks.
            string server = myForm.comboBox1.Text;

            // The layer starts with an empty name. The loop below sets it.
            WmsLayer myWmsLayer = new WmsLayer("", server);

            myWmsLayer.SpatialReferenceSystem = "EPSG:" + myForm.textBox1.Text;

            for (int i=0;i!=myForm.checkedListBox1.Items.Count;i++)
            {
                if (myForm.checkedListBox1.GetItemChecked(i) == true)
                {
                    myWmsLayer.AddLayer(myForm.checkedListBox1.Items[i].ToString());
                    // Every checked item is requested from the server, but LayerName is
                    // overwritten each time, so the layer is named after the last checked item.
                    // With none checked, it keeps the empty name.
                    myWmsLayer.LayerName = myForm.checkedListBox1.Items[i].ToString();
                }
            }

            myWmsLayer.SetImageFormat(myForm.comboBox2.Text);
            // With ContinueOnError set, SharpMap skips drawing the layer when a WMS request fails,
            // so the rest of the map still renders.
            myWmsLayer.ContinueOnError = true;
            myWmsLayer.TimeOut = 5000;
            mapImage1.Map.Layers.Add(myWmsLayer);

            // The view is set to the fixed box with minimum corner (19, 40) and maximum corner
            // (23, 50), whatever area the server covers.
            mapImage1.Map.ZoomToBox(new SharpMap.Geometries.BoundingBox(19, 40, 23, 50));
            mapImage1.Refresh();

            this.Cursor = oldCursor;

        }

        /// <summary>
        /// Loads one raster from a fixed path through GDAL under a fixed name. This menu item is
        /// hidden in the form layout.
        /// </summary>
        private void rasterLayerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Cursor oldCursor;
            oldCursor = this.Cursor;
            this.Cursor = Cursors.WaitCursor;

            string name = "7522-56";
            string path = @"C:\maps\TOPO100\t026.tif";

            GdalRasterLayer rasterLayer = new GdalRasterLayer(name, path);

            mapImage1.Map.Layers.Add(rasterLayer);
            mapImage1.Refresh();

            this.Cursor = oldCursor;

        }


        /// <summary>
        /// id is an index into Map.Layers, with 0 the bottom layer. Callers working from the
        /// top-first list in tLayers have to convert their position into this index.
        /// </summary>
        public void removeLayer(int id)
        {
            mapImage1.Map.Layers.RemoveAt(id);
            mapImage1.Refresh();
        }

        /// <summary>
        /// Works out the EPSG code of the UTM zone for a fixed longitude and latitude and shows it
        /// in the title bar.
        /// </summary>
        private void teszt01ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            double[] utmBase;
            utmBase = new double[] { -180, -174, -168, -162, -156, -150, -144, -138,-132,-126,
                -120,-114,-108,-102,-96,-90,-84,-78,-72,-66,-60,-54,-48,-42,-36,-30,-24,-18,
                -12,-6,0,6,12,18,24,30,36,42,48,54,60,66,72,78,84,90,96,102,108,114,120,126,
                132,138,144,150,156,162,168,174,180};

            double x = 16.3326;
            double y = 47.0634;
            int epsg = 0;
            
            // utmBase holds 61 edges 6 degrees apart. j is the zone number when x lies in
            // [utmBase[j-1], utmBase[j]). For x = 16.3326, utmBase[32] = 12 and utmBase[33] = 18,
            // so epsg becomes 33.
            for (int j = 1; j != utmBase.Length; j++)
            {
                if (x < utmBase[j] && x >= utmBase[j - 1])
                {
                    epsg = j;
                }
            }
            // A positive y adds 32600 and anything else adds 32700, so the example gives 32633,
            // and y = 0 falls under 327xx. An x of exactly 180 matches no zone and gives 32600 or
            // 32700.
            if (y > 0)
            {
                epsg = epsg + 32600;
            }
            else 
            {
                epsg = epsg + 32700;
            }
            this.Text = epsg.ToString();
        }

        /// <summary>
        /// Query tool. The click is handled in mapImage1_MouseUp, not by MapImage.
        /// </summary>
        private void toolStripButton6_Click(object sender, EventArgs e)
        {
            mapImage1.ActiveTool = MapImage.Tools.Query;
            mapImage1.Cursor = Cursors.Help;
        }

        /// <summary>
        /// Acts only when the Query tool is active and the layer at index 0 is a VectorLayer. With
        /// any other tool, or an empty map, a click does nothing here.
        /// </summary>
        private void mapImage1_MouseUp(Point WorldPos, MouseEventArgs e)
        {
            if (mapImage1.ActiveTool == MapImage.Tools.Query && mapImage1.Map.Layers.FirstOrDefault() is VectorLayer)
            {
                // The world point is worked out from the pixel location through Map.ImageToWorld,
                // using the view as it stands at the moment of the click.
                Point ptClick = mapImage1.Map.ImageToWorld(e.Location);

                FeatureDataSet ds = new FeatureDataSet();

                // Only the layer at index 0, the first one added and the bottom-most one drawn, is
                // queried. With no layer, or a layer of another type there, the click does nothing.
                VectorLayer queryLayer = mapImage1.Map.Layers[0] as VectorLayer;
                queryLayer.DataSource.Open(); //need open
                // A point's bounding box has zero area, so this returns the features whose extents
                // contain the clicked spot. They are written into ds.
                queryLayer.DataSource.ExecuteIntersectionQuery(ptClick.GetBoundingBox(), ds);
                queryLayer.DataSource.Close(); //and close it
                
                if (ds.Tables.Count > 0)
                {
                    //Create layer with resultset
                    VectorLayer queryResultLayer = new VectorLayer("Selection");
                    queryResultLayer.DataSource = new GeometryProvider(ds.Tables[0]);
                    queryResultLayer.Style.Fill = new SolidBrush(Color.Yellow);
                    mapImage1.Map.Layers.Add(queryResultLayer);

                }

                mapImage1.Refresh();
            }

        }

        /// <summary>
        /// Projects a fixed WGS84 longitude and latitude into EPSG 32634 (UTM zone 34N), turns a
        /// point 1000 m east of it about the projected point, and shows the three points as text.
        /// </summary>
        private void wGS84ToUTMToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ICoordinateSystem csGcs = SridReader.GetCSbyID(4326);
            ICoordinateSystem csProj =
                SridReader.GetCSbyID(32634);

            CoordinateTransformationFactory ctFact = new CoordinateTransformationFactory();

            ICoordinateTransformation trans = ctFact.CreateFromCoordinateSystems(csGcs, csProj);

            double[] ptClicked = new double[] { 18.8593, 46.9569 };

            double[] pj;

            // The input array has longitude first and then latitude. The result is easting first
            // and then northing.
            pj = trans.MathTransform.Transform(ptClicked);

            double xc = pj[0];
            double yc = pj[1];

            Point source = new Point(xc, yc);
            // This is a point 1000 m east of the centre, which Rotate.Point turns about source by
            // angle degrees.
            Point east = new Point(xc + 1000, yc);

            double angle = 45.0;
            Point rotated = Rotate.Point(source, east, angle);

            // The x values of source, east and rotated are listed first and their y values second,
            // written with ToString in the current culture.
            string points = "points(c(" + source.X.ToString() + ", " + east.X.ToString() + ", " + rotated.X.ToString() + "), c(" + source.Y.ToString() + ", " + east.Y.ToString() + ", " + rotated.Y.ToString() + "))";

            frmHelp myForm = new frmHelp();
            myForm.richTextBox1.AppendText(points);
            myForm.ShowDialog();

        }

        /// <summary>
        /// Parses one fixed multipolygon from WKT and shows it as a layer named "plums". The parse
        /// has to succeed before the layer is added.
        /// </summary>
        private void generateShapeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Cursor oldCursor;
            oldCursor = this.Cursor;
            this.Cursor = Cursors.WaitCursor;


            VectorLayer myVectorLayer;
            myVectorLayer = new VectorLayer("plums");

            GeometryCollection myPointCollection = new GeometryCollection();
            string polygonWkt;
            polygonWkt = "MULTIPOLYGON(((18.8590509801138 46.9416697514408,18.8528899494556 46.9456082437487,18.8425613512789 46.9365768760821,18.8386514643996 46.9456998797548,18.828238263893 46.9418482949188,18.8223059881073 46.950166243933,18.8210068943124 46.9591138784475,18.8056794875955 46.9725300986931,18.794806086322 46.9792168550023,18.7947101478649 46.9855852235974,18.7839059611422 46.9880973362504,18.7632378448611 47.0060469045206,18.7815476818461 47.0075843573273,18.7942998640169 47.0110585862267,18.8015347171594 47.0135031426942,18.8055975112955 47.0137277366402,18.8088601134555 47.0105683407615,18.8144016236337 47.0094194594279,18.8295029372066 47.0115182889909,18.8399150818963 47.0157744730613,18.8511022868176 47.0064934028278,18.8685511865148 46.9911225745635,18.8619749079436 46.9769896290681,18.8626769129105 46.971638654341,18.8661627588289 46.9667778926349,18.8694561210276 46.9682043428674,18.8892633457541 46.9533736818347,18.8847545308989 46.9500390840646,18.8874293349998 46.9473083569595,18.8701325127725 46.9387551838796,18.8590509801138 46.9416697514408)))";


            Geometry polygon;
            polygon = GeometryFromWKT.Parse(polygonWkt);
            myPointCollection.Collection.Add(polygon);
            


            myVectorLayer.DataSource = new GeometryProvider(myPointCollection);

            mapImage1.Map.Layers.Add(myVectorLayer);

            mapImage1.Map.ZoomToExtents();
            mapImage1.Refresh();

            this.Cursor = oldCursor;
        }

        /// <summary>
        /// Works out one Gaussian concentration with fixed inputs, using stability class 2, a
        /// receptor at x 1252, y 0, z 2 and source height 2, and writes it to the title bar.
        /// </summary>
        private void gaussToolStripMenuItem_Click(object sender, EventArgs e)
        {
            double[] dispars;
            dispars = Gauss.DispNum(2);
            double x = 1252;
            double y = 0;
            double z = 2;
            double h = 2;
            double u = 5;
            double Q = 46077.22;

            double c;
            c = Gauss.GaussConc(Q, h, u, dispars, x, y, z);
            this.Text = c.ToString();            

        }

        /// <summary>
        /// Runs MaXDistEst alone with the fixed inputs, a limit of 0.06 and a step of 10, then
        /// opens an empty help form without waiting.
        /// </summary>
        private void coordsdbToolStripMenuItem_Click(object sender, EventArgs e)
        {

            double[] dispars;
            dispars = Gauss.DispNum(2);
            double z = 2;
            double h = 2;
            double u = 5;
            double Q = 46077.22;
            double lim = 0.06;

            int step = 10;

            Gauss.MaXDistEst(Q, h, u, dispars, z, lim, step);


            frmHelp myForm = new frmHelp();
            myForm.Show();

        }

        /// <summary>
        /// Runs ConCalc alone with the same fixed inputs as the coordsdb item and opens a help form
        /// after the cursor is restored.
        /// </summary>
        private void conCalcToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Cursor oldCursor;
            oldCursor = this.Cursor;
            this.Cursor = Cursors.WaitCursor;


            double[] dispars;
            dispars = Gauss.DispNum(2);
            double z = 2;
            double h = 2;
            double u = 5;
            double Q = 46077.22;

            Gauss.ConCalc(Q, h, u, dispars, z);
            this.Cursor = oldCursor;

            frmHelp myForm = new frmHelp();
            myForm.Show();


        }

        /// <summary>
        /// Builds one plume outline from the pxyc table in base.db3. It projects a fixed source
        /// into UTM, places the table's offsets around it, turns them 90 degrees about the source
        /// and stores the polygon in WGS84 on a "plums" layer.
        /// </summary>
        private void plum01ToolStripMenuItem_Click(object sender, EventArgs e)
        {

            Cursor oldCursor;
            oldCursor = this.Cursor;
            this.Cursor = Cursors.WaitCursor;


            SQLiteConnection myConn;
            SQLiteCommand myCmd;

            ICoordinateSystem csGcs = SridReader.GetCSbyID(4326);
            ICoordinateSystem csProj = SridReader.GetCSbyID(32634);

            CoordinateTransformationFactory ctFact = new CoordinateTransformationFactory();
            ICoordinateTransformation trans = ctFact.CreateFromCoordinateSystems(csGcs, csProj);
            // Two transforms are kept: trans projects the source into UTM, and inverted maps each
            // turned vertex back to longitude and latitude for the WKT.
            ICoordinateTransformation inverted = ctFact.CreateFromCoordinateSystems(csProj, csGcs);

            double[] ptClicked = new double[] { 18.8593, 46.9569 };

            double[] pj;
            pj = trans.MathTransform.Transform(ptClicked);

            double xc;
            xc = pj[0];
            double yc;
            yc = pj[1];

            Point source;
            source = new Point(xc, yc);

            double lim;
            lim = 0.06;

            double angle = 90;

            string dbfile = AppDomain.CurrentDomain.BaseDirectory + "base.db3";
            
            string sql = "";
            string polys;
            polys = "POLYGON((";

            myConn = new SQLiteConnection();
            myConn.ConnectionString = "Data Source=" + dbfile + "; Version=3; New=True; Compress=True;";

            myConn.Open();
            myCmd = myConn.CreateCommand();

            // For each x, this takes the largest y whose concentration is at least lim. pxyc holds
            // offsets from the source, so adding xc and yc moves them to the UTM position of the
            // source.
            sql = "Select x+" + xc.ToString().Replace(",", ".") + ", max(y)+" + yc.ToString().Replace(",", ".") + " From pxyc where c>=" + lim.ToString().Replace(",", ".") + " Group By x order by x asc";
            myCmd.CommandText = sql;

            using (SQLiteDataReader reader = myCmd.ExecuteReader())
            {
                while (reader.Read())
                {
                    double coorx = double.Parse(reader[0].ToString());
                    double coory = double.Parse(reader[1].ToString());

                    Point ptPoint = new Point(coorx, coory);
                    // Each vertex is turned about the source by angle degrees and then mapped
                    // back to WGS84 by the inverse transform, so the polygon is stored in
                    // longitude and latitude.
                    Point rotated = Rotate.Point(source, ptPoint, angle);

                    double[] temp = { rotated.X, rotated.Y };

                    double[] temp2;
                    temp2 = inverted.MathTransform.Transform(temp);

                    // Coordinates are written with a period decimal separator, and each vertex is
                    // followed by ", " so the vertices can simply be appended.
                    polys += temp2[0].ToString().Replace(",", ".") + " " + temp2[1].ToString().Replace(",", ".") + ", ";

                }
            }

            // This pass takes the smallest y for each x and runs from high x to low x. Together
            // with the first pass, it goes along the upper edge from left to right and back along
            // the lower edge from right to left, so the vertices trace the outline in order.
            sql = "Select x+" + xc.ToString().Replace(",", ".") + ", min(y)+" + yc.ToString().Replace(",", ".") + " From pxyc where c>=" + lim.ToString().Replace(",", ".") + " Group By x order by x desc";
            myCmd.CommandText = sql;
            using (SQLiteDataReader reader = myCmd.ExecuteReader())
            {
                while (reader.Read())
                {
                    double coorx = double.Parse(reader[0].ToString());
                    double coory = double.Parse(reader[1].ToString());

                    Point ptPoint = new Point(coorx, coory);
                    Point rotated = Rotate.Point(source, ptPoint, angle);

                    double[] temp = {rotated.X, rotated.Y};
                    
                    double[] temp2;
                    temp2 = inverted.MathTransform.Transform(temp);

                    polys += temp2[0].ToString().Replace(",", ".") + " " + temp2[1].ToString().Replace(",", ".") + ", ";

                }
            }
            myCmd.Dispose();
            myConn.Close();


            // The trailing separator is removed by replacing ", ))" with "))". For example,
            // "POLYGON((a b, c d, " becomes "POLYGON((a b, c d, ))" and then "POLYGON((a b, c
            // d))".
            polys = polys + "))";
            polys = polys.Replace(", ))", "))");

            VectorLayer myVectorLayer;
            myVectorLayer = new VectorLayer("plums");
            Geometry q;
            q = GeometryFromWKT.Parse(polys);

            // The provider wraps only this single geometry, so the layer has one feature and no
            // attribute columns.
            myVectorLayer.DataSource = new GeometryFeatureProvider(q);

            mapImage1.Map.Layers.Add(myVectorLayer);


            mapImage1.Map.ZoomToExtents();
            mapImage1.Refresh();

            this.Cursor = oldCursor;

        }

        private void farmsKMLToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Only a VectorLayer at index 0 is read. Feature ids are taken from 0 to count-1, so the
            // title bar ends up showing the WKT of the last feature.
            VectorLayer shpLayer = mapImage1.Map.Layers.FirstOrDefault() as VectorLayer;
            if (shpLayer == null)
                return;
            // The data source is opened before the count and the feature reads and closed after
            // the loop.
            shpLayer.DataSource.Open();
            int count = shpLayer.DataSource.GetFeatureCount();
            this.Text = count.ToString();

            FeatureDataRow feature;
            // Feature ids are read as uint, from 0 up to count - 1. A count of 0 skips the loop
            // and leaves "0" in the title bar.
            for (uint i = 0; i < count; i++)
            {
                feature = shpLayer.DataSource.GetFeature(i);
                this.Text = feature.Geometry.AsText();
            }

            shpLayer.DataSource.Close();




        }

        /// <summary>
        /// Asks for a file name and hands it to KmlExporter.KMLwriter2. Cancelling the dialog
        /// writes nothing.
        /// </summary>
        private void googleEarthToolStripMenuItem_Click(object sender, EventArgs e)
        {

            SaveFileDialog saveFileDialog1 = new SaveFileDialog();
            saveFileDialog1.Filter = "KML files (*.kml)|*.kml|All files (*.*)|*.*";
            // FilterIndex is 1-based, so the dialog opens with "All files" selected rather than
            // the KML filter.
            saveFileDialog1.FilterIndex = 2;
            saveFileDialog1.RestoreDirectory = true;
            saveFileDialog1.CheckPathExists = true;

            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {

                Cursor oldCursor;
                oldCursor = this.Cursor;
                this.Cursor = Cursors.WaitCursor;

                // ".kml" is added to the chosen name, unless it ends with it, whatever filter is picked.
                string fname = saveFileDialog1.FileName.EndsWith(".kml", StringComparison.OrdinalIgnoreCase) ? saveFileDialog1.FileName : saveFileDialog1.FileName + ".kml";

                KmlExporter.KMLwriter2(fname);

                this.Cursor = oldCursor;
            }



        }

        /// <summary>
        /// Runs Plumer.Pstrer for one fixed source and the species "swine" at ten wind angles, 0 to
        /// 90 degrees in steps of 10. It then reads the rows for that species from geoms into one
        /// layer.
        /// </summary>
        private void plum02ToolStripMenuItem_Click(object sender, EventArgs e)
        {

            Cursor oldCursor;
            oldCursor = this.Cursor;
            this.Cursor = Cursors.WaitCursor;

            string conStr = "Data Source=" + AppDomain.CurrentDomain.BaseDirectory + "base.db3; Version=3; New=True; Compress=True;";

            SQLiteConnection myConn = new SQLiteConnection(conStr);

            SQLiteCommand myCmd;
      
            string sql = "";
            // As in the Gaussian handler, rows with typ 'plum' are removed first, so the query
            // below sees none left from an earlier run.
            sql = "delete from geoms where typ='plum'";

            myConn.Open();
            myCmd = myConn.CreateCommand();

            myCmd.CommandText = sql;
            myCmd.ExecuteNonQuery();

            myConn.Close();

            double[] source;
            source = new double[] {16.3326, 47.0634};

            string species = "swine";
            double lim = 0.06;

            double[] angles;
            angles = new double[] { 0,10,20,30,40,50,60,70,80,90 };

            // Every call uses the same source and limit. Only the angle changes, so the layer
            // holds the outlines for all ten directions together.
            for (int i = 0; i != angles.Length; i++)
            {
                Plumer.Pstrer(source, lim, angles[i], species);
            }
            // The label is put straight into the SQL text. This works only while species holds no
            // quote character.
            sql = "SELECT *, geom AS sharpmap_tempgeometry FROM geoms where species='" + species + "'";
            FeatureDataSet ds = new FeatureDataSet();
            using (SQLiteDataAdapter q = new SQLiteDataAdapter(sql, myConn))
            {
                myConn.Open();
                DataSet df = new DataSet();
                q.Fill(df);
                myConn.Close();
                if (df.Tables.Count > 0)
                {
                    FeatureDataTable dt = new FeatureDataTable(df.Tables[0]);
                
                    foreach (DataColumn dc in df.Tables[0].Columns)
                    {
                        if (dc.ColumnName != "geom" && dc.ColumnName != "sharpmap_tempgeometry" && !dc.ColumnName.StartsWith("Envelope_"))
                            dt.Columns.Add(dc.ColumnName, dc.DataType, dc.Expression);
                    }
                    foreach (DataRow dr in df.Tables[0].Rows)
                    {
                        FeatureDataRow fdr = dt.NewRow();
                        foreach (DataColumn dc in df.Tables[0].Columns)
                        {
                            if (dc.ColumnName != "geom" && dc.ColumnName != "sharpmap_tempgeometry" && !dc.ColumnName.StartsWith("Envelope_"))
                                fdr[dc.ColumnName] = dr[dc];
                        }

                        if (dr["sharpmap_tempgeometry"] != DBNull.Value)
                            fdr.Geometry = GeometryFromWKT.Parse((string)dr["sharpmap_tempgeometry"]);

                        dt.AddRow(fdr);
                    }
                    ds.Tables.Add(dt);
                }
            }

            // The layer is named after the species, so running this again adds a second "swine"
            // layer on top of the first.
            VectorLayer plumeLayer = new VectorLayer(species);
            plumeLayer.Style.Fill = Brushes.WhiteSmoke;
            plumeLayer.Style.Outline = new Pen(Color.Black, 1);
            plumeLayer.Style.EnableOutline = true;

            plumeLayer.DataSource = new GeometryFeatureProvider(ds.Tables[0]);

            mapImage1.Map.Layers.Add(plumeLayer);

            mapImage1.Map.ZoomToExtents();
            mapImage1.Refresh();

            this.Cursor = oldCursor;

        }

        private void unionToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The D format writes each integer as plain digits, so the title bar becomes the literal
        /// text with 1 and 3 put in at the two placeholders.
        /// </summary>
        private void stringformatToolStripMenuItem_Click(object sender, EventArgs e)
        {

            int yearst = 1;
            int yeaend = 3;
            this.Text = String.Format("hjh{0:D} uzuizi{1:D}", yearst, yeaend);
            
        }

        /// <summary>
        /// Runs the same Database.compress call as Exit, but leaves the form open.
        /// </summary>
        private void compressToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Cursor oldCursor;
            oldCursor = this.Cursor;
            this.Cursor = Cursors.WaitCursor;

            Database.compress();
            this.Cursor = oldCursor;

        }

        /// <summary>
        /// Opens the Gaussian page through demo.
        /// </summary>
        private void gaussianModelToolStripMenuItem_Click(object sender, EventArgs e)
        {
            demo("Gaussian");
        }

        /// <summary>
        /// The page demos\&lt;page&gt;.htm under the program folder is opened with the default
        /// handler for .htm files.
        /// </summary>
        private void demo(string page)
        {
            System.Diagnostics.Process showDemo = new System.Diagnostics.Process();

            // BaseDirectory ends with a path separator, so demo("Gaussian") points to the
            // Gaussian.htm file in the demos folder under the program folder.
            showDemo.StartInfo.FileName =AppDomain.CurrentDomain.BaseDirectory
                +"demos\\"+page+".htm";

            showDemo.Start();

        }

    }
}
