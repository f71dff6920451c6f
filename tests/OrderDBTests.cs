/*
 * Exercises OrderDB and HelperDB on a database that TestDatabase.Fresh rebuilds before each test,
 * and checks results with raw SQL through TestDatabase.Query. The tests cover the state filter of
 * GetOrders, CreateOrder writing an order and its lines together or not at all, and
 * UpdateOrderState. They also cover HelperDB turning an SQL error into a message box plus a null
 * or zero result, with MessagesOf closing those boxes and returning their texts.
 */
using System.Data;
using System.Linq;
using System.Windows.Forms;
using TelviLia.Business;
using TelviLia.Business.Services;
using TelviLia.DataAccess;
using Xunit;

namespace TelviLia.Tests
{
	public class OrderDBTests
	{
		public OrderDBTests()
		{
			TestDatabase.Fresh();
		}

		[Fact]
		public void GetOrdersListsAllAboveZeroOrOneState()
		{
			// The added order gets id 3 and has state 0, so it must be missing from the All list,
			// which only takes states above zero.
			TestDatabase.Query("INSERT INTO Orders (CustomerId, DeliveryDate, OrderState) VALUES (1, '2027-01-01', 0)");
			OrderDB orders = new OrderDB();

			DataTable all = orders.GetOrders(OrderState.All).Tables["ThreeTable"];
			Assert.Equal(new[] { "1 Northwind Hardware Pending", "2 Lakeside Builders Picked" },
				all.Rows.Cast<DataRow>().Select(r => r["OrderID"] + " " + r["CustomerName"] + " " + r["OrderStateName"]).OrderBy(s => s));

			DataTable picked = orders.GetOrders(OrderState.Picked).Tables["ThreeTable"];
			// Only order 2 is Picked, and its id comes back as a long because SQLite gives integer
			// columns as Int64.
			Assert.Equal(new object[] { 2L }, picked.Rows.Cast<DataRow>().Select(r => r["OrderID"]));
		}

		[Fact]
		public void CreateOrderWritesTheOrderAndItsLinesUnderTheNewId()
		{
			ListView list = new ListView();
			// Each item's texts are the quantity, the name and the inventory id, in that order.
			list.Items.Add(new ListViewItem(new[] { "4", "Hammer", "1" }));
			list.Items.Add(new ListViewItem(new[] { "6", "Screwdriver", "3" }));

			new OrderDB().CreateOrder(2, "2027-01-05", 1, list.Items);

			// The seed holds two orders, so the new one gets id 3, and the items become
			// InventoryId 1 with quantity 4 and InventoryId 3 with quantity 6.
			Assert.Equal("2 2027-01-05 1", TestDatabase.Query("SELECT CustomerId || ' ' || DeliveryDate || ' ' || OrderState FROM Orders WHERE OrderId = 3"));
			Assert.Equal("1x4,3x6", TestDatabase.Query("SELECT group_concat(InventoryId || 'x' || Quantity) FROM (SELECT * FROM OrderDetails WHERE OrderId = 3 ORDER BY InventoryId)"));
		}

		[Fact]
		public void CreateOrderLeavesNoOrderOrLineWhenAPartFails()
		{
			ListView list = new ListView();
			list.Items.Add(new ListViewItem(new[] { "4", "Hammer", "1" }));
			list.Items.Add(new ListViewItem(new[] { "6", "Screwdriver", "3" }));
			// Counts orders and lines in one string; the seed gives "2 3", and every failed
			// CreateOrder must leave it so.
			string rows = "SELECT (SELECT count(*) FROM Orders) || ' ' || count(*) FROM OrderDetails";

			TestDatabase.Query("CREATE TRIGGER Fails BEFORE INSERT ON Orders BEGIN SELECT RAISE(ABORT, 'Orders is locked'); END");
			Assert.Contains("Orders is locked", TestDatabase.MessagesOf(() => new OrderDB().CreateOrder(2, "2027-01-05", 1, list.Items)).Single());
			Assert.Equal("2 3", TestDatabase.Query(rows));

			TestDatabase.Query("DROP TRIGGER Fails");
			// This time the abort falls on the screwdriver line, inventory id 3, so the order row
			// must not survive either.
			TestDatabase.Query("CREATE TRIGGER Fails BEFORE INSERT ON OrderDetails WHEN NEW.InventoryId = 3 BEGIN SELECT RAISE(ABORT, 'Screwdriver is locked'); END");
			Assert.Contains("Screwdriver is locked", TestDatabase.MessagesOf(() => new OrderDB().CreateOrder(2, "2027-01-05", 1, list.Items)).Single());
			Assert.Equal("2 3", TestDatabase.Query(rows));

			// A quantity that is no number throws FormatException out of CreateOrder instead of
			// showing a message box, and still leaves nothing written.
			list.Items[1].Text = "six";
			Assert.Throws<System.FormatException>(() => new OrderDB().CreateOrder(2, "2027-01-05", 1, list.Items));
			Assert.Equal("2 3", TestDatabase.Query(rows));
		}

		[Fact]
		public void UpdateOrderStateChangesTheRow()
		{
			new OrderDB().UpdateOrderState(1, OrderState.Picked);

			Assert.Equal("2", TestDatabase.Query("SELECT OrderState FROM Orders WHERE OrderId = 1"));
		}

		[Fact]
		public void BadQueryShowsTheMessageAndGivesNullOrZero()
		{
			HelperDB db = new HelperDB();
			DataSet set = new DataSet();
			// Non-null and non-zero starting values prove that each call really returned null or
			// 0.
			object scalar = 1;
			int affected = 1;

			string[] messages = TestDatabase.MessagesOf(() =>
			{
				set = db.GetDataSet("SELECT * FROM Nowhere", "T");
				scalar = db.ExcuteScale("SELECT Nothing FROM Orders", null);
				affected = db.ExcuteSql("UPDATE Nowhere SET A = 1", new System.Data.SqlServerCe.SqlCeParameter[0]);
			});

			Assert.Null(set);
			Assert.Null(scalar);
			Assert.Equal(0, affected);
			// There is one message per failed call, and the first two name the missing table and
			// the missing column.
			Assert.Equal(3, messages.Length);
			Assert.Contains("Nowhere", messages[0]);
			Assert.Contains("Nothing", messages[1]);
		}
	}
}
