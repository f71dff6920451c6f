/*
 * Reads and writes orders in the local database through HelperDB, which opens a fresh connection
 * for each call. GetOrders joins orders to customer names and state names. CreateOrder inserts the
 * order, reads back its new id, and then inserts one detail row per list item, all in one
 * transaction. UpdateOrderState sets the state of a single order.
 */
using System.Data.SqlServerCe;
using System.Data;
using TelviLia.Business.Services;


namespace TelviLia.Business
{
	/// <summary>
	/// Summary description for Orders.
	/// </summary>
	internal class OrderDB
	{
		/// <summary>
		/// Get Orders information by OrderStateId
		/// </summary>
		/// <param name="orderState">the state enum</param>
		/// <returns>If the state is All, then get all orders whose state is above zero</returns>
		public DataSet GetOrders(OrderState orderState)
		{
			// The enum is compared and sent as its integer value.
			int state=(int)orderState;
			string sql = null;
			DataAccess.HelperDB db = new DataAccess.HelperDB();
			if (state==(int)OrderState.All)
			{
				// All uses a fixed filter, OrderState > 0, instead of a parameter, so rows with
				// state 0 or below are never listed. The three tables are joined in the WHERE
				// clause, so an order without a matching customer or state row drops out.
				sql="SELECT Orders.OrderId As OrderID, Customers.Name as CustomerName, Orders.DeliveryDate as DeliveryDate, OrderState.Name as OrderStateName, Orders.CustomerId as CustomerID FROM Orders, Customers, OrderState WHERE Orders.CustomerId = Customers.CustomerId AND Orders.OrderState = OrderState.OrderStateId AND Orders.OrderState > 0";
				return db.GetDataSet(sql, "ThreeTable");
			}
			else
			{
				sql="SELECT Orders.OrderId As OrderID, Customers.Name as CustomerName, Orders.DeliveryDate as DeliveryDate, OrderState.Name as OrderStateName, Orders.CustomerId as CustomerID FROM Orders, Customers, OrderState WHERE Orders.CustomerId = Customers.CustomerId AND Orders.OrderState = OrderState.OrderStateId AND Orders.OrderState = @OrderState";
				SqlCeParameter para =new SqlCeParameter("@OrderState", state);
				// On a database error this returns null after HelperDB has shown the message.
				return db.GetDataSet(sql,"ThreeTable", para);
			}
			
		}

		/// <summary>
		/// Create New Order
		/// </summary>
		/// <param name="customerId"></param>
		/// <param name="deliveryDate"></param>
		/// <param name="orderState"></param>
		/// <param name="orderItems"></param>
		public void CreateOrder(int customerId, string deliveryDate, int orderState,System.Windows.Forms.ListView.ListViewItemCollection orderItems)
		{
			string strOrderInsertSql = "INSERT INTO Orders (CustomerId, DeliveryDate, OrderState) VALUES (@CustomerId, @DeliveryDate, @OrderState);select @@Identity as orderid";
			// Splitting on the semicolon yields the insert and the identity select as two strings,
			// which ExcuteScaleID runs one after the other.
			string[] orderInsertSqls = strOrderInsertSql.Split(';');
			SqlCeParameter[] paras = new SqlCeParameter[3];
			paras[0] = new SqlCeParameter("@CustomerId", customerId);
			paras[1] = new SqlCeParameter("@DeliveryDate", deliveryDate);
			paras[2] = new SqlCeParameter("@OrderState", orderState);

			DataAccess.HelperDB db = new DataAccess.HelperDB();
			// The transaction is committed only when the order and all its detail rows are written.
			bool written = false;
			db.BeginTransaction();
			try
			{
				object id = db.ExcuteScaleID(orderInsertSqls,paras);
				// HelperDB has shown the error and returned null, so no detail row is written.
				if (id == null)
				{
					return;
				}
				int oId = System.Convert.ToInt32(id);
				// Each item must carry its quantity at sub-item 0 and its inventory id at sub-item 2.
				// Text that is not a number makes int.Parse throw, and the order row is rolled back.
				foreach(System.Windows.Forms.ListViewItem lvi in orderItems)
				{
					string strOrderDetailsInsertSql = "INSERT INTO OrderDetails (OrderId, InventoryId, Quantity) VALUES (@OrderId, @InventoryId, @Quantity)";
					SqlCeParameter[] odparas = new SqlCeParameter[3];
					odparas[0] = new SqlCeParameter("@OrderId", oId);
					odparas[1] = new SqlCeParameter("@InventoryId", int.Parse(lvi.SubItems[2].Text));
					odparas[2] = new SqlCeParameter("@Quantity", int.Parse(lvi.SubItems[0].Text));
					// Every detail insert runs through ExcuteSql on the transaction's connection; 0 rows
					// means HelperDB has shown an error.
					if (db.ExcuteSql(strOrderDetailsInsertSql,odparas) == 0)
					{
						return;
					}
				}
				written = true;
			}
			finally
			{
				db.EndTransaction(written);
			}
		}

		/// <summary>
		/// Update Order's State by OrderId
		/// </summary>
		/// <param name="orderId"></param>
		/// <param name="orderState"></param>
		/// <returns>the number of rows changed, 0 after a database error</returns>
		public int UpdateOrderState(int orderId, OrderState orderState)
		{
			int state = (int)orderState;
			string strOrderUpdateSql = "UPDATE Orders SET OrderState = @OrderState WHERE OrderId = @OrderId";
			SqlCeParameter[] paras = new SqlCeParameter[2];
			paras[0] = new SqlCeParameter("@OrderState", state);
			paras[1] = new SqlCeParameter("@OrderId", orderId);
			DataAccess.HelperDB db = new DataAccess.HelperDB();
			// An unknown orderId changes nothing and also gives 0, with no notice.
			return db.ExcuteSql(strOrderUpdateSql, paras);
		}
	}
}
