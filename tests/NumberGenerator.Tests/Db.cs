using System;
using System.Data;
using MySqlConnector;
using Shared;

namespace NumberGenerator.Tests
{
    /// <summary>
    /// The tests' own way into the database, to set up and check rows: each call opens its own
    /// clone of Tools.Native (the connection string of App.config). oValues are the parameters
    /// @p0, @p1... in order; null is NULL.
    /// </summary>
    public static class Db
    {
        private static readonly Tools oTools = new Tools();

        /// <summary>Runs sSql.</summary>
        public static void Exec(string sSql, params object[] oValues)
        {
            using (MySqlConnection oCon = Open())
            using (MySqlCommand oCmd = Command(oCon, sSql, oValues))
                oCmd.ExecuteNonQuery();
        }

        /// <summary>The rows sSql returns.</summary>
        public static DataTable Query(string sSql, params object[] oValues)
        {
            DataTable oTable = new DataTable();
            using (MySqlConnection oCon = Open())
            using (MySqlDataAdapter oAdapter = new MySqlDataAdapter(Command(oCon, sSql, oValues)))
                oAdapter.Fill(oTable);
            return oTable;
        }

        /// <summary>The first value sSql returns, as an int (a COUNT(*) or a flag).</summary>
        public static int Count(string sSql, params object[] oValues)
        {
            return Convert.ToInt32(Query(sSql, oValues).Rows[0][0]);
        }

        /// <summary>An open connection of the caller's own, for more than one statement (a transaction).</summary>
        public static MySqlConnection Open()
        {
            MySqlConnection oCon = oTools.Native.Clone();
            oCon.Open();
            return oCon;
        }

        /// <summary>sSql on oCon with oValues as @p0, @p1...</summary>
        private static MySqlCommand Command(MySqlConnection oCon, string sSql, params object[] oValues)
        {
            MySqlCommand oCmd = new MySqlCommand(sSql, oCon);
            for (int i = 0; i < oValues.Length; i++)
                oCmd.Parameters.AddWithValue("@p" + i, oValues[i] ?? DBNull.Value);
            return oCmd;
        }
    }
}
