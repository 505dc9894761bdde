// Stand-in for the SharpMap members that PlumGen calls: feature tables, rows with a geometry.
using System;
using System.Collections.Generic;
using System.Data;

namespace SharpMap.Data
{
    public class FeatureDataSet : DataSet
    {
        public new List<FeatureDataTable> Tables { get; } = new List<FeatureDataTable>();
    }

    public class FeatureDataTable : DataTable
    {
        public FeatureDataTable()
        {
        }

        /// <summary>Takes the name of table; its columns are added by the caller.</summary>
        public FeatureDataTable(DataTable table) : base(table.TableName)
        {
        }

        public new FeatureDataRow NewRow() => (FeatureDataRow)base.NewRow();

        public void AddRow(FeatureDataRow row) => Rows.Add(row);

        protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new FeatureDataRow(builder);

        protected override Type GetRowType() => typeof(FeatureDataRow);

        protected override DataTable CreateInstance() => new FeatureDataTable();
    }

    public class FeatureDataRow : DataRow
    {
        internal FeatureDataRow(DataRowBuilder builder) : base(builder)
        {
        }

        public Geometries.Geometry Geometry { get; set; }
    }
}
