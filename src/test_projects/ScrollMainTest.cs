using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace microArray.test_projects
{
	namespace scrolling
	{
		public class ScrollMainTest : System.Windows.Forms.Form
		{
			private System.Windows.Forms.VScrollBar ICScrollBar;
			/// <summary>
			/// Required designer variable.
			/// </summary>
			private System.ComponentModel.Container components = null;

			public ScrollMainTest()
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
				this.ICScrollBar = new System.Windows.Forms.VScrollBar();
				this.SuspendLayout();
				// 
				// ICScrollBar
				// 
				this.ICScrollBar.Dock = System.Windows.Forms.DockStyle.Right;
				this.ICScrollBar.Location = new System.Drawing.Point(276, 0);
				this.ICScrollBar.Name = "ICScrollBar";
				this.ICScrollBar.Size = new System.Drawing.Size(16, 273);
				this.ICScrollBar.TabIndex = 0;
				this.ICScrollBar.Scroll += new System.Windows.Forms.ScrollEventHandler(this.ICScrollBar_Scroll);
				// 
				// ScrollMainTest
				// 
				this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
				this.ClientSize = new System.Drawing.Size(292, 273);
				this.Controls.Add(this.ICScrollBar);
				this.Name = "ScrollMainTest";
				this.Text = "ScrollMainTest";
				this.ResumeLayout(false);

			}
			#endregion

			/// <summary>
			/// Attached to Scroll in InitializeComponent but has an empty body.
			/// </summary>
			private void ICScrollBar_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
			{
			}

			/// <summary>
			/// Shows the scroll bar's current value. InitializeComponent never attaches this
			/// handler to KeyUp, so it runs only if it is subscribed elsewhere.
			/// </summary>
			private void ICScrollBar_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
			{
				MessageBox.Show(ICScrollBar.Value.ToString());
			}
		}
	}
}
