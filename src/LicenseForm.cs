using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data.OleDb;

namespace microArray
{
	/// <summary>
	/// Summary description for LicenseForm.
	/// </summary>
	public class LicenseForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.GroupBox ICGroupBox1;
		private System.Windows.Forms.Button ICButtonSubmit;
		private System.Windows.Forms.CheckBox ICCheckBoxEvaluate;
		private System.Windows.Forms.TextBox ICTextBoxLicense;
		private System.Windows.Forms.Label ICLabelLicense;
		private System.Windows.Forms.Label ICLabelInfo;
		private System.Windows.Forms.Button ICButtonCancel;

		// The hook to the main form object.
		MainForm objMainForm;
		/// <summary>
		/// No designer code here adds to this container, so it stays null and Dispose skips it.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Constructor of the license form that accepts a hook to the MainForm object.
		/// </summary>
		/// <param name="objMainForm_in">an intialized MainForm object</param>
		public LicenseForm(MainForm objMainForm_in)
		{
			// pass in the current mainform object
			objMainForm = objMainForm_in;

			// run form generated code for the
			// windows form designer to link form objects
			InitializeComponent();
		}

		/// <summary>
		/// Disposes of the form and it's contained objects.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// if the form has a container list then
			// run the dispose method on components
			if( disposing )
			{ if ( components != null )
			  { 	components.Dispose(); 
			  }
			}
			// call dispose on the base object
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for windows form designer support: initializes all
		/// the variables including the controls used.
		/// </summary>
		private void InitializeComponent()
		{
			this.ICGroupBox1 = new System.Windows.Forms.GroupBox();
			this.ICTextBoxLicense = new System.Windows.Forms.TextBox();
			this.ICCheckBoxEvaluate = new System.Windows.Forms.CheckBox();
			this.ICLabelLicense = new System.Windows.Forms.Label();
			this.ICLabelInfo = new System.Windows.Forms.Label();
			this.ICButtonSubmit = new System.Windows.Forms.Button();
			this.ICButtonCancel = new System.Windows.Forms.Button();
			this.ICGroupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// ICGroupBox1
			// 
			this.ICGroupBox1.Controls.Add(this.ICButtonCancel);
			this.ICGroupBox1.Controls.Add(this.ICTextBoxLicense);
			this.ICGroupBox1.Controls.Add(this.ICCheckBoxEvaluate);
			this.ICGroupBox1.Controls.Add(this.ICLabelLicense);
			this.ICGroupBox1.Controls.Add(this.ICLabelInfo);
			this.ICGroupBox1.Controls.Add(this.ICButtonSubmit);
			this.ICGroupBox1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.ICGroupBox1.Location = new System.Drawing.Point(0, 4);
			this.ICGroupBox1.Name = "ICGroupBox1";
			this.ICGroupBox1.Size = new System.Drawing.Size(670, 192);
			this.ICGroupBox1.TabIndex = 0;
			this.ICGroupBox1.TabStop = false;
			this.ICGroupBox1.Text = "Micro-array License";
			// 
			// ICTextBoxLicense
			// 
			this.ICTextBoxLicense.Location = new System.Drawing.Point(132, 80);
			this.ICTextBoxLicense.Name = "ICTextBoxLicense";
			this.ICTextBoxLicense.Size = new System.Drawing.Size(220, 21);
			this.ICTextBoxLicense.TabIndex = 1;
			this.ICTextBoxLicense.Text = "";
			// 
			// ICCheckBoxEvaluate
			// 
			this.ICCheckBoxEvaluate.Location = new System.Drawing.Point(136, 108);
			this.ICCheckBoxEvaluate.Name = "ICCheckBoxEvaluate";
			this.ICCheckBoxEvaluate.Size = new System.Drawing.Size(158, 24);
			this.ICCheckBoxEvaluate.TabIndex = 2;
			this.ICCheckBoxEvaluate.Text = "Evaluation Copy";
			this.ICCheckBoxEvaluate.CheckedChanged += new System.EventHandler(this.ICCheckBoxEvaluate_CheckedChanged);
			// 
			// ICLabelLicense
			// 
			this.ICLabelLicense.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.ICLabelLicense.Location = new System.Drawing.Point(6, 78);
			this.ICLabelLicense.Name = "ICLabelLicense";
			this.ICLabelLicense.Size = new System.Drawing.Size(128, 23);
			this.ICLabelLicense.TabIndex = 0;
			this.ICLabelLicense.Text = "Please enter the license:";
			this.ICLabelLicense.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// ICLabelInfo
			// 
			this.ICLabelInfo.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.ICLabelInfo.Location = new System.Drawing.Point(6, 20);
			this.ICLabelInfo.Name = "ICLabelInfo";
			this.ICLabelInfo.Size = new System.Drawing.Size(356, 56);
			this.ICLabelInfo.TabIndex = 0;
			this.ICLabelInfo.Text = "Please enter the license or select the evaluation to evaluate the software.  The" +
				" software will expire in 30 days.";
			this.ICLabelInfo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// ICButtonSubmit
			// 
			this.ICButtonSubmit.BackColor = System.Drawing.Color.LightSteelBlue;
			this.ICButtonSubmit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.ICButtonSubmit.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.ICButtonSubmit.ForeColor = System.Drawing.Color.Navy;
			this.ICButtonSubmit.Location = new System.Drawing.Point(216, 134);
			this.ICButtonSubmit.Name = "ICButtonSubmit";
			this.ICButtonSubmit.Size = new System.Drawing.Size(78, 23);
			this.ICButtonSubmit.TabIndex = 3;
			this.ICButtonSubmit.Text = "Submit";
			this.ICButtonSubmit.Click += new System.EventHandler(this.ICButtonSubmit_Click);
			// 
			// ICButtonCancel
			// 
			this.ICButtonCancel.BackColor = System.Drawing.Color.LightSteelBlue;
			this.ICButtonCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.ICButtonCancel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.ICButtonCancel.ForeColor = System.Drawing.Color.Navy;
			this.ICButtonCancel.Location = new System.Drawing.Point(134, 134);
			this.ICButtonCancel.Name = "ICButtonCancel";
			this.ICButtonCancel.Size = new System.Drawing.Size(80, 23);
			this.ICButtonCancel.TabIndex = 4;
			this.ICButtonCancel.Text = "Cancel";
			this.ICButtonCancel.Click += new System.EventHandler(this.ICButtonCancel_Click);
			// 
			// LicenseForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.BackColor = System.Drawing.Color.LightSteelBlue;
			this.ClientSize = new System.Drawing.Size(364, 166);
			this.Controls.Add(this.ICGroupBox1);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.ForeColor = System.Drawing.Color.Navy;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "LicenseForm";
			this.Text = "Licensing";
			this.TopMost = true;
			this.ICGroupBox1.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		/// <summary>
		/// Fills in the license text box with "EVALUATION" if the check is checked.
		/// </summary>
		/// <param name="sender">the object that calls the handler</param>
		/// <param name="e">the determining event e</param>
		private void ICCheckBoxEvaluate_CheckedChanged(object sender, System.EventArgs e)
		{
			// check to see if the form is in evaluation mode
			if(ICCheckBoxEvaluate.Checked)
			{	ICTextBoxLicense.Text = "EVALUATION";
			}
		}

		/// <summary>
		/// Submits the license information, the license file is encrypted for security reasons.
		/// </summary>
		/// <param name="sender">the object that calls the handler</param>
		/// <param name="e">the determining event e</param>
		private void ICButtonSubmit_Click(object sender, System.EventArgs e)
		{
			// get the name of the license file from the main form object 
                		string sYLicenseFilename =  objMainForm.getDataDirectory() + "/license.enc";

			//Check to see if the evaluate checkbox is checked and modify the license text box if this is so.
			if(ICCheckBoxEvaluate.Checked)
			{	ICTextBoxLicense.Text = "EVALUATION";}

			// see if they are en evaluation copy to check for expiration
			if(!ICTextBoxLicense.Text.ToUpper().Equals("EVALUATION"))
			{	// get the license number
			    	// Only the "EVALUATION" test ignores case. The key goes to CheckLicense
			    	// exactly as typed, with no trimming.
			    	string  sYLicenseNumber = ICTextBoxLicense.Text;

				// check to see if it is a license number that conforms to the given standards
				if( !objMainForm.CheckLicense( sYLicenseNumber ) )
                				{	// license number is not correct
                    				MessageBox.Show("The license you have entered is invalid.  Please contact Northwind Genomics customer service at www.northwind-genomics.example for help.");
                    				ICTextBoxLicense.Text = ""; 
                    				return;
      				}
				else
                				{    // call the enable license in the main form object
                    				// The license is enabled before the file is written. If the
                    				// write throws, the license stays enabled for this session but
                    				// nothing is saved.
                    				objMainForm.EnableLicense();
                     			}
			}
			else // must be evaluation copy, check date of evaluation mode
			{	// check to see if evaluation date has expired
			    	// The evaluation period is counted from the data directory's creation time,
			    	// not from the first submit. Comparing with Today (midnight) still accepts day
			    	// 30 and rejects from day 31: a folder created 31 days ago gives a limit of
			    	// yesterday, which is before today.
			    	if(System.IO.Directory.GetCreationTime(objMainForm.getDataDirectory()).AddDays(30) < System.DateTime.Today)
			    	{ 	// evaluation is expired, write message and
			        // uncheck and disable the box
                    			MessageBox.Show("The license has expired.  Please enter a valid license before continue using this software.");
                    			// Unchecking does not refill the text, because the CheckedChanged
                    			// handler writes "EVALUATION" only when the box is checked.
                    			ICCheckBoxEvaluate.Checked = false;
                    			// Disabling the box stops evaluation from being picked again while
                    			// this dialog is open, so only a key can get past it.
                    			ICCheckBoxEvaluate.Enabled = false;
                    			ICTextBoxLicense.Text = "";
                    			return;
			    	} 
			    	else
			    	{ 	// call the enable license in the main form object
           			 	// The same ordering applies here: the license is enabled before the file
           			 	// is written.
           			 	objMainForm.EnableLicense();
			    	}
			}

			// write out the encrypted license file
			System.IO.StreamWriter myLicenseFile = new System.IO.StreamWriter( sYLicenseFilename );
			// On the evaluation path the text is the word "EVALUATION", so the file records
			// evaluation rather than a key. Typed lowercase, that word is stored in the case it
			// was typed, because ToUpper is used only in the comparison.
			myLicenseFile.WriteLine( objMainForm.Encrypt( ICTextBoxLicense.Text ));
			// Close flushes the buffered line to disk. Without it the file could stay empty.
			myLicenseFile.Close();
			myLicenseFile=null;
			// all done close the form
			Close();
		}

		/// <summary>
		/// Cancel this event in the license form.
		/// </summary>
		/// <param name="sender">the object that calls the handler</param>
		/// <param name="e">the determining event e</param>
		private void ICButtonCancel_Click(object sender, System.EventArgs e)
		{	// closes the license form without saving info
			// get out of this form
			Close();		}
	}
}
