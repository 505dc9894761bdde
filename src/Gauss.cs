/*
 * Computes Gaussian plume concentrations and keeps each stage in the SQLite file base.db3 beside
 * the executable. DispNum reads four dispersion coefficients from table asc, and GaussConc turns
 * them into a concentration at one point. MaXDistEst sizes a grid from the plume's downwind reach
 * and writes its axis values to coordsx and coordsy. ConCalc then evaluates every grid cell into
 * pxyc and mirrors the result to negative y. The steps must run in that order, since each one
 * reads what the one before left in the database.
 */
using System;
using System.Data.SQLite;
using System.Linq;

namespace PlumGen
{
    public class Gauss
    {
        /// <summary>
        /// Returns { a, alpha, b, beta }, the order in which GaussConc reads them. If several rows
        /// match dn, the last one read wins; if none match, all four values stay 0.
        /// </summary>
        public static double[] DispNum(int dn)
        {
            var dbfile = System.AppDomain.CurrentDomain.BaseDirectory;
            dbfile += "base.db3";
            string s_query = "";
            var conn = new SQLiteConnection();
            conn.ConnectionString = "Data Source=" + dbfile + "; Version=3; New=True; Compress=True;";
            conn.Open();
            SQLiteCommand cmd = conn.CreateCommand();
            s_query = "select a, alpha, b, beta from asc where dispersionnumber = " + dn.ToString();
            double[] coefficients;
            coefficients = new double[4];
            cmd.CommandText = s_query;
            var sqread = cmd.ExecuteReader();
            while (sqread.Read())
            {
                coefficients[0] = double.Parse(sqread[0].ToString());
                coefficients[1] = double.Parse(sqread[1].ToString());
                coefficients[2] = double.Parse(sqread[2].ToString());
                coefficients[3] = double.Parse(sqread[3].ToString());
            }
            sqread.Close();
            conn.Close();
            return coefficients;
        }
        
        public static double GaussConc(double Q, double h, double u, double[] dispars, double x, double y, double z)
        { 
           // At exactly x = 0 both sigmas would be 0 and the formula would divide by zero; the
           // tiny shift keeps them positive.
           x+=0.00000000001;
            y+=0.00000000001;
    // Both sigmas grow with travel time x / u: sy, built from a and alpha, divides y, and sz,
    // built from b and beta, divides the height terms.
    double sz = dispars[2] * Math.Pow((x / u), dispars[3]);
    double sy = dispars[0] * Math.Pow((x / u), dispars[1]);
    // Example: a = 0.1, alpha = 1, b = 0.05, beta = 1, u = 5 and x = 500 give x / u = 100, sy = 10
    // and sz = 5, so with Q = 1, C1 = 1 / (2π·5·5·10) ≈ 0.000637.
    double C1 = Q / (2 * (Math.PI) * u * sz * sy);
    double C2 = Math.Exp(-1 * (Math.Pow(y, 2) / (2 * Math.Pow(sy, 2))));
    double C3 = Math.Exp(-1 * (Math.Pow((z - h), 2) / (2 * Math.Pow(sz, 2))));
    // C4 is an image source at -h that adds the ground reflection; at y = 0 and z = h = 0, C3 = C4
    // = 1, so the example gives C ≈ 0.00127.
    double C4 = Math.Exp(-1 * (Math.Pow((z + h), 2) / (2 * Math.Pow(sz, 2))));
    double C = C1 * C2 * (C3 + C4);
    return C;
        }

        /// <summary>
        /// Finds the first whole metre downwind where the centreline concentration at y = 0,
        /// having risen above lim, falls to lim or below; an elevated source gives almost nothing
        /// at the receptor near it. It then refills coordsx and coordsy with a grid from 0 to that
        /// distance plus two steps. If it never rises above lim, or does not fall back within
        /// 1000000 m, x stays 0.
        /// </summary>
        public static void MaXDistEst(double Q, double h, double u, double[] dispars, double z, double lim, int step)
        {

            double x = 0; double y = 0; int i; double distance; double conc; bool above = false;

            for (i = 0; i != 1000000; i++)
            {
                distance = i;
                conc = GaussConc(Q, h, u, dispars, distance, y, z);
                above = above || conc > lim;
                if (above && conc <= lim)
                {
                    x = distance;
                    break;
                }
            }

            var dbfile = System.AppDomain.CurrentDomain.BaseDirectory;
            dbfile += "base.db3";
            string s_query = "";
            var conn = new SQLiteConnection();
            conn.ConnectionString = "Data Source=" + dbfile + "; Version=3";
            conn.Open();
            SQLiteTransaction tr = conn.BeginTransaction();
            SQLiteCommand cmd = conn.CreateCommand();
            s_query = "delete from coordsx;delete from coordsy;";
            cmd.CommandText = s_query;
            cmd.ExecuteNonQuery();

            // step must be positive for this loop to end. Example: x = 730 and step = 50 give 0,
            // 50, …, 800, since 850 exceeds 830.
            for (int ix1 = 0; ix1 <= x + 2 * step; ix1 += step)
            {
                s_query = "insert into coordsx values(" + ix1.ToString() + ");";
                cmd.CommandText = s_query;
                cmd.ExecuteNonQuery();
            }
            cmd.CommandText = "insert into coordsy select * from coordsx;";
            cmd.ExecuteNonQuery();
            tr.Commit();
            conn.Close();

        }
        
        public static void ConCalc(double Q, double h, double u, double[] dispars, double z)
        {
            string dbfile = System.AppDomain.CurrentDomain.BaseDirectory;
            dbfile += "base.db3";
            string s_query = "BEGIN;";
            var conn = new SQLiteConnection();

            conn.ConnectionString = "Data Source=" + dbfile + "; Version=3; New=True; Compress=True;";
            conn.Open();

            SQLiteCommand gridCmd = conn.CreateCommand();
            SQLiteCommand cmd = conn.CreateCommand();

            // This BEGIN is closed by the END after the loop, so all inserts form one transaction;
            // the writes go through cmd because gridCmd's reader stays open until the loop ends.
            cmd.CommandText = "BEGIN;delete from pxyc;";
            cmd.ExecuteNonQuery();

            gridCmd.CommandText = "Select coordsx.x, coordsy.y From coordsx, coordsy";

            using (SQLiteDataReader sqread = gridCmd.ExecuteReader())
            {
                while (sqread.Read())
                {
                    double x = double.Parse(sqread[0].ToString());
                    double y = double.Parse(sqread[1].ToString());
                    double c = Gauss.GaussConc(Q, h, u, dispars, x, y, z);
                    // The comma replacement keeps the number literal valid where the current
                    // culture writes decimals with a comma.
                    s_query = "insert into pxyc values(" + c.ToString().Replace(',', '.') + ", " + sqread[0].ToString() + ", " + sqread[1].ToString() + ")";
                    cmd.CommandText = s_query;
                    cmd.ExecuteNonQuery();
                }
            }
            cmd.CommandText = "END;";
            cmd.ExecuteNonQuery();
            // Copies every row with y negated to fill in the other half; it reads pxyc itself, so
            // it must run only once, after all cells are in.
            gridCmd.CommandText = "BEGIN;insert into pxyc select c, x, -y from pxyc;END;";
            gridCmd.ExecuteNonQuery();
            conn.Close();

        }
    }
}
