/*
 * Drives MainForm through its own event handlers by way of Harness, on a data folder built before
 * the form starts. It checks the messages shown and the files and folders changed on disk. Modal
 * forms and message boxes are handled inside Harness.Messages callbacks, which fill them in and
 * close or answer them so the triggering click can return. Each test closes its MainForm at the
 * end. The licence tests also rely on the data folder's last write time and on a value stored and
 * read back through ReadFromRegistry.
 */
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
		/// <summary>
		/// Both Exp1 files use m.map, which holds g1 and g2, with ratios 1 and 2. Exp2's single
		/// treated file has no map file and one ratio of 3.
		/// </summary>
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
			// The callback gets the info form the click opens; reading it and then closing it lets
			// the click return.
			Harness.Messages(() => Harness.Click(objForm, "Info_Click"), f =>
			{
				strShown = Harness.Get<TextBox>(f, "ICTextBoxInfo").Text;
				f.Close();
			});
			Assert.Contains("MapFile=m.map", strShown);
			Assert.Contains("Treatment=Normalization (mean option)", strShown);
			objForm.Close();
		}

		/// <summary>
		/// Tree > Rename on the node at strPath, then strName typed into the tree's own edit box
		/// and Enter pressed; returns the messages shown.
		/// </summary>
		static List<string> Rename(MainForm objForm, string strPath, string strName)
		{
			TreeView objTree = Harness.Get<TreeView>(objForm, "ICTreeView");
			Harness.Select(objForm, strPath);
			Harness.Click(objForm, "Rename_Click");
			// Lets the tree open its label editor before its edit box is looked up.
			Application.DoEvents();
			TextBox objEditBox = Harness.Get<TextBox>(objTree, "edit_text_box");
			Assert.True(objEditBox.Visible && objTree.SelectedNode.IsEditing, "the label editor closed");
			objEditBox.Text = strName;
			// Enter on the tree's edit box commits the new label; any messages raised while it
			// does so are returned.
			return Harness.Messages(() => Harness.Call(objEditBox, "OnKeyDown", new KeyEventArgs(Keys.Enter)));
		}

		[Fact]
		public void RenameMovesAnExperimentOrAFileAndRefusesATakenName()
		{
			MainForm objForm = StartWithTwoExperiments();
			string strExperiments = Path.Combine(Harness.DataDir, "experiments");

			// A file rename shows no message and moves the file on disk. The following Select
			// confirms the tree node took the new name.
			Assert.Empty(Rename(objForm, "Exp1/treated/1.dat", "7.dat"));
			Assert.True(File.Exists(Path.Combine(strExperiments, "Exp1", "treated", "7.dat")));
			Harness.Select(objForm, "Exp1/treated/7.dat");

			// A taken name is refused with one message, and Exp2's files stay where they were.
			Assert.Equal(new[] { "Exp1 already exists.  Please choose another name" }, Rename(objForm, "Exp2", "Exp1").ToArray());
			Assert.True(File.Exists(Path.Combine(strExperiments, "Exp2", "treated", "1.dat")));
			Harness.Select(objForm, "Exp2");

			// An experiment rename moves its whole folder, subfolders included, and the old folder
			// is gone.
			Rename(objForm, "Exp2", "Exp3");
			Assert.True(File.Exists(Path.Combine(strExperiments, "Exp3", "treated", "1.dat")));
			Assert.False(Directory.Exists(Path.Combine(strExperiments, "Exp2")));
			Harness.Select(objForm, "Exp3/treated/1.dat");
			objForm.Close();
		}

		[Fact]
		public void DeleteRemovesAFileOrAWholeExperimentOnceConfirmed()
		{
			MainForm objForm = StartWithTwoExperiments();
			string strExperiments = Path.Combine(Harness.DataDir, "experiments");

			Harness.Select(objForm, "Exp1/gene-list/list1");
			// DialogResult.Yes answers the confirmation box. Only the gene list goes; the treated
			// file beside it stays.
			List<string> lstMessages = Harness.Messages(() => Harness.Click(objForm, "Delete_Click"), null, DialogResult.Yes);
			Assert.Equal(new[] { "Are you sure you want to delete this file?" }, lstMessages.ToArray());
			Assert.False(File.Exists(Path.Combine(strExperiments, "Exp1", "gene-list", "list1")));
			Assert.True(File.Exists(Path.Combine(strExperiments, "Exp1", "treated", "1.dat")));

			Harness.Select(objForm, "Exp2");
			// Answering No leaves the experiment folder untouched.
			Harness.Messages(() => Harness.Click(objForm, "Delete_Click"), null, DialogResult.No);
			Assert.True(Directory.Exists(Path.Combine(strExperiments, "Exp2")));
			lstMessages = Harness.Messages(() => Harness.Click(objForm, "Delete_Click"), null, DialogResult.Yes);
			Assert.Equal(new[] { "Are you sure you want to delete this experiment?" }, lstMessages.ToArray());
			Assert.False(Directory.Exists(Path.Combine(strExperiments, "Exp2")));
			// Only Exp1 is left as a top-level node.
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
			// Harness.Choose supplies the target folder to the dialog the export opens.
			List<string> lstMessages = Harness.Messages(() => Harness.Click(objForm, "ExportLab_Click"), f => Harness.Choose(f, strTarget));
			Assert.True(File.Exists(Path.Combine(strTarget, "Exp1", "treated", "1.dat")));
			Assert.True(File.Exists(Path.Combine(strTarget, "Exp1", "gene-list", "list1")));
			// The message joins the target and the experiment name with a forward slash.
			Assert.Equal("Experiment 'Exp1' has been copied to " + strTarget + "/Exp1", lstMessages[0]);
			objForm.Close();
		}

		/// <summary>
		/// Customize Output of the tree's file at strPath with the boxes ICMapN ticked; returns the
		/// lines saved.
		/// </summary>
		static string[] CustomizeOutput(MainForm objForm, string strPath, params int[] arrBoxes)
		{
			// A fresh random file name under the data folder keeps each call's output separate.
			string strOut = Path.Combine(Harness.DataDir, Path.GetRandomFileName());
			Harness.Select(objForm, strPath);
			Harness.Messages(() => Harness.Click(objForm, "CustomizeOutput_Click"), f =>
			{
				// The callback sees the column chooser first and the save dialog after it, told
				// apart by type name.
				if (f.GetType().Name == "CustomOutputForm")
				{
					foreach (int n in arrBoxes)
						Harness.Get<CheckBox>(f, "ICMap" + n).Checked = true;
					Harness.Press(f, "Save Output");
				}
				else
				{
					Harness.Choose(f, strOut);
				}
			});
			return File.ReadAllLines(strOut);
		}

		[Fact]
		public void CustomizeOutputWritesTheChosenColumnsWithTheMapColumns()
		{
			MainForm objForm = StartWithTwoExperiments();
			string[] arrLines = CustomizeOutput(objForm, "Exp1/treated/1.dat", 1, 2, 4);
			// A leading U+FEFF byte order mark is stripped before comparing. Boxes 1, 2 and 4 give
			// the three map columns.
			Assert.Equal("Unique ID\tGene Name\tDescription", arrLines[0].TrimStart('\uFEFF'));
			Assert.Equal("g2\tbeta\tsecond gene", arrLines[2]);
			objForm.Close();
		}

		[Fact]
		public void CustomizeOutputOfAGeneListWritesEachGenesOwnValuesFromEachTreatedFile()
		{
			MainForm objForm = Harness.Start(d =>
			{
				Harness.WriteMapFile(d, "m.map", new[] { "g1", "a", "b" }, new[] { "g2", "c", "d" }, new[] { "g3", "e", "f" });
				Harness.WriteDataFile(d, "Plain", "treated", "1.dat", "(none)", new double[] { 1, 2, 3 });
				// with replicate groups: treated-1/, treated-2/ and no treated/
				Harness.WriteDataFile(d, "Groups", "treated-1", "1.dat", "m.map", new double[] { 1, 2, 3 });
				Harness.WriteDataFile(d, "Groups", "treated-2", "2.dat", "m.map", new double[] { 4, 5, 6 });
				foreach (string strFile in new[] { "Plain/treated/1.dat", "Groups/treated-1/1.dat" })
				{
					// a gene-list of g3 and g2, in that order
					string[] arrRows = File.ReadAllLines(Path.Combine(d, "experiments", strFile));
					string strDir = Path.Combine(d, "experiments", strFile.Split('/')[0], "gene-list");
					Directory.CreateDirectory(strDir);
					// Keeps the header line, then the file's g3 and g2 rows, so the list's order
					// differs from the treated file's.
					File.WriteAllLines(Path.Combine(strDir, "list"), new[] { arrRows[0], arrRows[3], arrRows[2] });
				}
			});
			string[] arrLines = CustomizeOutput(objForm, "Plain/gene-list/list", 17, 18, 19, 20);
			// Rows follow the list's order, g3 before g2. Each row carries that gene's own values,
			// not those of the treated row in the same position.
			Assert.Equal(new[] { "g3\t3000\t1000\t3\t0", "g2\t2000\t1000\t2\t0" }, new[] { arrLines[1], arrLines[2] });

			arrLines = CustomizeOutput(objForm, "Groups/gene-list/list", 1, 19);
			// Columns are found by header name, so the test does not depend on their order.
			List<string> lstHead = new List<string>(arrLines[0].Split('\t'));
			string[] arrG3 = arrLines[1].Split('\t');
			// With replicate groups, each treated file gets its own ratio column named after it:
			// g3 has 3 in 1.dat and 6 in 2.dat.
			Assert.Equal(new[] { "g3", "3", "6" }, new[] { arrG3[0], arrG3[lstHead.IndexOf("Ratio (1.dat)")], arrG3[lstHead.IndexOf("Ratio (2.dat)")] });
			objForm.Close();
		}

		[Fact]
		public void UpdateMapFileRewritesTheHeadersOfTheExperimentsFiles()
		{
			MainForm objForm = StartWithTwoExperiments();
			// The new map file is written after the form started, into the same data folder.
			Harness.WriteMapFile(Harness.DataDir, "n.map", new[] { "g1", "a", "b" });
			Harness.Select(objForm, "Exp1");
			Harness.Click(objForm, "UpdateMapFile_Click");
			// The click returns with the update form still open, so that form is taken as the last
			// one in Application.OpenForms.
			Form objUpdate = Application.OpenForms[Application.OpenForms.Count - 1];
			Harness.Get<ComboBox>(objUpdate, "ICComboGeneType").SelectedItem = "(none)";
			Harness.Get<ComboBox>(objUpdate, "ICComboMapFile").SelectedItem = "n.map";
			List<string> lstMessages = Harness.Messages(() => Harness.Press(objUpdate, "Update Now"));
			Assert.Equal(new[] { "Information Updated" }, lstMessages.ToArray());
			foreach (string strFile in new[] { "treated/1.dat", "gene-list/list1" })
			{
				string strHeader = File.ReadAllLines(Path.Combine(Harness.DataDir, "experiments", "Exp1", strFile))[0];
				// Both the treated file's header and the gene list's header now begin with the new
				// map file and genome type.
				Assert.StartsWith("MapFile=n.map\tGeneType=(none)\t", strHeader);
			}
			objForm.Close();
		}

		[Fact]
		public void RemoveGenomeFilesRefusesAMapFileOrGenomeTypeInUseAndRemovesAnUnusedOne()
		{
			MainForm objForm = Harness.Start(d =>
			{
				foreach (string strMap in new[] { "m.map", "g.map", "unused.map" })
					Harness.WriteMapFile(d, strMap, new[] { "g1", "a", "b" });
				Harness.WriteDataFile(d, "Exp1", "treated", "1.dat", "m.map", new double[] { 1 });
				// with replicate groups: treated-1/ and no treated/ nor treated/1.dat; genome type gt
				string strFile = Path.Combine(d, "experiments", "Exp2", "treated-1", "2.dat");
				Harness.WriteDataFile(d, "Exp2", "treated-1", "2.dat", "g.map", new double[] { 1 });
				// The genome type reaches the header by editing the written text; the gt file
				// created below makes it a known type.
				File.WriteAllText(strFile, File.ReadAllText(strFile).Replace("GeneType=", "GeneType=gt"));
				File.WriteAllText(Path.Combine(d, "GeneType", "gt"), "");
				File.WriteAllText(Path.Combine(d, "GeneType", "unused"), "");
			});
			Harness.Click(objForm, "ICMenuItemRemoveMapFile_Click");
			Form objRemove = Application.OpenForms[Application.OpenForms.Count - 1];
			// Selects the item in the matching combo box, presses the matching delete button,
			// answers Yes to any confirmation, and returns the first message.
			Func<string, string, string> Delete = (strKind, strItem) =>
			{
				Harness.Get<ComboBox>(objRemove, strKind == "MapFile" ? "ICComboMapFile" : "ICComboGeneType").SelectedItem = strItem;
				return Harness.Messages(() => Harness.Get<Button>(objRemove, strKind == "MapFile" ? "ICButtonDeleteMapFile" : "ICButtonDeleteGenomeType").PerformClick(), null, DialogResult.Yes)[0];
			};

			// A map file in use is refused with a message ending in a newline and the experiment
			// that uses it.
			Assert.EndsWith("\n/Exp1", Delete("MapFile", "m.map"));
			// Exp2 is found through its treated-1 folder alone.
			Assert.EndsWith("\n/Exp2", Delete("MapFile", "g.map"));
			Assert.EndsWith("\n/Exp2", Delete("GeneType", "gt"));
			// Unused entries get the confirmation instead, and the Yes answer removes their files.
			Assert.StartsWith("Are you sure", Delete("MapFile", "unused.map"));
			Assert.StartsWith("Are you sure", Delete("GeneType", "unused"));
			// Every refused file stays on disk.
			foreach (string strFile in new[] { "MapFile/m.map", "MapFile/g.map", "GeneType/gt" })
				Assert.True(File.Exists(Path.Combine(Harness.DataDir, strFile)));
			Assert.False(File.Exists(Path.Combine(Harness.DataDir, "MapFile", "unused.map")));
			Assert.False(File.Exists(Path.Combine(Harness.DataDir, "GeneType", "unused")));
			objRemove.Close();
			objForm.Close();
		}

		[Fact]
		public void AnExpiredTrialDisablesTheTreeAndTheLicenceFormRefusesABadKeyAndEvaluation()
		{
			List<string> lstMessages = new List<string>();
			MainForm objForm = null;
			// The tmp folder is created before the time is set, since creating it afterwards would
			// change the folder's last write time again. The 40 days put the start past the trial.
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
				// After both refusals, evaluation can no longer be chosen.
				Assert.False(Harness.Get<CheckBox>(f, "ICCheckBoxEvaluate").Enabled);
				f.Close();
			});
			Assert.Equal("The license has expired or corrupted.  Please enter a valid license before continue using this software.", lstMessages[0]);
			Assert.StartsWith("The license you have entered is invalid.", lstMessages[1]);
			Assert.Equal("The license has expired.  Please enter a valid license before continue using this software.", lstMessages[2]);
			// A refused key writes no licence file.
			Assert.False(File.Exists(Path.Combine(Harness.DataDir, "license.enc")));
			// The form comes up with its tree disabled.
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
				// An IOException from Submit is caught and the form closed so the call can return.
				// The stored value is still checked below.
				try { Harness.Press(f, "Submit"); } catch (IOException) { f.Close(); }
			});
			// The evaluation choice was stored and reads back.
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

			// Moving the folder's last write time 40 days back ends the trial even though
			// evaluation is stored.
			Directory.SetLastWriteTime(Harness.DataDir, DateTime.Now.AddDays(-40));
			lstMessages = Harness.Messages(() => objForm = restart(), f =>
			{
				Harness.Get<TextBox>(f, "ICTextBoxLicense").Text = "not-a-key";
				Harness.Press(f, "Submit");
				// Cancel leaves the form disabled.
				Harness.Press(f, "Cancel");
			});
			Assert.Equal("The license has expired.  Please enter a valid license before continue using this software.", lstMessages[0]);
			Assert.StartsWith("The license you have entered is invalid.", lstMessages[1]);
			Assert.True(Harness.Get<bool>(objForm, "blnLicenseDisabled"));
			// The stored evaluation value is not cleared by the expired start.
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
				// The About box must be a WelcomeForm with an image loaded, and its close handler
				// is what ends the modal call.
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
			// Each menu handler toggles its control, so two calls hide it and two more show it
			// again.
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
			// Setting Pushed to false before the click stands in for the button being released.
			// The handler then hides the tree and relabels the menu item.
			objShowTree.Pushed = false;
			Harness.Call(objForm, "ICToolBarMain_ButtonClick", objForm, new ToolBarButtonClickEventArgs(objShowTree));
			Assert.False(objTree.Visible);
			Assert.Equal("Show Experiments", Harness.Get<MenuItem>(objForm, "menuItemShowExperiments").Text);
			objForm.Close();
		}
	}
}
