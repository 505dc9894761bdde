/*
 * Checks map handling in frmMain: vector files that ogr2ogr converts from one WKT square, the
 * toolbar's view tools, the query tool, the layer list and a WMS layer served by a local process.
 * MapFile builds the input files, and AssertSquareDrawn checks the layer name, the view centre and
 * the rendered pixels. Mouse calls Control's protected handlers on mapImage1 by reflection to
 * simulate clicks, drags and the wheel, and ViewWidth measures zoom in world units. Each test
 * opens its own frmMain through Ui.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using SharpMap.Converters.WellKnownText;
using SharpMap.Data.Providers;
using SharpMap.Layers;
using Xunit;

namespace PlumGen.Tests
{
    public class MapTests
    {
        /// <summary>
        /// Spans longitude 18 to 19 and latitude 46 to 47, so its centre is 18.5, 46.5.
        /// </summary>
        private const string Square = "POLYGON((18 46, 19 46, 19 47, 18 47, 18 46))";

        /// <summary>Writes Square into a map file of an OGR driver with ogr2ogr.</summary>
        private static string MapFile(string driver, string extension)
        {
            // A fresh GUID folder per call keeps the files of separate tests apart.
            string dir = Path.Combine(Path.GetTempPath(), "plumgen-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string csv = Path.Combine(dir, "square.csv"), target = Path.Combine(dir, "square." + extension);
            // The WKT is quoted because it contains commas. ogr2ogr's CSV reader takes geometry
            // from a column named WKT.
            File.WriteAllText(csv, "WKT,name\n\"" + Square + "\",field\n");
            // -a_srs tags the output as EPSG:4326. WaitForExit makes sure the target file is
            // complete before its path is returned.
            Process.Start(new ProcessStartInfo("ogr2ogr", "-a_srs EPSG:4326 -f \"" + driver + "\" \"" + target + "\" \"" + csv + "\"") { UseShellExecute = false }).WaitForExit();
            return target;
        }

        private static void AssertSquareDrawn(frmMain main, string layerName)
        {
            Assert.Equal(layerName, main.mapImage1.Map.Layers.Single().LayerName);
            var image = (Bitmap)main.mapImage1.Image;
            // After loading, the image centre has to map to the square's centre, 18.5, 46.5.
            SharpMap.Geometries.Point centre = main.mapImage1.Map.ImageToWorld(new PointF(image.Width / 2f, image.Height / 2f));
            Assert.Equal(18.5, centre.X, 6);
            Assert.Equal(46.5, centre.Y, 6);
            // The centre pixel inside the square is WhiteSmoke.
            Assert.Equal(Color.WhiteSmoke.ToArgb(), image.GetPixel(image.Width / 2, image.Height / 2).ToArgb());
            // Alpha 0 at the left edge means nothing was painted at that point.
            Assert.Equal(0, image.GetPixel(1, image.Height / 2).A);
        }

        /// <summary>
        /// OnMouseDown, OnMouseUp and OnMouseWheel are protected on Control, so reflection reaches
        /// them. delta is used only by the wheel.
        /// </summary>
        private static void Mouse(frmMain main, string method, int x, int y, int delta = 0) =>
            typeof(Control).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(main.mapImage1, new object[] { new MouseEventArgs(MouseButtons.Left, 1, x, y, delta) });

        private static void AddSquare(frmMain main, string name)
        {
            // Adds a layer holding only the square. ZoomToExtents then fits the view to it, so the
            // view depends on the square alone.
            main.mapImage1.Map.Layers.Add(new VectorLayer(name) { DataSource = new GeometryProvider(GeometryFromWKT.Parse(Square)) });
            main.mapImage1.Map.ZoomToExtents();
        }

        /// <summary>
        /// The world-X span between the control's left and right edges.
        /// </summary>
        private static double ViewWidth(frmMain main) =>
            main.mapImage1.Map.ImageToWorld(new PointF(main.mapImage1.Width, 0)).X - main.mapImage1.Map.ImageToWorld(new PointF(0, 0)).X;

        [Fact]
        public void ShapeFileBecomesALayerAndIsDrawn()
        {
            string shp = MapFile("ESRI Shapefile", "shp");
            using (frmMain main = Ui.Open())
            {
                Ui.AnswerFileDialog(shp);
                Ui.Click(main, "shapeFileToolStripMenuItem");
                AssertSquareDrawn(main, shp);
            }
        }

        [Fact]
        public void MapInfoFileIsReadThroughOgrAndDrawn()
        {
            string tab = MapFile("MapInfo File", "tab");
            using (frmMain main = Ui.Open())
            {
                Ui.AnswerFileDialog(tab);
                Ui.Click(main, "mapInfoFileToolStripMenuItem");
                AssertSquareDrawn(main, tab);
            }
        }

        [Fact]
        public void ToolbarToolsChangeTheView()
        {
            using (frmMain main = Ui.Open())
            {
                AddSquare(main, "square");
                // Moves the view away first, so the full-extent button has something to undo.
                main.mapImage1.Map.ZoomToBox(new SharpMap.Geometries.BoundingBox(0, 0, 1, 1));
                Ui.Click(main, "toolStripButton1");
                double full = ViewWidth(main);
                Assert.Equal(18.5, main.mapImage1.Map.ImageToWorld(new PointF(main.mapImage1.Width / 2f, main.mapImage1.Height / 2f)).X, 6);

                // One click with the zoom-in tool halves the view width and centres the view on
                // the clicked point.
                Ui.Click(main, "toolStripButton2");
                SharpMap.Geometries.Point clicked = main.mapImage1.Map.ImageToWorld(new PointF(100, 50));
                Mouse(main, "OnMouseDown", 100, 50);
                Mouse(main, "OnMouseUp", 100, 50);
                Assert.Equal(full / 2, ViewWidth(main), 6);
                Assert.Equal(clicked.X, main.mapImage1.Map.ImageToWorld(new PointF(main.mapImage1.Width / 2f, 0)).X, 6);

                Ui.Click(main, "toolStripButton3");
                // Zooming out at the same point doubles the width back to full.
                Mouse(main, "OnMouseDown", 100, 50);
                Mouse(main, "OnMouseUp", 100, 50);
                Assert.Equal(full, ViewWidth(main), 6);

                // Dragging 50 px to the right shifts the left edge west by 50 pixels' worth of
                // world units, full / Width each, since the view is back at full width.
                Ui.Click(main, "toolStripButton4");
                double left = main.mapImage1.Map.ImageToWorld(new PointF(0, 0)).X;
                Mouse(main, "OnMouseDown", 100, 50);
                Mouse(main, "OnMouseUp", 150, 50);
                Assert.Equal(left - 50 * full / main.mapImage1.Width, main.mapImage1.Map.ImageToWorld(new PointF(0, 0)).X, 6);

                // A wheel delta of 120 halves the width.
                Mouse(main, "OnMouseWheel", 100, 50, 120);
                Assert.Equal(full / 2, ViewWidth(main), 6);
            }
        }

        [Fact]
        public void QueryClickSelectsTheFeaturesOfLayerZeroUnderIt()
        {
            using (frmMain main = Ui.Open())
            {
                AddSquare(main, "square");
                Ui.Click(main, "toolStripButton6");
                // The first click is inside the square and the second, at (1, 1), is outside it.
                // Each click adds a "Selection" layer.
                Mouse(main, "OnMouseUp", main.mapImage1.Width / 2, main.mapImage1.Height / 2);
                Mouse(main, "OnMouseUp", 1, 1);

                // Skip(1) passes over the square, which stays at index 0.
                var selections = main.mapImage1.Map.Layers.Skip(1).Cast<VectorLayer>().ToArray();
                Assert.Equal(new[] { "Selection", "Selection" }, selections.Select(l => l.LayerName));
                Assert.Equal(Color.Yellow, ((SolidBrush)selections[0].Style.Fill).Color);
                Assert.Equal(1, selections[0].DataSource.GetFeatureCount());
                Assert.Equal(0, selections[1].DataSource.GetFeatureCount());
                var image = (Bitmap)main.mapImage1.Image;
                // The selected square is drawn yellow at the centre.
                Assert.Equal(Color.Yellow.ToArgb(), image.GetPixel(image.Width / 2, image.Height / 2).ToArgb());

                // Layer 0 a WMS layer: the click selects nothing.
                main.mapImage1.Map.Layers.Insert(0, new WmsLayer("wms", "http://127.0.0.1:1/wms") { ContinueOnError = true });
                // Nothing listens on port 1 and ContinueOnError is set, so the click adds no
                // selection layer: the count stays at wms, square and two selections.
                Mouse(main, "OnMouseUp", main.mapImage1.Width / 2, main.mapImage1.Height / 2);
                Assert.Equal(4, main.mapImage1.Map.Layers.Count);
            }
        }

        [Fact]
        public void UncheckingALayerRemovesThatLayer()
        {
            using (frmMain main = Ui.Open())
            {
                // Added bottom to top; the list shows them top first.
                foreach (string name in new[] { "bottom", "middle", "top" })
                    AddSquare(main, name);
                Ui.Click(main, "toolStripButton5");
                tLayers list = Application.OpenForms.OfType<tLayers>().Single();
                Assert.Equal(new[] { "top", "middle", "bottom" }, list.checkedListBox1.Items.Cast<string>());
                Assert.Equal(3, list.checkedListBox1.CheckedItems.Count);

                // Index 2 is "bottom". DoEvents lets the check change reach the map before the
                // assertion.
                list.checkedListBox1.SetItemChecked(2, false);
                Application.DoEvents();
                Assert.Equal(new[] { "middle", "top" }, main.mapImage1.Map.Layers.Select(l => l.LayerName));
                Assert.Equal(new[] { "top", "middle" }, list.checkedListBox1.Items.Cast<string>());

                // Index 0 is now "top", after "bottom" left the list.
                list.checkedListBox1.SetItemChecked(0, false);
                Application.DoEvents();
                Assert.Equal(new[] { "middle" }, main.mapImage1.Map.Layers.Select(l => l.LayerName));
                list.Close();
            }
        }

        [Fact]
        public void WmsLayerDrawsTheServersImage()
        {
            // Port 0 lets the system choose a free port. The listener is stopped so the server can
            // bind to it.
            var free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            var server = Process.Start(new ProcessStartInfo("mono", "WmsServer.exe 127.0.0.1 " + port)
            { UseShellExecute = false, RedirectStandardOutput = true, WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory });
            try
            {
                // Waits for the server's first line of output before any request is sent.
                server.StandardOutput.ReadLine();
                string[] offered = null;
                using (frmMain main = Ui.Open())
                {
                    // The first dialog is closed without a choice, so no layer may be added.
                    Ui.WhenOpen<frmWMS>(wms => wms.Close());
                    Ui.Click(main, "wMSLayerToolStripMenuItem");
                    Assert.Empty(main.mapImage1.Map.Layers);

                    // Fills the URL and SRID; button1 loads the offered layers, items 0 and 2 are
                    // checked, PNG is picked and button2 confirms.
                    Ui.WhenOpen<frmWMS>(wms =>
                    {
                        wms.comboBox1.Text = "http://127.0.0.1:" + port + "/wms";
                        wms.textBox1.Text = "4326";
                        Ui.Field<Button>(wms, "button1").PerformClick();
                        offered = wms.checkedListBox1.Items.Cast<string>().ToArray();
                        wms.checkedListBox1.SetItemChecked(0, true);
                        wms.checkedListBox1.SetItemChecked(2, true);
                        wms.comboBox2.SelectedItem = "image/png";
                        Ui.Field<Button>(wms, "button2").PerformClick();
                    });
                    Ui.Click(main, "wMSLayerToolStripMenuItem");

                    Assert.Equal(new[] { "grid", "labels", "frame" }, offered);
                    // Checking "grid" and "frame" yields a single WMS layer, named "frame".
                    Assert.Equal("frame", Assert.IsType<WmsLayer>(main.mapImage1.Map.Layers.Single()).LayerName);
                    // A fully opaque centre pixel shows the server's image was drawn.
                    Assert.Equal(255, ((Bitmap)main.mapImage1.Image).GetPixel(main.mapImage1.Width / 2, main.mapImage1.Height / 2).A);
                }
            }
            finally
            {
                // Runs in finally, so the server process stops even when an assertion fails.
                server.Kill();
            }
        }
    }
}
