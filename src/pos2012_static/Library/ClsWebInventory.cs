/*
 * Loads the product levels linked to one staff role through staffroleinventoryview and returns
 * them as a list of Shop_Data ordered by product level ID.
 */
using System;
using System.Collections.Generic;
using MySqlConnector;
using POSMySQL.POSControl;

namespace ClsWebInventory
{
    public class Shop_Data
    {
        public int ProductLevelID { get; set; }
        public String ProductLevelName { get; set; }
    }

    public class Shops
    {
        /// <summary>
        /// The caller owns conn, which must already be open. A role with no rows in the view yields
        /// an empty list, not null.
        /// </summary>
        public static List<Shop_Data> GetInventoryViewForStock(CDBUtil dbUtil, MySqlConnection conn, int staffRoleId)
        {
            List<Shop_Data> listInventory = new List<Shop_Data>();
            MySqlCommand cmd = new MySqlCommand("SELECT p.ProductLevelID, p.ProductLevelName FROM productlevel p INNER JOIN staffroleinventoryview v ON v.ProductLevelID = p.ProductLevelID WHERE v.StaffRoleID = @role ORDER BY p.ProductLevelID", conn);
            // The role ID is bound as a parameter, not concatenated into the SQL text.
            cmd.Parameters.AddWithValue("@role", staffRoleId);
            using (MySqlDataReader reader = cmd.ExecuteReader())
            {
                while (reader.Read())
                {
                    Shop_Data shop = new Shop_Data();
                    shop.ProductLevelID = reader.GetInt32(0);
                    shop.ProductLevelName = reader.GetString(1);
                    listInventory.Add(shop);
                }
            }
            return listInventory;
        }
    }
}
