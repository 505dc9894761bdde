// Stand-in for the SharpMap members that PlumGen calls: data providers. Features are held in a
// FeatureDataTable; shape files are read with NetTopologySuite.IO.Esri.Shapefile, other vector
// files with OGR from GDAL's C library.
using System;
using System.Runtime.InteropServices;
using NetTopologySuite.IO.Esri;
using SharpMap.Converters.WellKnownText;
using SharpMap.Geometries;

namespace SharpMap.Data.Providers
{
    public interface IProvider
    {
        void Open();
        void Close();
        int GetFeatureCount();
        FeatureDataRow GetFeature(uint rowId);
        /// <summary>Adds to ds one table of the features whose bounding box meets box.</summary>
        void ExecuteIntersectionQuery(BoundingBox box, FeatureDataSet ds);
        BoundingBox GetExtents();
    }

    public class GeometryFeatureProvider : IProvider
    {
        private readonly FeatureDataTable features;

        public GeometryFeatureProvider(FeatureDataTable features)
        {
            this.features = features;
        }

        public GeometryFeatureProvider(Geometry geometry) : this(new FeatureDataTable())
        {
            AddRow(features, geometry, new string[0], new object[0]);
        }

        public bool IsOpen { get; private set; }

        /// <summary>
        /// Open and Close only flip IsOpen, and nothing reads it, so queries run on a closed
        /// provider; SharpMap's ShapeFile throws when queried while closed.
        /// </summary>
        public void Open() => IsOpen = true;

        public void Close() => IsOpen = false;

        public int GetFeatureCount() => features.Rows.Count;

        public FeatureDataRow GetFeature(uint rowId) => (FeatureDataRow)features.Rows[(int)rowId];

        public void ExecuteIntersectionQuery(BoundingBox box, FeatureDataSet ds)
        {
            var result = (FeatureDataTable)features.Clone();
            foreach (FeatureDataRow row in features.Rows)
            {
                BoundingBox rowBox = row.Geometry?.GetBoundingBox();
                if (rowBox != null && rowBox.Intersects(box))
                    AddRow(result, row.Geometry, new string[0], row.ItemArray);
            }
            ds.Tables.Add(result);
        }

        public BoundingBox GetExtents()
        {
            BoundingBox extents = null;
            foreach (FeatureDataRow row in features.Rows)
            {
                BoundingBox rowBox = row.Geometry?.GetBoundingBox();
                if (rowBox != null)
                    extents = extents == null ? rowBox : extents.Join(rowBox);
            }
            return extents;
        }

        /// <summary>Adds a row; names are the columns of values, added when missing (all of
        /// the table's columns in order when names is empty).</summary>
        internal static void AddRow(FeatureDataTable table, Geometry geometry, string[] names, object[] values)
        {
            foreach (string name in names)
                if (!table.Columns.Contains(name))
                    table.Columns.Add(name, typeof(object));
            FeatureDataRow row = table.NewRow();
            for (int i = 0; i != values.Length; i++)
                row[names.Length == 0 ? table.Columns[i].ColumnName : names[i]] = values[i] ?? DBNull.Value;
            row.Geometry = geometry;
            table.AddRow(row);
        }
    }

    public class GeometryProvider : GeometryFeatureProvider
    {
        public GeometryProvider(Geometry geometry) : base(geometry)
        {
        }

        public GeometryProvider(FeatureDataTable features) : base(features)
        {
        }
    }

    public class ShapeFile : GeometryFeatureProvider
    {
        /// <summary>Reads the .shp's geometries and the .dbf's attributes. The stand-in keeps all
        /// features in memory, so fileBasedIndex has nothing to switch on.</summary>
        public ShapeFile(string filename, bool fileBasedIndex) : base(Read(filename))
        {
        }

        private static FeatureDataTable Read(string filename)
        {
            var table = new FeatureDataTable();
            foreach (var feature in Shapefile.ReadAllFeatures(filename))
            {
                string[] names = feature.Attributes.GetNames();
                AddRow(table, new Geometry(feature.Geometry), names, feature.Attributes.GetValues());
            }
            return table;
        }
    }

    public class Ogr : GeometryFeatureProvider
    {
        /// <summary>The features of the first layer of the file that OGR opens.</summary>
        public Ogr(string filename) : base(Read(filename))
        {
        }

        private static FeatureDataTable Read(string filename)
        {
            Gdal.GDALAllRegister();
            IntPtr dataset = Gdal.GDALOpenEx(filename, 0x04, IntPtr.Zero, IntPtr.Zero, IntPtr.Zero);
            if (dataset == IntPtr.Zero)
                throw new ArgumentException("OGR cannot open " + filename);
            var table = new FeatureDataTable();
            IntPtr layer = Gdal.GDALDatasetGetLayer(dataset, 0);
            IntPtr feature;
            while ((feature = Gdal.OGR_L_GetNextFeature(layer)) != IntPtr.Zero)
            {
                int count = Gdal.OGR_F_GetFieldCount(feature);
                var names = new string[count];
                var values = new object[count];
                for (int i = 0; i != count; i++)
                {
                    names[i] = Marshal.PtrToStringAnsi(Gdal.OGR_Fld_GetNameRef(Gdal.OGR_F_GetFieldDefnRef(feature, i)));
                    // Every field is read as text, so all columns hold strings; SharpMap's Ogr
                    // provider gives columns the types of the OGR fields.
                    values[i] = Marshal.PtrToStringAnsi(Gdal.OGR_F_GetFieldAsString(feature, i));
                }
                Geometry geometry = null;
                IntPtr ogrGeometry = Gdal.OGR_F_GetGeometryRef(feature);
                if (ogrGeometry != IntPtr.Zero && Gdal.OGR_G_ExportToWkt(ogrGeometry, out IntPtr wkt) == 0)
                {
                    geometry = GeometryFromWKT.Parse(Marshal.PtrToStringAnsi(wkt));
                    Gdal.VSIFree(wkt);
                }
                AddRow(table, geometry, names, values);
                Gdal.OGR_F_Destroy(feature);
            }
            Gdal.GDALClose(dataset);
            return table;
        }
    }

    /// <summary>The calls of GDAL's C API (Debian's libgdal32) that Ogr and GdalRasterLayer use.</summary>
    internal static class Gdal
    {
        /// <summary>
        /// The calls are bound to this one file name, so they load only where libgdal.so.32 can be
        /// found; SharpMap reaches GDAL through its .NET bindings instead.
        /// </summary>
        private const string Library = "libgdal.so.32";

        [DllImport(Library)] internal static extern void GDALAllRegister();
        [DllImport(Library)] internal static extern IntPtr GDALOpenEx(string path, uint flags, IntPtr drivers, IntPtr options, IntPtr siblings);
        [DllImport(Library)] internal static extern IntPtr GDALOpen(string path, int access);
        [DllImport(Library)] internal static extern void GDALClose(IntPtr dataset);
        [DllImport(Library)] internal static extern IntPtr GDALDatasetGetLayer(IntPtr dataset, int index);
        [DllImport(Library)] internal static extern IntPtr OGR_L_GetNextFeature(IntPtr layer);
        [DllImport(Library)] internal static extern int OGR_F_GetFieldCount(IntPtr feature);
        [DllImport(Library)] internal static extern IntPtr OGR_F_GetFieldDefnRef(IntPtr feature, int index);
        [DllImport(Library)] internal static extern IntPtr OGR_Fld_GetNameRef(IntPtr fieldDefinition);
        [DllImport(Library)] internal static extern IntPtr OGR_F_GetFieldAsString(IntPtr feature, int index);
        [DllImport(Library)] internal static extern IntPtr OGR_F_GetGeometryRef(IntPtr feature);
        [DllImport(Library)] internal static extern int OGR_G_ExportToWkt(IntPtr geometry, out IntPtr wkt);
        [DllImport(Library)] internal static extern void VSIFree(IntPtr memory);
        [DllImport(Library)] internal static extern void OGR_F_Destroy(IntPtr feature);
        [DllImport(Library)] internal static extern int GDALGetRasterXSize(IntPtr dataset);
        [DllImport(Library)] internal static extern int GDALGetRasterYSize(IntPtr dataset);
        [DllImport(Library)] internal static extern int GDALGetRasterCount(IntPtr dataset);
        [DllImport(Library)] internal static extern int GDALGetGeoTransform(IntPtr dataset, double[] transform);
        [DllImport(Library)] internal static extern int GDALDatasetRasterIO(IntPtr dataset, int readWrite, int x, int y, int width, int height,
            IntPtr buffer, int bufferWidth, int bufferHeight, int dataType, int bandCount, int[] bandMap, int pixelSpace, int lineSpace, int bandSpace);
    }
}
