// Stand-in for the SharpMap members that PlumGen calls: the map, its view and its drawing.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using SharpMap.Geometries;
using SharpMap.Layers;
using Point = SharpMap.Geometries.Point;

namespace SharpMap
{
    public class Map
    {
        public Map(Size size)
        {
            Size = size;
        }

        /// <summary>Drawn in order: the first layer is the bottom one.</summary>
        public List<Layer> Layers { get; } = new List<Layer>();

        internal Size Size { get; set; }
        internal Point Center { get; set; } = new Point(0, 0);
        /// <summary>The width of the view in world units.</summary>
        internal double Zoom { get; set; } = 360;

        private double PixelSize => Zoom / Size.Width;

        internal BoundingBox Envelope
        {
            get
            {
                double halfHeight = PixelSize * Size.Height / 2;
                return new BoundingBox(Center.X - Zoom / 2, Center.Y - halfHeight, Center.X + Zoom / 2, Center.Y + halfHeight);
            }
        }

        /// <summary>Zooms to the union of the layers' extents.</summary>
        public void ZoomToExtents()
        {
            BoundingBox extents = null;
            foreach (Layer layer in Layers)
            {
                BoundingBox box = layer.Envelope;
                if (box != null)
                    extents = extents == null ? box : extents.Join(box);
            }
            if (extents != null)
                ZoomToBox(extents);
        }

        /// <summary>Centres the view on box and makes it just wide and high enough for it; a box of
        /// no size only moves the centre.</summary>
        public void ZoomToBox(BoundingBox box)
        {
            Center = new Point((box.Left + box.Right) / 2, (box.Bottom + box.Top) / 2);
            double width = Math.Max(box.Right - box.Left, (box.Top - box.Bottom) * Size.Width / Size.Height);
            if (width > 0)
                Zoom = width;
        }

        public Point ImageToWorld(PointF p)
        {
            BoundingBox view = Envelope;
            return new Point(view.Left + p.X * PixelSize, view.Top - p.Y * PixelSize);
        }

        internal PointF WorldToImage(double x, double y)
        {
            BoundingBox view = Envelope;
            return new PointF((float)((x - view.Left) / PixelSize), (float)((view.Top - y) / PixelSize));
        }

        internal Image GetMap()
        {
            var image = new Bitmap(Size.Width, Size.Height);
            using (Graphics g = Graphics.FromImage(image))
            {
                g.SmoothingMode = SmoothingMode.AntiAlias;
                foreach (Layer layer in Layers)
                    layer.Render(g, this);
            }
            return image;
        }
    }
}
