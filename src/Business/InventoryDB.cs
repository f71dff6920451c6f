/*
 * Reads an item's name and stock and writes its stock figure through HelperDB.
 */
using System.Data.SqlServerCe;
using System.Data;

namespace TelviLia.Business
{
	internal class InventoryDB
	{
		/// <summary>
		/// Get one Inventory row by InventoryId
		/// </summary>
		/// <param name="inventoryId"></param>
		/// <returns>Name and InStock of the item</returns>
		public DataSet GetInventory(int inventoryId)
		{
			string sql = "SELECT Name, InStock FROM Inventory WHERE InventoryId = @InventoryId";
			SqlCeParameter para = new SqlCeParameter("@InventoryId", inventoryId);
			DataAccess.HelperDB db = new DataAccess.HelperDB();
			return db.GetDataSet(sql, "Inventory", para);
		}

		/// <summary>
		/// Update an item's InStock by InventoryId
		/// </summary>
		/// <param name="inventoryId"></param>
		/// <param name="inStock"></param>
		/// <returns>the number of rows changed, 0 after a database error</returns>
		public int UpdateInStockAmount(int inventoryId, int inStock)
		{
			string sql = "UPDATE Inventory SET InStock = @InStock WHERE InventoryId = @InventoryId";
			SqlCeParameter[] paras = new SqlCeParameter[2];
			paras[0] = new SqlCeParameter("@InStock", inStock);
			paras[1] = new SqlCeParameter("@InventoryId", inventoryId);
			DataAccess.HelperDB db = new DataAccess.HelperDB();
			return db.ExcuteSql(sql, paras);
		}
	}
}
