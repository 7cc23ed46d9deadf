/*
 * Test form that binds a small generated table to a DataGrid and, when the button is pressed,
 * shows the ID of each selected row. The Load handler must run before the button is used, because
 * it creates ds.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;

namespace microArray.test_projects.datagrid
{
	public class DatagridTest : System.Windows.Forms.Form
	{
		private System.Data.DataSet ds;
		private System.Windows.Forms.DataGrid ICDataGrid;
		private System.Windows.Forms.Button ICButton;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public DatagridTest()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.ICDataGrid = new System.Windows.Forms.DataGrid();
			this.ICButton = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.ICDataGrid)).BeginInit();
			this.SuspendLayout();
			// 
			// ICDataGrid
			// 
			this.ICDataGrid.DataMember = "";
			this.ICDataGrid.Dock = System.Windows.Forms.DockStyle.Top;
			this.ICDataGrid.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.ICDataGrid.Location = new System.Drawing.Point(0, 0);
			this.ICDataGrid.Name = "ICDataGrid";
			this.ICDataGrid.Size = new System.Drawing.Size(432, 261);
			this.ICDataGrid.TabIndex = 0;
			// 
			// ICButton
			// 
			this.ICButton.Location = new System.Drawing.Point(360, 0);
			this.ICButton.Name = "ICButton";
			this.ICButton.TabIndex = 1;
			this.ICButton.Text = "GO";
			this.ICButton.Click += new System.EventHandler(this.ICButton_Click);
			// 
			// DatagridTest
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(432, 261);
			this.Controls.Add(this.ICButton);
			this.Controls.Add(this.ICDataGrid);
			this.Name = "DatagridTest";
			this.Text = "DatagridTest";
			this.Load += new System.EventHandler(this.DatagridTest_Load);
			((System.ComponentModel.ISupportInitialize)(this.ICDataGrid)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		private void DatagridTest_Load(object sender, System.EventArgs e)
		{
			// Creates the GeneTable with four columns and five rows, ID0/A0/B0/C0 through
			// ID4/A4/B4/C4, and binds it by table name.
			ds = new DataSet();
			ds.Tables.Add("GeneTable");
			ds.Tables["GeneTable"].Columns.Add("ID");
			ds.Tables["GeneTable"].Columns.Add("A");
			ds.Tables["GeneTable"].Columns.Add("B");
			ds.Tables["GeneTable"].Columns.Add("C");
			// The same array is reused for every row; Rows.Add copies its values into each new
			// row.
			object[] objRow = new object[4];
			for(int i=0; i<5; i++)
			{
				objRow[0] = "ID"+i;
				objRow[1] = "A"+i;
				objRow[2] = "B"+i;
				objRow[3] = "C"+i;
				ds.Tables["GeneTable"].Rows.Add(objRow);
			}
			ICDataGrid.SetDataBinding(ds, "GeneTable");
		}

		private void ICButton_Click(object sender, System.EventArgs e)
		{ 
			// The binding context must be looked up with the same source and member as
			// SetDataBinding so that it returns the grid's CurrencyManager.
			CurrencyManager currencyManager1 = (CurrencyManager)ICDataGrid.BindingContext[ds, "GeneTable"]; 
			if(currencyManager1.List is DataView) 
			{ 
				// The cursor is moved to each selected row to read Current, so the original
				// position is saved and restored after the loop.
				int tmp = currencyManager1.Position; 
				DataView dataView1 = (DataView)currencyManager1.List; 
				for(int i=0; i<dataView1.Count; i++) 
				{ 
					if(ICDataGrid.IsSelected(i)) 
					{ 
						currencyManager1.Position = i; 
						DataRowView rowView1 = (DataRowView)currencyManager1.Current; 
						DataRow row1 = rowView1.Row; 
						string label1 = row1[0].ToString(); 
						MessageBox.Show(label1); 
						
					} 
				} 
				currencyManager1.Position = tmp; 
			} 		
		}
	}
}
