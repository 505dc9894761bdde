// Stand-in for a WMS 1.1.1 map server, for trying PlumGen's File > Open Map > WMS layer.
// Loopback only. Usage: mono WmsServer.exe ADDRESS PORT   (e.g. 127.0.0.1 8080)
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Net;
using System.Security;
using System.Text;

static class Program
{
    static readonly string[] LayerNames = { "grid", "labels", "frame" };

    static int Main(string[] args)
    {
        if (args.Length != 2 || !int.TryParse(args[1], out int port) || port < 1 || port > 65535)
        {
            Console.Error.WriteLine("usage: mono WmsServer.exe ADDRESS PORT   (e.g. 127.0.0.1 8080)");
            return 2;
        }
        string address = args[0];
        bool loopback = address == "localhost" || (IPAddress.TryParse(address, out IPAddress ip) && IPAddress.IsLoopback(ip));
        if (!loopback)
        {
            Console.Error.WriteLine("refusing to start: " + address + " is not a loopback address");
            return 2;
        }
        string host = address.Contains(":") ? "[" + address + "]" : address;
        var listener = new HttpListener();
        listener.Prefixes.Add("http://" + host + ":" + port + "/");
        listener.Start();
        Console.WriteLine("WMS stand-in listening on http://" + host + ":" + port + "/");
        while (true)
        {
            HttpListenerContext ctx = listener.GetContext();
            try { Handle(ctx); }
            catch (Exception ex) { Console.Error.WriteLine(ex.Message); }
            finally { try { ctx.Response.Close(); } catch { } }
        }
    }

    /// <summary>
    /// SERVICE and VERSION are not read, so a GetCapabilities request without SERVICE=WMS, which
    /// WMS 1.1.1 requires, is answered too.
    /// </summary>
    static void Handle(HttpListenerContext ctx)
    {
        var q = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        foreach (string key in ctx.Request.QueryString.AllKeys)
            if (key != null) q[key] = ctx.Request.QueryString[key];
        q.TryGetValue("REQUEST", out string request);
        if (string.Equals(request, "GetCapabilities", StringComparison.OrdinalIgnoreCase))
        {
            string baseUrl = ctx.Request.Url.GetLeftPart(UriPartial.Path) + "?";
            Send(ctx, 200, "text/xml", Encoding.UTF8.GetBytes(Capabilities(baseUrl)));
        }
        else if (string.Equals(request, "GetMap", StringComparison.OrdinalIgnoreCase))
        {
            string error = GetMap(q, out byte[] body, out string type);
            // Errors go back as plain text with status 400, whereas a WMS 1.1.1 server by default
            // answers with a service exception XML document of type application/vnd.ogc.se_xml.
            if (error != null) Send(ctx, 400, "text/plain", Encoding.UTF8.GetBytes(error + "\n"));
            else Send(ctx, 200, type, body);
        }
        else Send(ctx, 400, "text/plain", Encoding.UTF8.GetBytes("unknown REQUEST (GetCapabilities or GetMap)\n"));
    }

    static void Send(HttpListenerContext ctx, int status, string type, byte[] body)
    {
        ctx.Response.StatusCode = status;
        ctx.Response.ContentType = type;
        ctx.Response.ContentLength64 = body.Length;
        ctx.Response.OutputStream.Write(body, 0, body.Length);
    }

    static string Capabilities(string baseUrl)
    {
        string href = SecurityElement.Escape(baseUrl);
        string online = "<DCPType><HTTP><Get><OnlineResource xmlns:xlink=\"http://www.w3.org/1999/xlink\" xlink:type=\"simple\" xlink:href=\"" + href + "\"/></Get></HTTP></DCPType>";
        var sb = new StringBuilder();
        sb.Append("<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n<WMT_MS_Capabilities version=\"1.1.1\">\n");
        sb.Append("<Service><Name>OGC:WMS</Name><Title>WMS stand-in</Title>");
        sb.Append("<OnlineResource xmlns:xlink=\"http://www.w3.org/1999/xlink\" xlink:type=\"simple\" xlink:href=\"" + href + "\"/></Service>\n");
        sb.Append("<Capability><Request>\n");
        sb.Append("<GetCapabilities><Format>application/vnd.ogc.wms_xml</Format>" + online + "</GetCapabilities>\n");
        sb.Append("<GetMap><Format>image/png</Format><Format>image/jpeg</Format>" + online + "</GetMap>\n");
        sb.Append("</Request><Exception><Format>text/plain</Format></Exception>\n");
        sb.Append("<Layer><Title>WMS stand-in layers</Title><SRS>EPSG:4326</SRS>");
        sb.Append("<LatLonBoundingBox minx=\"-180\" miny=\"-90\" maxx=\"180\" maxy=\"90\"/>\n");
        foreach (string name in LayerNames)
            sb.Append("<Layer><Name>" + name + "</Name><Title>" + name + "</Title><SRS>EPSG:4326</SRS></Layer>\n");
        sb.Append("</Layer></Capability>\n</WMT_MS_Capabilities>\n");
        return sb.ToString();
    }

    static string GetMap(Dictionary<string, string> q, out byte[] body, out string type)
    {
        body = null;
        q.TryGetValue("FORMAT", out type);
        q.TryGetValue("LAYERS", out string layersText);
        q.TryGetValue("SRS", out string srs);
        q.TryGetValue("BBOX", out string bboxText);
        q.TryGetValue("WIDTH", out string wText);
        q.TryGetValue("HEIGHT", out string hText);
        ImageFormat format = type == "image/png" ? ImageFormat.Png : type == "image/jpeg" ? ImageFormat.Jpeg : null;
        if (format == null) return "bad FORMAT (image/png or image/jpeg)";
        if (!int.TryParse(wText, NumberStyles.Integer, CultureInfo.InvariantCulture, out int w) || w < 1 || w > 4096 ||
            !int.TryParse(hText, NumberStyles.Integer, CultureInfo.InvariantCulture, out int h) || h < 1 || h > 4096)
            return "bad WIDTH or HEIGHT (1..4096)";
        string[] parts = (bboxText ?? "").Split(',');
        var b = new double[4];
        if (parts.Length != 4) return "bad BBOX (minx,miny,maxx,maxy)";
        for (int i = 0; i < 4; i++)
            if (!double.TryParse(parts[i], NumberStyles.Float, CultureInfo.InvariantCulture, out b[i]) || double.IsNaN(b[i]) || double.IsInfinity(b[i]))
                return "bad BBOX (minx,miny,maxx,maxy)";
        double minx = b[0], miny = b[1], maxx = b[2], maxy = b[3];
        if (!(maxx > minx) || !(maxy > miny)) return "bad BBOX (max must exceed min)";
        // Layer names are not checked against LayerNames, so an unknown one draws nothing rather
        // than giving the LayerNotDefined exception of WMS 1.1.1; SRS and STYLES are not checked
        // either.
        var layers = new List<string>((layersText ?? "").Split(','));

        using (var bmp = new Bitmap(w, h, PixelFormat.Format24bppRgb))
        using (Graphics g = Graphics.FromImage(bmp))
        using (var font = new Font(FontFamily.GenericSansSerif, 8f))
        {
            g.Clear(Color.FromArgb(245, 245, 235));
            if (layers.Contains("grid") || layers.Contains("labels"))
            {
                DrawLines(g, font, layers, minx, maxx, true, w, h, v => (float)((v - minx) / (maxx - minx) * w));
                DrawLines(g, font, layers, miny, maxy, false, w, h, v => (float)(h - (v - miny) / (maxy - miny) * h));
            }
            if (layers.Contains("frame")) g.DrawRectangle(Pens.DarkRed, 0, 0, w - 1, h - 1);
            string note = "LAYERS=" + layersText + " SRS=" + srs + "\nBBOX=" + string.Join(",", parts);
            g.DrawString(note, font, Brushes.Black, 3, 3);
            using (var ms = new MemoryStream()) { bmp.Save(ms, format); body = ms.ToArray(); }
        }
        return null;
    }

    static void DrawLines(Graphics g, Font font, List<string> layers, double min, double max, bool vertical, int w, int h, Func<double, float> toPixel)
    {
        // Whole units; coarser (1, 2, 5, 10, 20, 50, ...) while there are over 200 lines or they are under 30 px apart.
        double step = 1;
        for (int k = 1; (max - min) / step > 200 || Math.Abs(toPixel(min + step) - toPixel(min)) < 30; k++)
            step = new[] { 1, 2, 5 }[k % 3] * Math.Pow(10, k / 3);
        for (double v = Math.Ceiling(min / step) * step; v <= max; v += step)
        {
            float p = toPixel(v);
            if (layers.Contains("grid"))
            {
                if (vertical) g.DrawLine(Pens.SteelBlue, p, 0, p, h);
                else g.DrawLine(Pens.SteelBlue, 0, p, w, p);
            }
            if (layers.Contains("labels"))
            {
                string text = v.ToString(CultureInfo.InvariantCulture);
                if (vertical) g.DrawString(text, font, Brushes.DarkBlue, p + 2, h - 16);
                else g.DrawString(text, font, Brushes.DarkBlue, w - 40, Math.Max(0, p - 14));
            }
        }
    }
}
