/*
 * Drives the Picking form for order 1 on a freshly built database, as a user would. Stage checks a
 * line in listView1 and clicks btnAd to move it to listView2, and btnfinish writes the picked
 * state and the lowered stock. Each line reads quantity, name, stock and inventory id.
 */
using System.Linq;
using System.Windows.Forms;
using TelviLia.UI;
using Xunit;

namespace TelviLia.Tests
{
	public class PickingTests
	{
		private readonly Picking _form = new Picking(1);

		public PickingTests()
		{
			TestDatabase.Fresh();
			// Show follows Fresh, so the lines come from the rebuilt database, even though the
			// field initializer made the form first.
			_form.Show();
		}

		private T Control<T>(string name) where T : Control
		{
			// Searches nested containers too, and Single fails the test when the name is missing
			// or repeated.
			return (T)_form.Controls.Find(name, true).Single();
		}

		private string[] Lines(string listName)
		{
			return Control<ListView>(listName).Items.Cast<ListViewItem>()
				.Select(i => string.Join(",", i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text))).ToArray();
		}

		private void Stage(int index)
		{
			Control<ListView>("listView1").Items[index].Checked = true;
			Control<Button>("btnAd").PerformClick();
		}

		[Fact]
		public void LoadShowsEachLineOfTheOrder()
		{
			Assert.Equal(new[] { "3,Hammer,10,1", "5,Wrench,25,2" }, Lines("listView1"));
		}

		[Fact]
		public void AddMovesTheCheckedLineWithItsStockLessItsQuantity()
		{
			Stage(1);

			Assert.Equal(new[] { "3,Hammer,10,1" }, Lines("listView1"));
			// Wrench's stock of 25 less its quantity of 5 gives 20.
			Assert.Equal(new[] { "5,Wrench,20,2" }, Lines("listView2"));
		}

		[Fact]
		public void FinishWritesStateAndStockOnlyWhenAllLinesAreStaged()
		{
			string stateAndHammerStock = "SELECT (SELECT OrderState FROM Orders WHERE OrderId = 1) || ' ' || InStock FROM Inventory WHERE InventoryId = 1";
			// Only Hammer is staged, so finishing is refused and state 1 and stock 10 stay.
			Stage(0);
			string[] messages = TestDatabase.MessagesOf(() => Control<Button>("btnfinish").PerformClick());
			Assert.Equal(new[] { "All picked items must be staged" }, messages);
			Assert.Equal("1 10", TestDatabase.Query(stateAndHammerStock));

			// Index 0 now holds Wrench, so both lines are staged.
			Stage(0);
			TestDatabase.Query("CREATE TRIGGER Fails BEFORE UPDATE ON Orders BEGIN SELECT RAISE(ABORT, 'Orders is locked'); END");
			Assert.Contains("Orders is locked", TestDatabase.MessagesOf(() => Control<Button>("btnfinish").PerformClick()).Single());
			// A failed write shows SQLite's message and keeps the form open.
			Assert.False(_form.IsDisposed);
			Assert.Equal("1 10", TestDatabase.Query(stateAndHammerStock));

			TestDatabase.Query("DROP TRIGGER Fails");
			TestDatabase.Query("CREATE TRIGGER Fails BEFORE UPDATE ON Inventory WHEN NEW.InventoryId = 2 BEGIN SELECT RAISE(ABORT, 'Inventory is locked'); END");
			Assert.Contains("Inventory is locked", TestDatabase.MessagesOf(() => Control<Button>("btnfinish").PerformClick()).Single());
			Assert.False(_form.IsDisposed);

			TestDatabase.Query("DROP TRIGGER Fails");
			Control<Button>("btnfinish").PerformClick();

			Assert.True(_form.IsDisposed);
			Assert.Equal("2", TestDatabase.Query("SELECT OrderState FROM Orders WHERE OrderId = 1"));
			// These are Hammer 10 less 3 and Wrench 25 less 5; a stock write kept from a failed
			// attempt would lower them further.
			Assert.Equal("7,20", TestDatabase.Query("SELECT group_concat(InStock) FROM (SELECT InStock FROM Inventory WHERE InventoryId < 3 ORDER BY InventoryId)"));
		}
	}
}
