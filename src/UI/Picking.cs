/*
 * Loads the order's lines, each with its item's current stock, into a checkable list. Each click
 * moves one checked line into a staging list with the stock reduced by the line quantity.
 * Finishing marks the order picked and writes each staged stock figure back. Both lists hold the
 * same four sub-items per row, and the handlers read them by position.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using TelviLia.Business;

namespace TelviLia.UI
{
	/// <summary>
	/// Summary description for Picking.
	/// </summary>
	public class Picking : System.Windows.Forms.Form
	{
		/// <summary>
		/// Order whose detail lines Load reads and whose state the finish button sets to Picked; it
		/// is set in the constructor, before Load runs.
		/// </summary>
		private int _orderId;
		private System.Windows.Forms.MainMenu mainMenu1;
		/// <summary>
		/// Lines still to pick, shown with check boxes; finishing requires this list to be empty.
		/// </summary>
		private System.Windows.Forms.ListView listView1;
		private System.Windows.Forms.Button btnAd;
		/// <summary>
		/// Staged lines; their stock column already holds the reduced figure that finishing saves.
		/// </summary>
		private System.Windows.Forms.ListView listView2;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private System.Windows.Forms.ColumnHeader columnHeader5;
		private System.Windows.Forms.ColumnHeader columnHeader6;
		private System.Windows.Forms.ColumnHeader columnHeader7;
		private System.Windows.Forms.ColumnHeader columnHeader8;
		private System.Windows.Forms.ColumnHeader columnHeader9;
		private System.Windows.Forms.Button btnfinish;
		private System.ComponentModel.IContainer components = null;

		public Picking(int orderId)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			this._orderId = orderId;

		}
		#region Initial Form
		/// <summary>
		/// Runs on form Load. For each order detail row it runs one inventory query to read that
		/// item's name and stock. Each inventory id must return at least one row, since Rows[0] is
		/// read without a check.
		/// </summary>
		private void Picking_Load(object sender, System.EventArgs e)
		{
			OrderDetailsDB o = new OrderDetailsDB();
			DataSet orderDetailsSet = o.GetOrderDetails(this._orderId);
			int Qty;			
			int inventoryId;
			string name = string.Empty;
			int inStock=0;			
			foreach(DataRow dr in orderDetailsSet.Tables[0].Rows)
			{
				Qty = int.Parse(dr["Quantity"].ToString());
				inventoryId=int.Parse(dr["InventoryId"].ToString());
				InventoryDB s = new InventoryDB();
				DataSet d = s.GetInventory(inventoryId);
				name=d.Tables[0].Rows[0]["Name"].ToString();
				inStock=int.Parse(d.Tables[0].Rows[0]["InStock"].ToString());
				// The sub-item order is quantity, name, stock, id, and this is the index map that
				// both button handlers parse.
				ListViewItem ord = new ListViewItem(Qty.ToString());
				ord.SubItems.Add(name);
				ord.SubItems.Add(inStock.ToString());				
				ord.SubItems.Add(inventoryId.ToString());
				listView1.Items.Add(ord);
			}
		}

		#endregion

		#region ButtonEvent
		/// <summary>
		/// Moves only the first checked line per click, so picking several lines takes several
		/// clicks.
		/// </summary>
		private void btnAd_Click(object sender, System.EventArgs e)
		{
			foreach(ListViewItem listViewItem in this.listView1.Items)
			{
				if(listViewItem.Checked){
					int qty=int.Parse(listViewItem.SubItems[0].Text);				
					string hardware=listViewItem.SubItems[1].Text;
					int inStock=int.Parse(listViewItem.SubItems[2].Text);
					int id=int.Parse(listViewItem.SubItems[3].Text);
					// Example: stock 10 and quantity 3 gives 7 in the staging row.
					int newInStock = inStock-qty;
					ListViewItem ord = new ListViewItem(qty.ToString());
					ord.SubItems.Add(hardware);
					ord.SubItems.Add(newInStock.ToString());
					ord.SubItems.Add(id.ToString());
					listView2.Items.Add(ord);
					listView1.Items.Remove(listViewItem);
					// Stops right after the removal, so the loop never goes on over the collection
					// it has just changed.
					break;
				}
					
			}
		}
		#endregion

		private void btnfinish_Click(object sender, System.EventArgs e)
		{
			// Finishing needs every line staged and at least one staged line, so an order with no
			// lines can never be finished.
			if(listView1.Items.Count==0&&listView2.Items.Count>0){
				OrderDB o = new OrderDB();
				// The order state is written first, and then each stock row is written through its
				// own call. A write that changes no row stops here with the form open, so that
				// finishing can be tried again.
				if(o.UpdateOrderState(this._orderId,Business.Services.OrderState.Picked)==0) return;
				foreach(ListViewItem listViewItem in this.listView2.Items)
				{					
					// Index 2 is the reduced stock (7 in the example), not the picked quantity.
					int newInStock=int.Parse(listViewItem.SubItems[2].Text);
					int id=int.Parse(listViewItem.SubItems[3].Text);
					InventoryDB i = new InventoryDB();
					if(i.UpdateInStockAmount(id,newInStock)==0) return;
				
				}
				Application.DoEvents();
				Close();
			}
			else{
				MessageBox.Show("All picked items must be staged", "Picking Error");	
			}
		}		

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.listView1 = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
			this.btnAd = new System.Windows.Forms.Button();
			this.listView2 = new System.Windows.Forms.ListView();
			this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader8 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader9 = new System.Windows.Forms.ColumnHeader();
			this.btnfinish = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// listView1
			// 
			this.listView1.CheckBoxes = true;
			this.listView1.Columns.Add(this.columnHeader1);
			this.listView1.Columns.Add(this.columnHeader2);
			this.listView1.Columns.Add(this.columnHeader3);
			this.listView1.Columns.Add(this.columnHeader5);
			this.listView1.Location = new System.Drawing.Point(9, 15);
			this.listView1.Name = "listView1";
			this.listView1.Size = new System.Drawing.Size(300, 77);
			this.listView1.TabIndex = 0;
			this.listView1.View = System.Windows.Forms.View.Details;
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "Qty";
			this.columnHeader1.Width = 40;
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "Hardware";
			this.columnHeader2.Width = 110;
			// 
			// columnHeader3
			// 
			this.columnHeader3.Text = "In Stock";
			this.columnHeader3.Width = 64;
			// 
			// columnHeader5
			// 
			this.columnHeader5.Text = "InventoryId";
			this.columnHeader5.Width = 40;
			// 
			// btnAd
			// 
			this.btnAd.Location = new System.Drawing.Point(147, 99);
			this.btnAd.Name = "btnAd";
			this.btnAd.Size = new System.Drawing.Size(72, 20);
			this.btnAd.TabIndex = 1;
			this.btnAd.Text = "增加";
			this.btnAd.Click += new System.EventHandler(this.btnAd_Click);
			// 
			// listView2
			// 
			this.listView2.Columns.Add(this.columnHeader6);
			this.listView2.Columns.Add(this.columnHeader7);
			this.listView2.Columns.Add(this.columnHeader8);
			this.listView2.Columns.Add(this.columnHeader9);
			this.listView2.Location = new System.Drawing.Point(9, 125);
			this.listView2.Name = "listView2";
			this.listView2.Size = new System.Drawing.Size(300, 87);
			this.listView2.TabIndex = 2;
			this.listView2.View = System.Windows.Forms.View.Details;
			// 
			// columnHeader6
			// 
			this.columnHeader6.Text = "Qty";
			this.columnHeader6.Width = 40;
			// 
			// columnHeader7
			// 
			this.columnHeader7.Text = "Hardware";
			this.columnHeader7.Width = 132;
			// 
			// columnHeader8
			// 
			this.columnHeader8.Text = "In Stock";
			this.columnHeader8.Width = 88;
			// 
			// columnHeader9
			// 
			this.columnHeader9.Text = "InventoryId";
			this.columnHeader9.Width = 36;
			// 
			// btnfinish
			// 
			this.btnfinish.Location = new System.Drawing.Point(225, 99);
			this.btnfinish.Name = "btnfinish";
			this.btnfinish.Size = new System.Drawing.Size(72, 20);
			this.btnfinish.TabIndex = 1;
			this.btnfinish.Text = "完成";
			this.btnfinish.Click += new System.EventHandler(this.btnfinish_Click);
			// 
			// Picking
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.ClientSize = new System.Drawing.Size(318, 215);
			this.Controls.Add(this.listView2);
			this.Controls.Add(this.btnfinish);
			this.Controls.Add(this.btnAd);
			this.Controls.Add(this.listView1);
			this.Name = "Picking";
			this.Text = "Picking";
			this.Load += new System.EventHandler(this.Picking_Load);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
