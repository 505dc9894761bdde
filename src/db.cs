/*
 * Database.compress empties the working tables pxyc, coordsx and coordsy in base.db3 and runs
 * VACUUM so the freed space is returned. SampleStatistics keeps an array of values and reports the
 * smallest one.
 */
using System.Data.SQLite;

namespace PlumGen
{
    public class Database
    {
        public static void compress()
        {
            using (var conn = new SQLiteConnection())
            {
                string conns = "Data Source=" + System.AppDomain.CurrentDomain.BaseDirectory + "base.db3; Version=3; New=True; Compress=True;";
                conn.ConnectionString = conns;
                conn.Open();
                using (SQLiteCommand cmd = conn.CreateCommand())
                {
                    // vacuum comes after the deletes so that the pages they free are reclaimed.
                    string s_query = "delete from pxyc;delete from coordsx;delete from coordsy;vacuum";
                    cmd.CommandText = s_query;
                    cmd.ExecuteNonQuery();
                }
                conn.Close();
            }
        }
    }

    public class SampleStatistics
    {
        private double[] list;

        public SampleStatistics(params double[] list)
        {
            this.list = list;
        }

        public void update(params double[] list)
        {
            this.list = list;
        }

        public double Minimum()
        {
            // An empty list returns positive infinity; NaN items never compare less, so they are
            // skipped.
            double min = double.PositiveInfinity;
            foreach (double item in list)
            {
                if (item < min)
                {
                    min = item;
                }
            }
            return min;
        }
    }
}
