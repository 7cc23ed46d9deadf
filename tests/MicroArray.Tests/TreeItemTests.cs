using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using microArray;
using Xunit;

namespace MicroArray.Tests
{
	/// <summary>
	/// The experiment tree's items, the tools, the licence and the About box, through MainForm's
	/// own handlers.
	/// </summary>
	public class TreeItemTests
	{
		static MainForm StartWithTwoExperiments()
		{
			return Harness.Start(d =>
			{
				Harness.WriteMapFile(d, "m.map", new[] { "g1", "alpha", "first gene" }, new[] { "g2", "beta", "second gene" });
				Harness.WriteDataFile(d, "Exp1", "treated", "1.dat", "m.map", new double[] { 1, 2 });
				Harness.WriteDataFile(d, "Exp1", "gene-list", "list1", "m.map", new double[] { 1, 2 });
				Harness.WriteDataFile(d, "Exp2", "treated", "1.dat", "(none)", new double[] { 3 });
			});
		}

		[Fact]
		public void InfoShowsTheFileHeader()
		{
			MainForm objForm = StartWithTwoExperiments();
			Harness.Select(objForm, "Exp1/treated/1.dat");
			string strShown = null;
			Harness.Messages(() => Harness.Click(objForm, "Info_Click"), f =>
			{
				strShown = Harness.Get<TextBox>(f, "ICTextBoxInfo").Text;
				f.Close();
			});
			Assert.Contains("MapFile=m.map", strShown);
			Assert.Contains("Treatment=Normalization (mean option)", strShown);
			objForm.Close();
		}

		[Fact]
		public void RenameMovesAnExperimentOrAFileAndRefusesATakenName()
		{
			MainForm objForm = StartWithTwoExperiments();
			TreeView objTree = Harness.Get<TreeView>(objForm, "ICTreeView");
			string strExperiments = Path.Combine(Harness.DataDir, "experiments");

			Harness.Select(objForm, "Exp1/treated/1.dat");
			Harness.Click(objForm, "Rename_Click");
			Harness.Call(objForm, "ICTreeView_AfterLabelEdit", objTree, new NodeLabelEditEventArgs(objTree.SelectedNode, "7.dat"));
			Assert.True(File.Exists(Path.Combine(strExperiments, "Exp1", "treated", "7.dat")));

			Harness.Select(objForm, "Exp2");
			List<string> lstMessages = Harness.Messages(() => Harness.Call(objForm, "ICTreeView_AfterLabelEdit", objTree, new NodeLabelEditEventArgs(objTree.SelectedNode, "Exp1")));
			Assert.Equal(new[] { "Exp1 already exists.  Please choose another name" }, lstMessages.ToArray());
			Assert.True(File.Exists(Path.Combine(strExperiments, "Exp2", "treated", "1.dat")));

			Harness.Call(objForm, "ICTreeView_AfterLabelEdit", objTree, new NodeLabelEditEventArgs(objTree.SelectedNode, "Exp3"));
			Assert.True(File.Exists(Path.Combine(strExperiments, "Exp3", "treated", "1.dat")));
			Assert.False(Directory.Exists(Path.Combine(strExperiments, "Exp2")));
			objForm.Close();
		}

		[Fact]
		public void DeleteRemovesAFileOrAWholeExperimentOnceConfirmed()
		{
			MainForm objForm = StartWithTwoExperiments();
			string strExperiments = Path.Combine(Harness.DataDir, "experiments");

			Harness.Select(objForm, "Exp1/gene-list/list1");
			List<string> lstMessages = Harness.Messages(() => Harness.Click(objForm, "Delete_Click"), null, DialogResult.Yes);
			Assert.Equal(new[] { "Are you sure you want to delete this file?" }, lstMessages.ToArray());
			Assert.False(File.Exists(Path.Combine(strExperiments, "Exp1", "gene-list", "list1")));
			Assert.True(File.Exists(Path.Combine(strExperiments, "Exp1", "treated", "1.dat")));

			Harness.Select(objForm, "Exp2");
			Harness.Messages(() => Harness.Click(objForm, "Delete_Click"), null, DialogResult.No);
			Assert.True(Directory.Exists(Path.Combine(strExperiments, "Exp2")));
			lstMessages = Harness.Messages(() => Harness.Click(objForm, "Delete_Click"), null, DialogResult.Yes);
			Assert.Equal(new[] { "Are you sure you want to delete this experiment?" }, lstMessages.ToArray());
			Assert.False(Directory.Exists(Path.Combine(strExperiments, "Exp2")));
			Assert.Single(Harness.Get<TreeView>(objForm, "ICTreeView").Nodes);
			objForm.Close();
		}

		[Fact]
		public void ExportCopiesTheExperimentIntoTheChosenFolder()
		{
			MainForm objForm = StartWithTwoExperiments();
			string strTarget = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
			Directory.CreateDirectory(strTarget);
			Harness.Select(objForm, "Exp1");
			List<string> lstMessages = Harness.Messages(() => Harness.Click(objForm, "ExportLab_Click"), f => Harness.Choose(f, strTarget));
			Assert.True(File.Exists(Path.Combine(strTarget, "Exp1", "treated", "1.dat")));
			Assert.True(File.Exists(Path.Combine(strTarget, "Exp1", "gene-list", "list1")));
			Assert.Equal("Experiment 'Exp1' has been copied to " + strTarget + "/Exp1", lstMessages[0]);
			objForm.Close();
		}

		[Fact]
		public void CustomizeOutputWritesTheChosenColumnsWithTheMapColumns()
		{
			MainForm objForm = StartWithTwoExperiments();
			string strOut = Path.Combine(Harness.DataDir, "out.txt");
			Harness.Select(objForm, "Exp1/treated/1.dat");
			Harness.Messages(() => Harness.Click(objForm, "CustomizeOutput_Click"), f =>
			{
				if (f.GetType().Name == "CustomOutputForm")
				{
					Harness.Get<CheckBox>(f, "ICMap1").Checked = true;
					Harness.Get<CheckBox>(f, "ICMap2").Checked = true;
					Harness.Get<CheckBox>(f, "ICMap4").Checked = true;
					Harness.Press(f, "Save Output");
				}
				else
				{
					Harness.Choose(f, strOut);
				}
			});
			string[] arrLines = File.ReadAllLines(strOut);
			Assert.Equal("Unique ID\tGene Name\tDescription", arrLines[0].TrimStart('\uFEFF'));
			Assert.Equal("g2\tbeta\tsecond gene", arrLines[2]);
			objForm.Close();
		}

		[Fact]
		public void UpdateMapFileRewritesTheHeadersOfTheExperimentsFiles()
		{
			MainForm objForm = StartWithTwoExperiments();
			Harness.WriteMapFile(Harness.DataDir, "n.map", new[] { "g1", "a", "b" });
			Harness.Select(objForm, "Exp1");
			Harness.Click(objForm, "UpdateMapFile_Click");
			Form objUpdate = Application.OpenForms[Application.OpenForms.Count - 1];
			Harness.Get<ComboBox>(objUpdate, "ICComboGeneType").SelectedItem = "(none)";
			Harness.Get<ComboBox>(objUpdate, "ICComboMapFile").SelectedItem = "n.map";
			List<string> lstMessages = Harness.Messages(() => Harness.Press(objUpdate, "Update Now"));
			Assert.Equal(new[] { "Information Updated" }, lstMessages.ToArray());
			foreach (string strFile in new[] { "treated/1.dat", "gene-list/list1" })
			{
				string strHeader = File.ReadAllLines(Path.Combine(Harness.DataDir, "experiments", "Exp1", strFile))[0];
				Assert.StartsWith("MapFile=n.map\tGeneType=(none)\t", strHeader);
			}
			objForm.Close();
		}

		[Fact]
		public void RemoveGenomeFilesRefusesAMapFileInUseAndRemovesAnUnusedOne()
		{
			MainForm objForm = StartWithTwoExperiments();
			Harness.WriteMapFile(Harness.DataDir, "unused.map", new[] { "g1", "a", "b" });
			Harness.Click(objForm, "ICMenuItemRemoveMapFile_Click");
			Form objRemove = Application.OpenForms[Application.OpenForms.Count - 1];
			ComboBox objMaps = Harness.Get<ComboBox>(objRemove, "ICComboMapFile");

			objMaps.SelectedItem = "m.map";
			List<string> lstMessages = Harness.Messages(() => Harness.Get<Button>(objRemove, "ICButtonDeleteMapFile").PerformClick(), null, DialogResult.Yes);
			Assert.StartsWith("Error!  The following experiments have a reference to this file.", lstMessages[0]);
			Assert.True(File.Exists(Path.Combine(Harness.DataDir, "MapFile", "m.map")));

			objMaps.SelectedItem = "unused.map";
			Harness.Messages(() => Harness.Get<Button>(objRemove, "ICButtonDeleteMapFile").PerformClick(), null, DialogResult.Yes);
			Assert.False(File.Exists(Path.Combine(Harness.DataDir, "MapFile", "unused.map")));
			objRemove.Close();
			objForm.Close();
		}

		[Fact]
		public void AnExpiredTrialDisablesTheTreeAndTheLicenceFormRefusesABadKeyAndEvaluation()
		{
			List<string> lstMessages = new List<string>();
			MainForm objForm = null;
			lstMessages = Harness.Messages(() => objForm = Harness.Start(d =>
			{
				Directory.CreateDirectory(Path.Combine(d, "tmp"));
				Directory.SetLastWriteTime(d, DateTime.Now.AddDays(-40));
			}), f =>
			{
				Harness.Get<TextBox>(f, "ICTextBoxLicense").Text = "not-a-key";
				Harness.Press(f, "Submit");
				Harness.Get<CheckBox>(f, "ICCheckBoxEvaluate").Checked = true;
				Harness.Press(f, "Submit");
				Assert.False(Harness.Get<CheckBox>(f, "ICCheckBoxEvaluate").Enabled);
				f.Close();
			});
			Assert.Equal("The license has expired or corrupted.  Please enter a valid license before continue using this software.", lstMessages[0]);
			Assert.StartsWith("The license you have entered is invalid.", lstMessages[1]);
			Assert.Equal("The license has expired.  Please enter a valid license before continue using this software.", lstMessages[2]);
			Assert.False(File.Exists(Path.Combine(Harness.DataDir, "license.enc")));
			Assert.True(Harness.Get<bool>(objForm, "blnLicenseDisabled"));
			objForm.Close();
		}

		[Fact]
		public void EvaluationInsideTheTrialIsStoredAndHoldsUntilItEnds()
		{
			// a licence file the check refuses brings the form up inside the trial
			MainForm objForm = null;
			Harness.Messages(() => objForm = Harness.Start(d => File.WriteAllText(Path.Combine(d, "license.enc"), "refused\n")), f =>
			{
				// read again just before the write, as when no collection has freed the check's reader
				Harness.Call(Harness.Get<MainForm>(f, "objMainForm"), "ReadFromRegistry", "MICROARRAY");
				Harness.Get<CheckBox>(f, "ICCheckBoxEvaluate").Checked = true;
				try { Harness.Press(f, "Submit"); } catch (IOException) { f.Close(); }
			});
			Assert.Equal("EVALUATION", Harness.Call(objForm, "ReadFromRegistry", "MICROARRAY"));
			objForm.Close();

			// the next start inside the 30 days shows no licence form; past them it asks again
			Func<MainForm> restart = () => { MainForm o = new MainForm(); o.Show(); Application.DoEvents(); return o; };
			bool blnShown = false;
			List<string> lstMessages = Harness.Messages(() => objForm = restart(), f => { blnShown = true; f.Close(); });
			Assert.Empty(lstMessages);
			Assert.False(blnShown);
			Assert.False(Harness.Get<bool>(objForm, "blnLicenseDisabled"));
			objForm.Close();

			Directory.SetLastWriteTime(Harness.DataDir, DateTime.Now.AddDays(-40));
			lstMessages = Harness.Messages(() => objForm = restart(), f =>
			{
				Harness.Get<TextBox>(f, "ICTextBoxLicense").Text = "not-a-key";
				Harness.Press(f, "Submit");
				Harness.Press(f, "Cancel");
			});
			Assert.Equal("The license has expired.  Please enter a valid license before continue using this software.", lstMessages[0]);
			Assert.StartsWith("The license you have entered is invalid.", lstMessages[1]);
			Assert.True(Harness.Get<bool>(objForm, "blnLicenseDisabled"));
			Assert.Equal("EVALUATION", Harness.Call(objForm, "ReadFromRegistry", "MICROARRAY"));
			objForm.Close();
		}

		[Fact]
		public void AboutOpensTheWelcomeBoxThatAClickCloses()
		{
			MainForm objForm = StartWithTwoExperiments();
			bool blnShown = false;
			Harness.Messages(() => Harness.Click(objForm, "menuItemAbout_Click"), f =>
			{
				blnShown = f is WelcomeForm && Harness.Get<PictureBox>(f, "ICPictureBoxWelcome").Image != null;
				Harness.Call(f, "ICBtnClose_Click", f, EventArgs.Empty);
			});
			Assert.True(blnShown);
			objForm.Close();
		}

		[Fact]
		public void ViewMenuHidesAndShowsTheToolbarAndTheTree()
		{
			MainForm objForm = StartWithTwoExperiments();
			Control objTree = Harness.Get<Control>(objForm, "ICGroupBoxExperiments");
			Control objToolbar = Harness.Get<Control>(objForm, "ICToolBarMain");
			Harness.Click(objForm, "menuItemShowExperiments_Click");
			Harness.Click(objForm, "menuItemShowToolBar_Click");
			Assert.False(objTree.Visible);
			Assert.False(objToolbar.Visible);
			Harness.Click(objForm, "menuItemShowExperiments_Click");
			Harness.Click(objForm, "menuItemShowToolBar_Click");
			Assert.True(objTree.Visible);
			Assert.True(objToolbar.Visible);

			// the toolbar's Show Tree button toggles the tree the same way
			ToolBarButton objShowTree = Harness.Get<ToolBarButton>(objForm, "ICToolBarButtonShowTree");
			objShowTree.Pushed = false;
			Harness.Call(objForm, "ICToolBarMain_ButtonClick", objForm, new ToolBarButtonClickEventArgs(objShowTree));
			Assert.False(objTree.Visible);
			Assert.Equal("Show Experiments", Harness.Get<MenuItem>(objForm, "menuItemShowExperiments").Text);
			objForm.Close();
		}
	}
}
