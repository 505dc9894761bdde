// Stand-in for the SharpMap members that PlumGen calls: the map control and its tools.
using System;
using System.Windows.Forms;
using Point = SharpMap.Geometries.Point;

namespace SharpMap.Forms
{
    public class MapImage : PictureBox
    {
        public enum Tools { None, Pan, ZoomIn, ZoomOut, Query }

        public delegate void MouseEventHandler(Point WorldPos, MouseEventArgs ImagePos);

        /// <summary>Raised on every mouse-up over the map, after the active tool has acted.</summary>
        public new event MouseEventHandler MouseUp;

        private System.Drawing.Point mouseDownAt;

        public MapImage()
        {
            Map = new Map(Size);
        }

        public Map Map { get; set; }
        public Tools ActiveTool { get; set; }
        public double FineZoomFactor { get; set; }
        public int QueryLayerIndex { get; set; }
        public double WheelZoomMagnitude { get; set; } = 2;

        /// <summary>Draws the map again.</summary>
        public override void Refresh()
        {
            if (Width > 0 && Height > 0)
            {
                System.Drawing.Image old = Image;
                Image = Map.GetMap();
                old?.Dispose();
            }
            base.Refresh();
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            if (Width > 0 && Height > 0)
            {
                Map.Size = Size;
                Refresh();
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            mouseDownAt = e.Location;
        }

        /// <summary>ZoomIn and ZoomOut centre the view on the click and halve or double its width;
        /// Pan moves the view by the drag.</summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            Point world = Map.ImageToWorld(e.Location);
            if (ActiveTool == Tools.ZoomIn || ActiveTool == Tools.ZoomOut)
            {
                Map.Center = world;
                Map.Zoom *= ActiveTool == Tools.ZoomIn ? 0.5 : 2;
                Refresh();
            }
            else if (ActiveTool == Tools.Pan)
            {
                Point start = Map.ImageToWorld(mouseDownAt);
                Map.Center = new Point(Map.Center.X + start.X - world.X, Map.Center.Y + start.Y - world.Y);
                Refresh();
            }
            MouseUp?.Invoke(world, e);
        }

        /// <summary>Each notch of the wheel zooms in (forward) or out by WheelZoomMagnitude.</summary>
        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            Map.Zoom *= Math.Pow(WheelZoomMagnitude, -e.Delta / 120.0);
            Refresh();
        }
    }
}
