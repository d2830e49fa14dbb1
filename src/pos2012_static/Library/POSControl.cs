/*
 * Opens MySQL connections from the ConnectionString app setting and loads one product level's ID
 * and name into a ProductLevel instance.
 */
using System;
using MySqlConnector;

namespace POSMySQL.POSControl
{
    public class CDBUtil
    {
        /// <summary>
        /// Returns a connection that is already open. The caller owns it and must close or dispose
        /// it.
        /// </summary>
        public MySqlConnection EstablishConnection()
        {
            MySqlConnection conn = new MySqlConnection(System.Configuration.ConfigurationSettings.AppSettings["ConnectionString"]);
            conn.Open();
            return conn;
        }
    }

    public class ProductLevel
    {
        public int ProductLevelId { get; set; }
        public String ProductLevelName { get; set; }

        /// <summary>
        /// If no row matches, the properties keep their earlier values. A fresh instance therefore
        /// stays at 0 and null, and a miss can be detected only on a new object.
        /// </summary>
        public void GetProductLevel(MySqlConnection conn, int productLevelId)
        {
            MySqlCommand cmd = new MySqlCommand("SELECT ProductLevelID, ProductLevelName FROM productlevel WHERE ProductLevelID = @id", conn);
            cmd.Parameters.AddWithValue("@id", productLevelId);
            using (MySqlDataReader reader = cmd.ExecuteReader())
            {
                if (reader.Read())
                {
                    ProductLevelId = reader.GetInt32(0);
                    ProductLevelName = reader.GetString(1);
                }
            }
        }
    }
}
