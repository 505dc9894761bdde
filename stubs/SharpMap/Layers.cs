// Stand-in for the SharpMap members that PlumGen calls: map layers and their plain drawing.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using NetTopologySuite.Geometries;
using SharpMap.Data;
using SharpMap.Data.Providers;
using SharpMap.Geometries;
using SharpMap.Styles;

namespace SharpMap.Layers
{
    public abstract class Layer
    {
        public string LayerName { get; set; }

        /// <summary>The layer's extents in world units; null when it has none.</summary>
        internal abstract Geometries.BoundingBox Envelope { get; }

        internal abstract void Render(Graphics g, Map map);
    }

    public class VectorLayer : Layer
    {
        public VectorLayer(string layername)
        {
            LayerName = layername;
        }

        public IProvider DataSource { get; set; }

        public VectorStyle Style { get; set; } = new VectorStyle();

        internal override Geometries.BoundingBox Envelope => DataSource.GetExtents();

        internal override void Render(Graphics g, Map map)
        {
            var ds = new FeatureDataSet();
            DataSource.Open();
            DataSource.ExecuteIntersectionQuery(map.Envelope, ds);
            DataSource.Close();
            foreach (FeatureDataRow row in ds.Tables[0].Rows)
                if (row.Geometry != null)
                    Draw(g, map, row.Geometry.Nts);
        }

        /// <summary>Points as small marks, lines with the outline pen, polygons filled and, when
        /// EnableOutline, outlined.</summary>
        private void Draw(Graphics g, Map map, NetTopologySuite.Geometries.Geometry geometry)
        {
            if (geometry.IsEmpty)
                return;
            switch (geometry)
            {
                // Points are drawn as a 6-pixel circle filled with Fill, whereas SharpMap draws
                // the style's symbol image for points.
                case NetTopologySuite.Geometries.Point p:
                    PointF c = map.WorldToImage(p.X, p.Y);
                    g.FillEllipse(Style.Fill, c.X - 3, c.Y - 3, 6, 6);
                    g.DrawEllipse(Pens.Black, c.X - 3, c.Y - 3, 6, 6);
                    break;
                // Lines are drawn with the Outline pen, because this style lacks the separate Line
                // pen that SharpMap's VectorStyle uses for lines.
                case LineString line:
                    g.DrawLines(Style.Outline, ToImage(map, line));
                    break;
                case Polygon polygon:
                    using (var path = new GraphicsPath(FillMode.Alternate))
                    {
                        path.AddPolygon(ToImage(map, polygon.Shell));
                        foreach (LinearRing hole in polygon.Holes)
                            path.AddPolygon(ToImage(map, hole));
                        g.FillPath(Style.Fill, path);
                        if (Style.EnableOutline)
                            g.DrawPath(Style.Outline, path);
                    }
                    break;
                case NetTopologySuite.Geometries.GeometryCollection collection:
                    foreach (var part in collection.Geometries)
                        Draw(g, map, part);
                    break;
            }
        }

        private static PointF[] ToImage(Map map, LineString line) =>
            line.Coordinates.Select(c => map.WorldToImage(c.X, c.Y)).ToArray();
    }

    /// <summary>Draws the image of a WMS 1.1.1 GetMap request for the map's current view.</summary>
    public class WmsLayer : Layer
    {
        private readonly string url;
        private readonly List<string> layers = new List<string>();
        private string imageFormat = "image/png";

        /// <summary>
        /// SharpMap's WmsLayer fetches the server's capabilities when it is built; this one only
        /// stores the url, so a wrong address fails at the first Render instead.
        /// </summary>
        public WmsLayer(string layername, string url)
        {
            LayerName = layername;
            this.url = url;
        }

        public string SpatialReferenceSystem { get; set; }
        public bool ContinueOnError { get; set; }
        /// <summary>In milliseconds.</summary>
        public int TimeOut { get; set; } = 10000;

        public void AddLayer(string name) => layers.Add(name);

        public void SetImageFormat(string mimeType) => imageFormat = mimeType;

        /// <summary>
        /// There are no extents here, so ZoomToExtents passes over this layer; SharpMap takes them
        /// from the capabilities.
        /// </summary>
        internal override Geometries.BoundingBox Envelope => null;

        internal override void Render(Graphics g, Map map)
        {
            Geometries.BoundingBox box = map.Envelope;
            string request = url + (url.Contains("?") ? "&" : "?") + string.Format(CultureInfo.InvariantCulture,
                "SERVICE=WMS&VERSION=1.1.1&REQUEST=GetMap&LAYERS={0}&STYLES=&SRS={1}&BBOX={2},{3},{4},{5}&WIDTH={6}&HEIGHT={7}&FORMAT={8}",
                Uri.EscapeDataString(string.Join(",", layers)), SpatialReferenceSystem, box.Left, box.Bottom, box.Right, box.Top,
                map.Size.Width, map.Size.Height, imageFormat);
            try
            {
                var web = WebRequest.Create(request);
                web.Timeout = TimeOut;
                var image = new MemoryStream();
                using (WebResponse response = web.GetResponse())
                    response.GetResponseStream().CopyTo(image);
                using (Image picture = Image.FromStream(image))
                    g.DrawImage(picture, 0, 0, map.Size.Width, map.Size.Height);
            }
            catch (Exception)
            {
                if (!ContinueOnError)
                    throw;
            }
        }
    }

    /// <summary>A raster read through GDAL, drawn at its georeferenced place.</summary>
    public class GdalRasterLayer : Layer
    {
        private readonly Bitmap bitmap;
        private readonly Geometries.BoundingBox envelope;

        /// <summary>
        /// The whole raster is read into a bitmap here and the dataset closed, whereas SharpMap's
        /// GdalRasterLayer keeps the dataset and reads from it on each render.
        /// </summary>
        public GdalRasterLayer(string layername, string imageFilename)
        {
            LayerName = layername;
            Gdal.GDALAllRegister();
            IntPtr dataset = Gdal.GDALOpen(imageFilename, 0);
            if (dataset == IntPtr.Zero)
                throw new ArgumentException("GDAL cannot open " + imageFilename);
            int width = Gdal.GDALGetRasterXSize(dataset), height = Gdal.GDALGetRasterYSize(dataset);
            var t = new double[6];
            Gdal.GDALGetGeoTransform(dataset, t);
            envelope = new Geometries.BoundingBox(t[0], t[3] + height * t[5], t[0] + width * t[1], t[3]);
            bitmap = new Bitmap(width, height, PixelFormat.Format32bppRgb);
            BitmapData data = bitmap.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.WriteOnly, PixelFormat.Format32bppRgb);
            // Bands 3, 2, 1 (or the one grey band three times) go to the bitmap's blue, green, red bytes.
            int[] bandMap = Gdal.GDALGetRasterCount(dataset) >= 3 ? new[] { 3, 2, 1 } : new[] { 1, 1, 1 };
            Gdal.GDALDatasetRasterIO(dataset, 0, 0, 0, width, height, data.Scan0, width, height, 1, 3, bandMap, 4, data.Stride, 1);
            bitmap.UnlockBits(data);
            Gdal.GDALClose(dataset);
        }

        internal override Geometries.BoundingBox Envelope => envelope;

        internal override void Render(Graphics g, Map map)
        {
            PointF topLeft = map.WorldToImage(envelope.Left, envelope.Top);
            PointF bottomRight = map.WorldToImage(envelope.Right, envelope.Bottom);
            g.DrawImage(bitmap, RectangleF.FromLTRB(topLeft.X, topLeft.Y, bottomRight.X, bottomRight.Y));
        }
    }
}

namespace SharpMap.Styles
{
    public class VectorStyle
    {
        public Brush Fill { get; set; } = Brushes.Red;
        public Pen Outline { get; set; } = Pens.Black;
        public bool EnableOutline { get; set; }
    }
}
