/*
 * Runs the new-experiment wizard and its pages against scan files written on the fly, then checks
 * the folders, tables and messages they leave behind. WriteScan and Grid build an 80-spot scan in
 * the column layout the pages are told to expect, and Blank spoils one intensity in it. Load reads
 * a file straight through LoadPage2's loading method. Because each wizard page is modal, RunWizard
 * and the map-import test drive the pages from a WinForms timer that keeps ticking inside their
 * message loops, answering each file dialog and page once. StartWithMap gives the tests a map
 * named map1 that lists g1 to g79 but not g80.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.IO;
using System.Windows.Forms;
using microArray;
using microArray.common;
using microArray.newExperiment;
using Xunit;

namespace MicroArray.Tests
{
	public class WizardTests
	{
		/// <summary>
		/// A scan file: three header lines, the header row on line 4, then one line per spot
		/// (block, column, row, id, F635, B635, F532, B532) of 2 blocks of 8 columns by 5 rows.
		/// </summary>
		static string WriteScan(string strName, params string[] arrSpots)
		{
			// The header row is the fourth line, which is why a new format is given header row 4;
			// its 12 columns are the 12 that Load passes to loadOriginalFile.
			List<string> lstLines = new List<string> { "ATF\t1.0", "3\t12", "\"Type=Scan Results\"", "Block\tColumn\tRow\tName\tID\tF635\tB635\tF532\tB532\tF635 - B635\tF532 - B532\tFlags" };
			foreach (string strSpot in arrSpots)
			{
				string[] s = strSpot.Split(' ');
				// Each spot becomes Block, Column, Row, Name (always "n"), ID, the four
				// intensities, the two differences worked out from them, and Flags 0. The column
				// mappings later in this file index into this order, so ID is column 4.
				lstLines.Add(s[0] + "\t" + s[1] + "\t" + s[2] + "\tn\t" + s[3] + "\t" + s[4] + "\t" + s[5] + "\t" + s[6] + "\t" + s[7] + "\t" + (double.Parse(s[4]) - double.Parse(s[5])) + "\t" + (double.Parse(s[6]) - double.Parse(s[7])) + "\t0");
			}
			string strFile = Path.Combine(Path.GetDirectoryName(Harness.DataDir), strName);
			File.WriteAllLines(strFile, lstLines);
			return strFile;
		}

		/// <summary>
		/// A full scan file whose line 7 has strValue for its F635.
		/// </summary>
		static string Blank(string strName, string strValue)
		{
			string strFile = WriteScan(strName, Grid(-1));
			// Line index 6 is the third spot, because the first four lines are header, and field 5
			// is its F635; every other line is copied unchanged.
			File.WriteAllLines(strFile, File.ReadAllLines(strFile).Select((l, i) => i == 6 ? string.Join("\t", l.Split('\t').Select((v, k) => k == 5 ? strValue : v)) : l));
			return strFile;
		}

		/// <summary>
		/// Spots go block by block, then column by column, with row fastest, so n = (block-1)*40 +
		/// (column-1)*5 + (row-1); n = 17 is block 1, column 4, row 3. Spot n gets ID g(n+1), F635
		/// = 300 + 100 * 1.08^n truncated, B635 = 80 + 5n, B532 = 90 + 3n, and F532 = that F635
		/// value times 4, 1, 0.25, 1.1 or 0.9, chosen by n mod 5. For n = 0 this gives 400, 80,
		/// 1600 and 90. An intSkip of -1 matches no n, so all 80 spots are kept.
		/// </summary>
		static string[] Grid(int intSkip)
		{
			List<string> lstSpots = new List<string>();
			int n = 0;
			for (int b = 1; b <= 2; b++)
				for (int c = 1; c <= 8; c++)
					for (int r = 1; r <= 5; r++, n++)
						if (n != intSkip)
							lstSpots.Add(b + " " + c + " " + r + " g" + (n + 1) + " " + (int)(300 + 100 * Math.Pow(1.08, n)) + " " + (80 + 5 * n) + " " + (int)((300 + 100 * Math.Pow(1.08, n)) * new[] { 4, 1, 0.25, 1.1, 0.9 }[n % 5]) + " " + (90 + 3 * n));
			return lstSpots.ToArray();
		}

		/// <summary>
		/// Opens the next file of queFiles in a file dialog that shows.
		/// </summary>
		static bool AnswerFileDialog(HashSet<Form> setDone, Queue<string> queFiles)
		{
			// setDone.Add is false for a dialog already answered, so a dialog still open on the
			// next tick is not given a second file.
			foreach (Form d in Application.OpenForms)
				if (d.GetType().Name == "DialogForm" && d.Visible && setDone.Add(d))
				{
					Harness.Choose(d, queFiles.Dequeue());
					return true;
				}
			return false;
		}

		static T Find<T>() where T : Form
		{
			// Only shown forms count, so a form that is built but not yet shown, or is hidden, is
			// passed over.
			foreach (Form f in Application.OpenForms)
				if (f is T && f.Visible)
					return (T)f;
			return null;
		}

		/// <summary>
		/// Runs the wizard from MainForm's New button as a user would: each page is filled in and
		/// its Next pressed once it shows (from the message loop, since each page is modal).
		/// </summary>
		static void RunWizard(MainForm objMain, string strName, string strFormat, string strScan, string[] arrMore, Action<AlgorithmForm> algorithm)
		{
			// setDone holds every form already handled, dialogs and pages alike, so each one is
			// filled in once however many ticks see it.
			HashSet<Form> setDone = new HashSet<Form>();
			Queue<string> queMore = new Queue<string>(arrMore);
			// A Windows Forms timer ticks on the UI thread, so it keeps firing every 100 ms inside
			// the modal loops the wizard pages run.
			Timer objTimer = new Timer();
			objTimer.Interval = 100;
			objTimer.Tick += delegate
			{
				if (AnswerFileDialog(setDone, queMore))
					return;
				// Later pages are tried first, so when several are visible at once, the one
				// furthest along this order is the one filled in.
				Form f = (Form)Find<AlgorithmForm>() ?? (Form)Find<MultiInputForm>() ?? (Form)Find<LoadPage2>() ?? (Form)Find<LoadPage1>() ?? Find<NewLabForm>();
				// BeginInvoke needs the page's window handle, so a page still being created is
				// left for a later tick.
				if (f == null || setDone.Contains(f) || !f.IsHandleCreated)
					return;
				setDone.Add(f);
				// The filling-in is queued with BeginInvoke instead of being done in the tick, so
				// its clicks run from the page's message loop after the tick returns.
				f.BeginInvoke((Action)delegate
				{
					if (f is NewLabForm)
					{
						Harness.Get<ComboBox>(f, "ICComboFileFormat").SelectedItem = strFormat;
						Harness.Get<ComboBox>(f, "ICComboMapFile").SelectedItem = "map1";
						Harness.Get<TextBox>(f, "txtExperimentName").Text = strName;
						Harness.Get<TextBox>(f, "txtImportFile").Text = strScan;
						Harness.Click(f, "btnNext_Click");
					}
					else if (f is LoadPage1)
					{
						if (strFormat == "(new)")
							Harness.Get<NumericUpDown>(f, "ICNumericHeaderRow").Value = 4;
						Harness.Click(f, "ICButtonNext_Click");
					}
					else if (f is LoadPage2)
					{
						ComboBox[] arrBoxes = Harness.Get<ComboBox[]>(f, "arrHeaderComboBox");
						// For a new format, box i takes scan column arrColumns[i]: box 1 the ID
						// (4), box 2 column 0, boxes 3 and 4 Row and Column, and boxes 5 to 11 the
						// intensities, differences and Flags. This is the same mapping Load uses.
						int[] arrColumns = { 0, 4, 0, 2, 1, 5, 6, 7, 8, 9, 10, 11 };
						for (int i = 1; i < arrBoxes.Length && strFormat == "(new)"; i++)
							arrBoxes[i].SelectedIndex = arrColumns[i];
						// Ticking this only for a new format saves it as fmt1, which the second
						// run of the first test then picks by name.
						Harness.Get<CheckBox>(f, "checkSaveGenomeFormat").Checked = strFormat == "(new)";
						Harness.Get<TextBox>(f, "txtGenomeFormat").Text = "fmt1";
						Harness.Click(f, "btnSubmit_Click");
					}
					else if (f is MultiInputForm)
					{
						Harness.Get<CheckBox>(f, "ICCheckGrouping").Checked = queMore.Count > 0;
						// There is one Browse click per queued scan, and each opens a file dialog
						// that a later tick answers with the next file; the count is taken before
						// any file is dequeued.
						for (int i = queMore.Count; i > 0; i--)
							Harness.Click(f, "btnBrowse_Click");
						System.Data.DataTable objTable = Harness.Get<System.Data.DataSet>(f, "objDataSet").Tables[0];
						// Rows are grouped in pairs, with row i in group i / 2 + 1. With three
						// chips, chips 1 and 2 form group 1 and chip 3 forms group 2, which is why
						// treated-1 later holds two files.
						for (int i = 0; i < objTable.Rows.Count; i++)
							objTable.Rows[i]["Group"] = i / 2 + 1;
						Harness.Click(f, "btnNext_Click");
					}
					else
					{
						// The caller sets the algorithm options first. Between the two Start
						// clicks the after-background picture is clicked, and the first test later
						// finds a picture popup open.
						algorithm((AlgorithmForm)f);
						Harness.Click(f, "btnStart_Click");
						Harness.Click(f, "ICPictureboxBGAfter_Click");
						Harness.Click(f, "btnStart_Click");
					}
				});
			};
			objTimer.Start();
			// The New click runs the modal wizard inside Harness.Messages, and the timer is
			// stopped once that call returns.
			Harness.Messages(() => Harness.Click(objMain, "ICButtonNewExp_Click"));
			objTimer.Stop();
		}

		static MainForm StartWithMap()
		{
			List<string[]> lstMap = new List<string[]>();
			// The map lists g1 to g79 only, so g80, the 80th spot, is the one gene the loaders
			// report as unmapped.
			for (int i = 1; i <= 79; i++)
				lstMap.Add(new[] { "g" + i, "gene" + i, "" });
			return Harness.Start(d => Harness.WriteMapFile(d, "map1", lstMap.ToArray()));
		}

		[Fact]
		public void WizardWritesGroupedChipsThenReusesTheSavedFileFormat()
		{
			MainForm objMain = StartWithMap();
			// chip1 leaves out spot 17 while chips 2 and 3 are whole, so the wizard gets three
			// chips with two extra files to group.
			string[] arrMore = { WriteScan("chip2.txt", Grid(-1)), WriteScan("chip3.txt", Grid(-1)) };
			RunWizard(objMain, "Exp1", "(new)", WriteScan("chip1.txt", Grid(17)), arrMore, a =>
			{
				Harness.Get<CheckBox>(a, "ICCheckBGCorrect").Checked = true;
				Harness.Get<RadioButton>(a, "ICRadioNoiseGlobal").Checked = true;
				Harness.Get<RadioButton>(a, "ICRadioMean").Checked = true;
				Harness.Get<CheckBox>(a, "ICCheckIntensity").Checked = true;
				Harness.Get<CheckBox>(a, "ICCheckCross").Checked = true;
			});
			// the main window takes clicks again once the wizard is done
			Assert.True(objMain.Enabled);
			string strExp = Path.Combine(Harness.DataDir, "experiments", "Exp1");
			Assert.Equal(3, Directory.GetFiles(Path.Combine(strExp, "raw")).Length);
			Assert.Equal(2, Directory.GetFiles(Path.Combine(strExp, "treated-1")).Length);
			Assert.True(Directory.Exists(Path.Combine(strExp, "gene-list")));
			GeneTable objRaw = new GeneTable().loadFromFile(Path.Combine(strExp, "raw", "orignal-1.dat"));
			GeneTable objTreated = new GeneTable().loadFromFile(Path.Combine(strExp, "treated-1", "1.dat"));
			Assert.Equal(80, objTreated.intNumRows);
			// the first spot of block 2 has its background corrected too
			Assert.NotEqual(objRaw.arrGeneColumns[40].B635, objTreated.arrGeneColumns[40].B635);
			// The saved format's first line records the header row of 4 that was set on LoadPage1.
			Assert.Equal("line_number=4", File.ReadAllLines(Path.Combine(Harness.DataDir, "FileFormat", "fmt1"))[0]);
			Assert.True(File.Exists(Path.Combine(Harness.DataDir, "tmp", "Exp1-BGTreatBefore3-1.gif")));
			Assert.True(File.Exists(Path.Combine(Harness.DataDir, "tmp", "Exp1-BGTreatAfterBig3-1.gif")));
			PicturePopupForm objPopup = Find<PicturePopupForm>();
			// The popup shows the big after-treatment image that was written to tmp, at that
			// image's own size.
			Assert.Equal(new System.Drawing.Bitmap(Path.Combine(Harness.DataDir, "tmp", "Exp1-BGTreatAfterBig3-1.gif")).Size, Harness.Get<PictureBox>(objPopup, "ICPictureBox").Image.Size);
			objPopup.Close();

			// The second run picks fmt1, so LoadPage1 and LoadPage2 are passed through without
			// setting a header row or columns. With no extra files, the chip goes to treated
			// instead of treated-1.
			RunWizard(objMain, "Exp2", "fmt1", WriteScan("chip4.txt", Grid(-1)), new string[0], a => Harness.Get<RadioButton>(a, "ICRadioMedium").Checked = true);
			Assert.Equal(80, new GeneTable().loadFromFile(Path.Combine(Harness.DataDir, "experiments", "Exp2", "treated", "1.dat")).intNumRows);
			// one click on By Log-Medium, with Normalization unticked, treats by median
			Assert.Contains("Normalization (medium option)", File.ReadAllText(Path.Combine(Harness.DataDir, "experiments", "Exp2", "treated", "1.dat")));
			Assert.Equal(new[] { "Exp1", "Exp2" }, new[] { Harness.Get<TreeView>(objMain, "ICTreeView").Nodes[0].Text, Harness.Get<TreeView>(objMain, "ICTreeView").Nodes[1].Text });
			Harness.Click(objMain, "ICMenuFileExit_Click");
			Assert.True(objMain.IsDisposed);
		}

		/// <summary>
		/// Reads a scan file through LoadPage2.loadOriginalFile with the mapping of the test file.
		/// </summary>
		static GeneTable Load(MainForm objMain, string strFile, bool blnReversed, List<string> lstMessages)
		{
			LoadPage2 objPage = new LoadPage2(objMain, 4, strFile, "X", "(new)", "(none)", "map1", '\t', null);
			Harness.Set(objPage, "objPP", new PopupProgress());
			Harness.Get<RadioButton>(objPage, "ICRadioReverseControl").Checked = blnReversed;
			GeneTable objTable = null;
			// loadOriginalFile is called by reflection with 12, the scan's column count, and the
			// same column mapping RunWizard selects. A null result means the file was refused, and
			// every message shown during the load is appended to lstMessages.
			lstMessages.AddRange(Harness.Messages(() => objTable = (GeneTable)Harness.Call(objPage, "loadOriginalFile", strFile, 12, new[] { 0, 4, 0, 2, 1, 5, 6, 7, 8, 9, 10, 11 }, 5)));
			return objTable;
		}

		[Fact]
		public void LoadOriginalFilePlacesFlagsAndRefusesSpots()
		{
			MainForm objMain = StartWithMap();
			List<string> lstMessages = new List<string>();
			string[] arrSpots = Grid(17);
			// Spot n = 3 (block 1, column 1, row 4) is replaced so that its F635 equals its B635
			// at 500 and its F532 is 900.
			arrSpots[3] = "1 1 4 g4 500 500 900 100";
			GeneTable objTable = Load(objMain, WriteScan("chip.txt", arrSpots), true, lstMessages);
			// slots run column fastest: block 1, row 3, column 4 (left out of the file) is slot 19
			Assert.Equal(80, objTable.intNumRows);
			// Within a block, slot = (row - 1) * 8 + (column - 1), so row 3, column 4 gives 2 * 8
			// + 3 = 19.
			GeneColumns objEmpty = objTable.arrGeneColumns[19];
			Assert.Equal(new object[] { "empty", "-50", 1, 4, 3 }, new object[] { objEmpty.ID, objEmpty.Flags, objEmpty.Block, objEmpty.Column, objEmpty.Row });
			// g6 is spot n = 5, at column 2, row 1, so it lands in slot 1.
			GeneColumns objSpot = objTable.arrGeneColumns[1];
			Assert.Equal(new object[] { "g6", 1, 2, 1 }, new object[] { objSpot.ID, objSpot.Block, objSpot.Column, objSpot.Row });
			// g80 is not in the map; reversed dye takes F635 from F532 and G from F635 - B635
			Assert.Equal(new object[] { "g80", "-2000" }, new object[] { objTable.arrGeneColumns[79].ID, objTable.arrGeneColumns[79].Flags });
			// g80 is the only spot flagged -2000, since every other ID is in map1.
			Assert.Single(Array.FindAll(objTable.arrGeneColumns, g => g != null && g.Flags == "-2000"));
			// Slot 24 is row 4, column 1, which holds the g4 spot set above. Its dyes come back
			// swapped as 900 and 500, and with F635 - B635 being 500 - 500 = 0 it gets a Ratio and
			// Flags of -10000.
			GeneColumns objG0 = objTable.arrGeneColumns[24];
			Assert.Equal(new object[] { "g4", 900.0, 500.0, -10000.0, "-10000" }, new object[] { objG0.ID, objG0.F635, objG0.F532, objG0.Ratio, objG0.Flags });
			// The first message names g80, and the second warns of the one missing spot, n = 17.
			Assert.Contains("1\tg80", lstMessages[0]);
			Assert.StartsWith("Warning!  There are 1 missing", lstMessages[1]);

			// Copying spot 4 over spot 5 puts two lines at block 1, column 1, row 5, and the whole
			// file is refused.
			arrSpots[5] = arrSpots[4];
			Assert.Null(Load(objMain, WriteScan("dup.txt", arrSpots), false, lstMessages));
			Assert.StartsWith("Error!  The file contained the duplicated block", lstMessages[2]);
			// a blank intensity stops the load with the line it is on
			Assert.Null(Load(objMain, Blank("blank.txt", ""), false, lstMessages));
			Assert.StartsWith("There is a problem loading your file.  Line #7:", lstMessages[3]);

			// only a repeated column is refused, not one whose name lies inside another's
			string strHeader = Path.Combine(Path.GetDirectoryName(Harness.DataDir), "header.txt");
			// The header row is on the fourth line, and "F635 Mean" and "F532 Mean" hold the names
			// F635 and F532 inside them.
			File.WriteAllLines(strHeader, new[] { "", "", "", "Block\tColumn\tRow\tID\tF635 Mean\tB635\tF532 Mean\tB532\tF635\tF532\tFlags" });
			LoadPage2 objPage = new LoadPage2(objMain, 4, strHeader, "X", "(new)", "(none)", "map1", '\t', null);
			objPage.Show();
			ComboBox[] arrBoxes = Harness.Get<ComboBox[]>(objPage, "arrHeaderComboBox");
			// Box i selects header column arrColumns[i]. Box 9 already takes column 8, F635, so
			// pointing box 10 at it as well is the repeat the check refuses.
			int[] arrColumns = { 0, 3, 0, 2, 1, 4, 5, 6, 7, 8, 9, 10 };
			for (int i = 1; i < arrBoxes.Length; i++)
				arrBoxes[i].SelectedIndex = arrColumns[i];
			bool blnPassed = false;
			// With every selected column distinct, checkUserInput shows no message and returns
			// true.
			Assert.Empty(Harness.Messages(() => blnPassed = (bool)Harness.Call(objPage, "checkUserInput")));
			Assert.True(blnPassed);
			arrBoxes[10].SelectedIndex = 8;
			Assert.Equal("Error!  The field <F635> exists more than once in the selection.", Harness.Messages(() => blnPassed = (bool)Harness.Call(objPage, "checkUserInput")).Single());
			Assert.False(blnPassed);
			objPage.Close();
			objMain.Close();
		}

		[Fact]
		public void ExtraFilesStayInStepWithTheGridAndABadOneIsRefused()
		{
			MainForm objMain = StartWithMap();
			List<string> lstMessages = new List<string>();
			string strFirst = WriteScan("chip1.txt", Grid(-1));
			GeneTable objFirst = Load(objMain, strFirst, false, lstMessages);
			LoadPage2 objPage = new LoadPage2(objMain, 4, strFirst, "X", "(new)", "(none)", "map1", '\t', null);
			// open builds a fresh MultiInputForm around the first file's loaded table, using the
			// same column mapping as Load.
			Func<MultiInputForm> open = () => new MultiInputForm(objMain, strFirst, "X", 12, new[] { 0, 4, 0, 2, 1, 5, 6, 7, 8, 9, 10, 11 }, 5, objFirst, "(new)", "(none)", "map1", '\t', 2, 5, 8, false, objPage);
			MultiInputForm f = open();
			System.Data.DataTable objGrid = Harness.Get<System.Data.DataSet>(f, "objDataSet").Tables[0];
			// browse clicks Browse, hands the file dialog the given path and keeps any messages
			// shown.
			Action<string> browse = strFile => lstMessages.AddRange(Harness.Messages(() => Harness.Click(f, "btnBrowse_Click"), d => Harness.Choose(d, strFile)));
			browse(Blank("bad.txt", "x"));
			Assert.StartsWith("There is a problem loading your file.  Line #7:", lstMessages.Last());
			browse(WriteScan("chip2.txt", Grid(-1)));
			Assert.Equal(2, objGrid.Rows.Count);
			Assert.Equal(2, Harness.Get<int>(f, "intNumGeneTables"));

			// no more files leaves only the first file, in the grid and in the count
			Harness.Get<RadioButton>(f, "radioNoMore").Checked = true;
			Harness.Get<RadioButton>(f, "radioMultiple").Checked = false;
			// The table is fetched again because switching the radios can replace it.
			objGrid = Harness.Get<System.Data.DataSet>(f, "objDataSet").Tables[0];
			Assert.Equal(1, Harness.Get<int>(f, "intNumGeneTables"));
			browse(WriteScan("chip3.txt", Grid(-1)));
			objGrid = Harness.Get<System.Data.DataSet>(f, "objDataSet").Tables[0];
			Assert.Equal(2, objGrid.Rows.Count);

			// a refused group number leaves the files trimmed to two; Clear All and another
			// browse still work
			Harness.Get<CheckBox>(f, "ICCheckGrouping").Checked = true;
			// With grouping ticked, a group that is not a whole number stops Next with one
			// message.
			objGrid.Rows[1]["Group"] = "x";
			Assert.Equal("Group must be a integer number.", Harness.Messages(() => Harness.Click(f, "btnNext_Click")).Single());
			Harness.Click(f, "ICButtonClear_Click");
			Assert.Equal(1, objGrid.Rows.Count);
			browse(WriteScan("chip4.txt", Grid(-1)));
			browse(WriteScan("chip5.txt", Grid(-1)));
			// The rows are the first file, chip4 and chip5, and arrGeneTable keeps them in that
			// order, so index 2 is chip5.
			Assert.Equal(3, objGrid.Rows.Count);
			Assert.Equal("chip5.txt", Path.GetFileName(Harness.Get<GeneTable[]>(f, "arrGeneTable")[2].strOriginalFileName));

			// multiple files chosen but none browsed: the first file goes on alone
			f = open();
			Harness.Get<RadioButton>(f, "radioMultiple").Checked = true;
			// Any form that Next shows is closed unanswered.
			Harness.Messages(() => Harness.Click(f, "btnNext_Click"), d => d.Close());
			Assert.Single(Harness.Get<GeneTable[]>(f, "arrGeneTable"));
			objMain.Close();
		}

		[Fact]
		public void ImportedMapFileIsReadBackByGeneMap()
		{
			MainForm objMain = Harness.Start();
			string strFile = Path.Combine(Path.GetDirectoryName(Harness.DataDir), "annotation.txt");
			// a 14th column, beyond the 13 that can be matched, is left out
			string strRest1 = "\t1p\tdesc A\tc\tA1\td1\tbp\tmf\tcc\tNM_1\tHs.1\tGB1\tx1", strRest2 = "\t2q\tdesc B\tc\tA2\td2\tbp\tmf\tcc\tNM_2\tHs.2\tGB2\tx2";
			// The first line is the importable column names plus one more. Each gene row has 14
			// fields: the ID, a name and the 12 in strRest.
			File.WriteAllLines(strFile, new[] { string.Join("\t", new CImportColumn().getColumnNames()) + "\tExtra", "g1\tgeneA" + strRest1, "g2\tgeneB" + strRest2 });
			// the same map with Gene Name first and no header: the user matches the columns
			string strSwapped = Path.Combine(Path.GetDirectoryName(Harness.DataDir), "swapped.txt");
			File.WriteAllLines(strSwapped, new[] { "geneA\tg1" + strRest1, "geneB\tg2" + strRest2 });
			NewLabForm objNewLab = new NewLabForm(objMain);
			HashSet<Form> setDone = new HashSet<Form>();
			// The first dialog gets annotation.txt, which is imported with its header, and the
			// second dialog gets swapped.txt.
			Queue<string> queFiles = new Queue<string>(new[] { strFile, strSwapped });
			Timer objTimer = new Timer();
			objTimer.Interval = 100;
			objTimer.Tick += delegate
			{
				ImportMapFileForm f = Find<ImportMapFileForm>();
				// An ImportMapFileForm is handled only once it has a file name, that is after its
				// dialog was answered, and only the first time it is seen.
				if (!AnswerFileDialog(setDone, queFiles) && f != null && Harness.Get<string>(f, "strFileName") != null && setDone.Add(f))
					f.BeginInvoke((Action)delegate
					{
						// The queue still holds a file only while the first import is open, so
						// only annotation.txt is read with a header.
						Harness.Get<CheckBox>(f, "ICCheckBoxHeader").Checked = queFiles.Count > 0;
						for (int i = 0; i < 13 && queFiles.Count == 0; i++)
							Harness.Get<ComboBox[]>(f, "arrHeaderComboBox")[i].SelectedIndex = i < 2 ? 1 - i : i;
						Harness.Click(f, "btnSubmit_Click");
					});
			};
			objTimer.Start();
			Harness.Click(objNewLab, "ICBtnImport_Click");
			// The imported map is named after its file without the extension.
			Assert.Equal("annotation", Harness.Get<ComboBox>(objNewLab, "ICComboMapFile").Text);
			Harness.Click(objNewLab, "ICBtnImport_Click");
			objTimer.Stop();
			// Both imports must give the same map text, whether or not there is a header and
			// whether or not the columns are swapped.
			Assert.Equal(File.ReadAllText(Path.Combine(Harness.DataDir, "MapFile", "annotation")), File.ReadAllText(Path.Combine(Harness.DataDir, "MapFile", "swapped")));
			GeneMap objMap = new GeneMap(objMain, "annotation");
			Assert.Equal(2, objMap.getNumGenes());
			// Fields 1 to 4 of g2's row are its ID, its name and the next two columns of the file.
			Assert.Equal(new[] { "g2", "geneB", "2q", "desc B" }, new ArraySegment<string>(objMap.arrGeneMapRow[objMap.getIndex("g2")].Map, 1, 4));
			objMain.Close();
		}

		[Fact]
		public void ImportNowMovesAnExperimentWithItsMapFiles()
		{
			MainForm objMain = Harness.Start();
			string strOld = Path.Combine(Path.GetDirectoryName(Harness.DataDir), "old", "data");
			// A data folder outside DataDir holds an experiment whose file names the map oldmap.
			Harness.WriteDataFile(strOld, "OldExp", "treated", "1.dat", "oldmap", new double[] { 1, 2 });
			Directory.CreateDirectory(Path.Combine(strOld, "MapFile"));
			Harness.WriteMapFile(strOld, "oldmap", new[] { "g1", "a", "x" });
			NewLabForm objNewLab = new NewLabForm(objMain);
			Harness.Get<TextBox>(objNewLab, "ICTextBoxExistingExp").Text = Path.Combine(strOld, "experiments", "OldExp");
			// Import Now takes the experiment out of the old folder into DataDir and brings its
			// map into MapFile.
			Harness.Click(objNewLab, "ICButtonImportNow_Click");
			Assert.False(Directory.Exists(Path.Combine(strOld, "experiments", "OldExp")));
			Assert.True(File.Exists(Path.Combine(Harness.DataDir, "experiments", "OldExp", "treated", "1.dat")));
			Assert.True(File.Exists(Path.Combine(Harness.DataDir, "MapFile", "oldmap")));
			TreeView objTree = Harness.Get<TreeView>(objMain, "ICTreeView");
			Assert.Equal("OldExp", objTree.Nodes[0].Text);

			// the reloaded tree enables no Action item until a node is chosen
			Menu objAction = Harness.Get<MenuItem>(objMain, "ICMenuItemAction");
			Assert.DoesNotContain(objAction.MenuItems.Cast<MenuItem>(), m => m.Enabled);
			Rectangle r = objTree.Nodes[0].Bounds;
			// A left click two pixels inside the first node's bounds selects that node, which
			// enables Action item 16.
			Harness.Call(objMain, "ICTreeView_MouseDown", objTree, new MouseEventArgs(MouseButtons.Left, 1, r.X + 2, r.Y + 2, 0));
			Assert.True(objAction.MenuItems[16].Enabled);
			// a click below the nodes chooses none and leaves no item to act on it
			Harness.Call(objMain, "ICTreeView_MouseDown", objTree, new MouseEventArgs(MouseButtons.Right, 1, r.X + 2, objTree.Height - 3, 0));
			Assert.DoesNotContain(objAction.MenuItems.Cast<MenuItem>(), m => m.Enabled);
			Assert.DoesNotContain(objTree.ContextMenu.MenuItems.Cast<MenuItem>(), m => m.Enabled);
			objMain.Close();
		}
	}
}
