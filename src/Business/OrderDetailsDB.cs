/*
 * Reads the detail lines of one order through HelperDB.
 */
using System.Data.SqlServerCe;
using System.Data;

namespace TelviLia.Business
{
	internal class OrderDetailsDB
	{
		/// <summary>
		/// Get the OrderDetails rows of one order
		/// </summary>
		/// <param name="orderId"></param>
		/// <returns>Quantity and InventoryId of each line</returns>
		public DataSet GetOrderDetails(int orderId)
		{
			string sql = "SELECT Quantity, InventoryId FROM OrderDetails WHERE OrderId = @OrderId";
			SqlCeParameter para = new SqlCeParameter("@OrderId", orderId);
			DataAccess.HelperDB db = new DataAccess.HelperDB();
			return db.GetDataSet(sql, "OrderDetails", para);
		}
	}
}
