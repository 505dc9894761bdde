/*
 * Runs the Gaussian plume workflow end to end against the SQLite files outbr.db3 and base.db3.
 * Tests seed rows through Db, then drive frmMain's menus and the wizard through Ui, then read back
 * the map layers and the 'plum' and 'farm' rows stored in geoms. Ui.WhenOpen answers a window from
 * a polling timer, so FinishWizard and AnswerFileDialog must be called before the click that opens
 * their window. Plumes and Vertices turn stored outlines into label and coordinate arrays for
 * geometric checks. The last three tests call Gauss and Plumer directly to check the spread
 * formula, how far the grid runs, handle release and the projection.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using SharpMap.CoordinateSystems.Transformations;
using Xunit;

namespace PlumGen.Tests
{
    public class GaussianTests
    {
        /// <summary>
        /// Strips the "LINESTRING(" prefix and trailing parentheses, splits on commas into vertices
        /// and on spaces into numbers, parsed with the invariant culture so "18.87" reads the same
        /// under any locale; "LINESTRING(1 1, 2 2)" gives [[1,1],[2,2]].
        /// </summary>
        private static double[][] Vertices(string lineString) =>
            lineString.Replace("LINESTRING(", "").TrimEnd(')').Split(',')
                .Select(p => p.Trim().Split(' ').Select(v => double.Parse(v, CultureInfo.InvariantCulture)).ToArray()).ToArray();

        /// <summary>
        /// group_concat joins every 'plum' row as "species=geom" with '|' between rows, so
        /// splitting on '|' and then on '=' recovers each label and its outline.
        /// </summary>
        private static string[] Plumes() =>
            ((string)Db.Scalar("base.db3", "select group_concat(species || '=' || geom, '|') from geoms where typ='plum'") ?? "").Split('|');

        /// <summary>Fills the wizard as a user would: the farms file through its dialog, then the
        /// label/threshold pairs, z and the grid step; then Finish.</summary>
        private static void FinishWizard(string farms, params string[] labelsAndThresholds)
        {
            // Only registers a timer handler and returns; the wizard is filled once the following
            // menu click shows it.
            Ui.WhenOpen<frmGaussWiz>(wizard =>
            {
                // The file dialog answer is queued before button1 is clicked, so the dialog that
                // button1 opens receives the farms path.
                Ui.AnswerFileDialog(farms);
                Ui.Field<Button>(wizard, "button1").PerformClick();
                // These column names match the header row that FarmsFile writes.
                wizard.comboBox3.SelectedItem = "lon";
                wizard.comboBox4.SelectedItem = "lat";
                // Arguments are taken in label/threshold pairs, so ("high", "0.1", "low", "0.05")
                // adds two entries and an empty list adds none.
                for (int i = 0; i < labelsAndThresholds.Length; i += 2)
                {
                    Ui.Field<TextBox>(wizard, "textBox1").Text = labelsAndThresholds[i];
                    Ui.Field<TextBox>(wizard, "textBox2").Text = labelsAndThresholds[i + 1];
                    Ui.Field<Button>(wizard, "button2").PerformClick();
                }
                // Per the summary, textBox12 holds z (0) and textBox13 the grid step (25).
                wizard.textBox12.Text = "0";
                wizard.textBox13.Text = "25";
                Ui.Field<Button>(wizard, "button3").PerformClick();
            });
        }

        private static string FarmsFile()
        {
            // Writes two semicolon-separated farms; A comes first, and the first test expects A's
            // point as the first stored farm.
            string farms = Path.GetTempFileName();
            File.WriteAllText(farms, "name;lon;lat\nA;18.87;46.96\nB;18.9;46.95\n");
            return farms;
        }

        [Fact]
        public void GaussianDrawsOneOutlinePerThresholdAlongEachOutbreaksAngle()
        {
            // Adds a second outbreak at 19.2, 47.1 (the test's comment gives it bearing 0, north);
            // the finally block deletes it by farm name, so outbr.db3 gets its previous rows back
            // even when an assertion fails.
            Db.Scalar("outbr.db3", "insert into outbreak values ('North farm', 19.2, 47.1, 0, 1000, '', 10, 70, 5, 0, 4)");
            try
            {
                using (frmMain main = Ui.Open())
                {
                    // The wizard answers are queued here, and the click on the next line opens the
                    // wizard.
                    FinishWizard(FarmsFile(), "high", "0.1", "low", "0.05");
                    Ui.Click(main, "gaussianToolStripMenuItem");
                    // One layer per label in the order entered, then the farms layer.
                    Assert.Equal(new[] { "high", "low", "Farms" }, main.mapImage1.Map.Layers.Select(l => l.LayerName));
                }
            }
            finally
            {
                Db.Scalar("outbr.db3", "delete from outbreak where farm = 'North farm'");
            }
            Assert.Equal("POINT(18.87 46.96)", Db.Scalar("base.db3", "select geom from geoms where typ='farm' order by rowid"));
            string[] plumes = Plumes();
            // Each outbreak gets one outline per threshold, so indexes 0 and 1 belong to the
            // sample outbreak and 2 and 3 to the added one.
            Assert.Equal(new[] { "high", "low", "high", "low" }, plumes.Select(p => p.Split('=')[0]));
            double[][][] outlines = plumes.Select(p => Vertices(p.Split('=')[1])).ToArray();
            // The sample outbreak (18.8593, 46.9569) points east (90), the added one north (0).
            Assert.All(outlines[1], v => Assert.InRange(v[0], 18.8593 - 1e-6, 19));
            // The eastward "low" outline starts at the source longitude (1e-6 allows for rounding)
            // and has to reach at least 18.9 without passing 19.
            Assert.InRange(outlines[1].Max(v => v[0]), 18.9, 19);
            // The northward "low" outline has to stay between the source latitude 47.1 and 47.2
            // and reach at least 47.12.
            Assert.All(outlines[3], v => Assert.InRange(v[1], 47.1 - 1e-6, 47.2));
            Assert.InRange(outlines[3].Max(v => v[1]), 47.12, 47.2);
            // The smaller threshold has the larger outline.
            Assert.True(outlines[1].Max(v => v[0]) > outlines[0].Max(v => v[0]));
            // The same comparison as the line above, made along latitude for the northward
            // outbreak.
            Assert.True(outlines[3].Max(v => v[1]) > outlines[2].Max(v => v[1]));
        }

        [Fact]
        public void CancelChangesNothingAndFinishWithoutThresholdsDrawsOnlyTheFarms()
        {
            // Leaves geoms holding one old plume row, so the counts show whether Cancel or Finish
            // cleared it.
            Db.Scalar("base.db3", "delete from geoms; insert into geoms values ('plum', 'old', 'LINESTRING(1 1, 2 2)')");
            using (frmMain main = Ui.Open())
            {
                // button4 is the button this test treats as Cancel.
                Ui.WhenOpen<frmGaussWiz>(wizard => Ui.Field<Button>(wizard, "button4").PerformClick());
                Ui.Click(main, "gaussianToolStripMenuItem");
                Assert.Empty(main.mapImage1.Map.Layers);
                // The old row is still there, so cancelling cleared nothing.
                Assert.Equal(1L, Db.Count("geoms"));

                // With no label/threshold pairs, FinishWizard skips its loop and only loads the
                // farms.
                FinishWizard(FarmsFile());
                Ui.Click(main, "gaussianToolStripMenuItem");
                Assert.Equal(new[] { "Farms" }, main.mapImage1.Map.Layers.Select(l => l.LayerName));
                Assert.Equal(2L, Db.Count("geoms where typ='farm'"));
                // The old plume is gone and no new one was made, so Finish replaces the contents
                // of geoms.
                Assert.Equal(0L, Db.Count("geoms where typ='plum'"));
            }
        }

        [Fact]
        public void GoogleEarthExportWritesFarmsAndAFolderPerLabel()
        {
            // Seeds one farm and two plumes, with "low" inserted before "high".
            Db.Scalar("base.db3", "delete from geoms; insert into geoms (typ, geom) values ('farm', 'POINT(18.87 46.96)');" +
                "insert into geoms values ('plum', 'low', 'LINESTRING(18 46, 18.1 46, 18 46.1)'); insert into geoms values ('plum', 'high', 'LINESTRING(18 46, 18.05 46)')");
            // A GUID gives the export a fresh name; the application adds ".kml" to it, as the load
            // below shows.
            string name = Path.Combine(Path.GetTempPath(), "plumes-" + Guid.NewGuid().ToString("N"));
            using (frmMain main = Ui.Open())
            {
                Ui.AnswerFileDialog(name);
                Ui.Click(main, "googleEarthToolStripMenuItem");
            }
            XNamespace kml = "http://earth.google.com/kml/2.2";
            XElement model = XDocument.Load(name + ".kml").Root.Element(kml + "Folder");
            Assert.Equal("Gaussian model", (string)model.Element(kml + "name"));
            XElement[] folders = model.Elements(kml + "Folder").ToArray();
            Assert.Equal(new[] { "Farms", "Plums" }, folders.Select(f => (string)f.Element(kml + "name")));
            Assert.Equal("18.87,46.96,0", (string)folders[0].Descendants(kml + "coordinates").Single());
            XElement[] labels = folders[1].Elements(kml + "Folder").ToArray();
            // The expected order is high then low, although the rows were inserted low first.
            Assert.Equal(new[] { "high", "low" }, labels.Select(f => (string)f.Element(kml + "name")));
            // Each vertex is written as "lon,lat,0" followed by a newline, here for the three
            // vertices of "low".
            Assert.Equal("18,46,0\n18.1,46,0\n18,46.1,0\n", (string)labels[1].Descendants(kml + "LinearRing").Single().Element(kml + "coordinates"));
        }

        [Fact]
        public void CrosswindSpreadFollowsAAndAlphaAndVerticalSpreadBAndBeta()
        {
            double[] dispersion = { 1, 1, 2, 1 };
            // At x = 10 m and u = 1 m/s, sigma y = 10 m and sigma z = 20 m.
            double centre = Gauss.GaussConc(1, 0, 1, dispersion, 10, 0, 0);
            // At y = sigma y = 10 the crosswind factor exp(-y²/2σy²) is exp(-0.5); dividing by the
            // centre value cancels every other factor. The ratio is compared to 6 decimals.
            Assert.Equal(Math.Exp(-0.5), Gauss.GaussConc(1, 0, 1, dispersion, 10, 10, 0) / centre, 6);
            // The same check vertically: z = sigma z = 20 gives exp(-0.5).
            Assert.Equal(Math.Exp(-0.5), Gauss.GaussConc(1, 0, 1, dispersion, 10, 0, 20) / centre, 6);
        }

        [Fact]
        public void GridRunsTwoStepsPastTheCutoff()
        {
            // With these coefficients the centreline concentration is 1 / (pi x^2): it falls to
            // the limit between 100 and 101 m. A source 10 m up gives exp(-50 / x^2) / (pi x^2) at
            // the ground: nearly nothing at first, then above the limit, below it again at 101 m.
            foreach (double h in new[] { 0.0, 10 })
            {
                // A limit of 1/(π·100.5²) lies between the values at 100 m and 101 m. With a 10 m
                // step the last column above it is at 100 m, and two steps further is 120 m.
                Gauss.MaXDistEst(1, h, 1, new double[] { 1, 1, 1, 1 }, 0, 1 / (Math.PI * 100.5 * 100.5), 10);
                // Both heights give the same 120 and 13. The same tables are read after each call,
                // so the second call has to replace the rows rather than add to them.
                Assert.Equal(120L, Db.Scalar("base.db3", "select max(x) from coordsx"));
                Assert.Equal(13L, Db.Count("coordsy"));
            }
        }

        [Fact]
        public void PlumeIsBuiltInTheSourcesUtmZoneAndTurnedClockwiseToItsBearing()
        {
            // Empties geoms and seeds pxyc with four rows; the last row differs from the other
            // three in its first and third values.
            Db.Scalar("base.db3", "delete from geoms; delete from pxyc; insert into pxyc values (1, 0, 0), (1, 1000, 100), (1, 1000, -100), (0.01, 2000, 0)");
            // Handles that earlier tests left to the collector are closed first.
            GC.Collect();
            GC.WaitForPendingFinalizers();
            // The baseline is taken after collection, so the check below counts only descriptors
            // that Pstrer leaves open.
            int handles = Db.Handles("base.db3");
            // South of the equator, in zone 21; bearing 0 turns the +x plume to the north.
            Plumer.Pstrer(new[] { -58.4, -34.6 }, 0.5, 0, "t");
            // Less than or equal, because other descriptors may have closed since the baseline was
            // taken.
            Assert.True(Db.Handles("base.db3") <= handles, "Pstrer left base.db3 open");
            // No cell reaches 5: no outline is stored, as the layers and KML could not read an empty one.
            Plumer.Pstrer(new[] { -58.4, -34.6 }, 5, 0, "none");
            // Single() shows that the "none" call stored no row and that the first call stored
            // exactly one.
            double[][] outline = Vertices(Plumes().Single().Split('=')[1]);
            Assert.Equal(4, outline.Length);
            // Metres per degree along a great circle of radius 6378137 m: about 111319.5.
            double metresPerDegree = 2 * Math.PI * 6378137 / 360;
            // 1000 m north is about 1000 / 111319.5 ≈ 0.008983° above -34.6, checked to 4
            // decimals.
            Assert.Equal(1000 / metresPerDegree, outline[1][1] + 34.6, 4);
            // 100 m west, give or take the zone's grid convergence here (14 m; a neighbouring zone's
            // would be over 40 m).
            double metresWest = -(outline[1][0] + 58.4) * metresPerDegree * Math.Cos(34.6 * Math.PI / 180);
            Assert.InRange(metresWest, 80, 120);

            var utm = new CoordinateTransformationFactory().CreateFromCoordinateSystems(SridReader.GetCSbyID(4326), SridReader.GetCSbyID(32721));
            // For 34.6° S, a southern-hemisphere UTM northing is 10,000,000 m minus about 3.83
            // million m, roughly 6.17 million, which falls inside this range.
            Assert.InRange(utm.MathTransform.Transform(new[] { -58.4, -34.6 })[1], 6000000, 7000000);
        }
    }
}
