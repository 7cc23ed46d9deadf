using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using microArray;
using microArray.common;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace MicroArray.Tests
{
	/// <summary>
	/// Starts the real MainForm as the README does: in a fresh folder "app" whose parent holds
	/// nothing else, with the shipped data/ beside it; and reaches its private members.
	/// </summary>
	public static class Harness
	{
		public static string DataDir;

		/// <summary>
		/// A fresh working folder with the shipped data; prepare may add files to data/ before
		/// MainForm starts.
		/// </summary>
		public static MainForm Start(Action<string> prepare = null)
		{
			string strApp = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName(), "app");
			DataDir = Path.Combine(strApp, "data");
			CopyTree(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data"), DataDir);
			Directory.CreateDirectory(Path.Combine(DataDir, "experiments"));
			if (prepare != null)
				prepare(DataDir);
			Environment.CurrentDirectory = strApp;
			MainForm objForm = new MainForm();
			objForm.Show();
			Application.DoEvents();
			return objForm;
		}

		static void CopyTree(string strSource, string strTarget)
		{
			Directory.CreateDirectory(strTarget);
			foreach (string f in Directory.GetFiles(strSource))
				File.Copy(f, Path.Combine(strTarget, Path.GetFileName(f)));
			foreach (string d in Directory.GetDirectories(strSource))
				CopyTree(d, Path.Combine(strTarget, Path.GetFileName(d)));
		}

		public static T Get<T>(object o, string strName)
		{
			return (T)o.GetType().GetField(strName, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);
		}

		public static void Set(object o, string strName, object value)
		{
			o.GetType().GetField(strName, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(o, value);
		}

		/// <summary>
		/// Calls a method, such as a menu's click handler, as the program does.
		/// </summary>
		public static object Call(object o, string strName, params object[] args)
		{
			try
			{
				return o.GetType().GetMethod(strName, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(o, args);
			}
			catch (TargetInvocationException ex)
			{
				throw ex.InnerException;
			}
		}

		/// <summary>
		/// Calls a handler with (sender, EventArgs.Empty).
		/// </summary>
		public static void Click(object o, string strHandler)
		{
			Call(o, strHandler, o, EventArgs.Empty);
		}

		/// <summary>
		/// Selects the experiment tree's node at strPath, e.g. "Exp/treated/1.dat".
		/// </summary>
		public static void Select(MainForm objForm, string strPath)
		{
			TreeView objTree = Get<TreeView>(objForm, "ICTreeView");
			TreeNodeCollection objNodes = objTree.Nodes;
			TreeNode objNode = null;
			foreach (string strPart in strPath.Split('/'))
			{
				objNode = null;
				foreach (TreeNode n in objNodes)
					if (n.Text == strPart)
						objNode = n;
				if (objNode == null)
					throw new ArgumentException("no tree node " + strPath);
				objNodes = objNode.Nodes;
			}
			objTree.SelectedNode = objNode;
		}

		/// <summary>
		/// Runs act, closing each message box it shows; returns their texts. Every other window
		/// that opens meanwhile (a dialog, say) is handed once to handle, which may fill and
		/// close it. A message box is answered with answer (e.g. Yes) when one is given, else
		/// closed.
		/// </summary>
		public static List<string> Messages(Action act, Action<Form> handle = null, DialogResult answer = DialogResult.None)
		{
			List<string> lstTexts = new List<string>();
			List<Form> lstSeen = new List<Form>(ApplicationForms());
			Timer objTimer = new Timer();
			objTimer.Interval = 50;
			objTimer.Tick += delegate
			{
				foreach (Form f in new List<Form>(ApplicationForms()))
				{
					if (f.GetType().Name.IndexOf("MessageBox") >= 0 && f.Visible)
					{
						FieldInfo fi = f.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
						lstTexts.Add(fi != null ? (string)fi.GetValue(f) : f.Text);
						if (answer != DialogResult.None)
							f.DialogResult = answer;
						else
							f.Close();
					}
					else if (handle != null && f.Visible && !(f is MainForm) && !lstSeen.Contains(f))
					{
						// Handled after the tick, so that a window it opens gets ticks too.
						Form objSeen = f;
						lstSeen.Add(f);
						f.BeginInvoke(new MethodInvoker(delegate { handle(objSeen); }));
					}
				}
			};
			objTimer.Start();
			try
			{
				act();
			}
			finally
			{
				objTimer.Stop();
			}
			return lstTexts;
		}

		/// <summary>
		/// Presses the button with the given text inside objParent.
		/// </summary>
		public static void Press(Control objParent, string strText)
		{
			foreach (Control c in objParent.Controls)
			{
				if (c is Button && c.Text == strText)
				{
					((Button)c).PerformClick();
					return;
				}
				Press(c, strText);
			}
		}

		/// <summary>
		/// Answers a folder dialog, or an open or save dialog, with strPath, as a user would.
		/// </summary>
		public static void Choose(Form objDialog, string strPath)
		{
			object objOwner = Get<object>(objDialog, "owner");
			if (objOwner is FolderBrowserDialog)
			{
				((FolderBrowserDialog)objOwner).SelectedPath = strPath;
				objDialog.DialogResult = DialogResult.OK;
				return;
			}
			TypeInto(objDialog, strPath);
			Press(objDialog, objOwner is SaveFileDialog ? "Save" : "Open");
		}

		static void TypeInto(Control objParent, string strPath)
		{
			foreach (Control c in objParent.Controls)
			{
				if (c is ComboBox && ((ComboBox)c).DropDownStyle == ComboBoxStyle.DropDown)
					c.Text = strPath;
				TypeInto(c, strPath);
			}
		}

		static IEnumerable<Form> ApplicationForms()
		{
			foreach (Form f in Application.OpenForms)
				yield return f;
		}

		/// <summary>
		/// Writes data/MapFile/strName as ImportMapFileForm does: encoded lines of an index column
		/// and the 13 CImportColumn columns; each row gives ID, gene name, description and,
		/// optionally, a GO biological process.
		/// </summary>
		public static void WriteMapFile(string strDataDir, string strName, params string[][] arrRows)
		{
			List<string> lstLines = new List<string>();
			lstLines.Add("Index\t" + string.Join("\t", new microArray.newExperiment.CImportColumn().getColumnNames()));
			foreach (string[] r in arrRows)
			{
				string[] arrMap = new string[13];
				for (int i = 0; i < 13; i++)
					arrMap[i] = "";
				arrMap[0] = r[0];
				arrMap[1] = r[1];
				arrMap[3] = r[2];
				if (r.Length > 3)
					arrMap[7] = r[3];
				lstLines.Add("1\t" + string.Join("\t", arrMap));
			}
			using (StreamWriter w = new StreamWriter(Path.Combine(strDataDir, "MapFile", strName)))
			{
				foreach (string strLine in lstLines)
				{
					char[] arrChars = strLine.ToCharArray();
					for (int i = 0; i < arrChars.Length; i++)
						arrChars[i] = (char)(arrChars[i] + 100);
					w.WriteLine(new string(arrChars));
				}
			}
		}

		/// <summary>
		/// Saves strExperiment's treated/1.dat as the gene-list "list", deletes that treated file
		/// as the tree's Delete does, and reloads the tree.
		/// </summary>
		public static void GeneListWithoutTreatedFile(MainForm objForm, string strExperiment)
		{
			string strTreated = Path.Combine(DataDir, "experiments", strExperiment, "treated", "1.dat");
			Directory.CreateDirectory(Path.Combine(DataDir, "experiments", strExperiment, "gene-list"));
			new GeneTable().loadFromFile(strTreated).WriteGeneList(Path.Combine(DataDir, "experiments", strExperiment, "gene-list", "list"), "", false);
			File.Delete(strTreated);
			Call(objForm, "InitialLoadTree");
		}

		/// <summary>
		/// Writes data/experiments/strExperiment/strFolder/strFile through GeneTable, one row per
		/// ratio, with IDs g1, g2, ...
		/// </summary>
		public static void WriteDataFile(string strDataDir, string strExperiment, string strFolder, string strFile, string strMapFile, double[] arrRatios)
		{
			string strDir = Path.Combine(strDataDir, "experiments", strExperiment, strFolder);
			Directory.CreateDirectory(strDir);
			GeneTable objTable = new GeneTable();
			for (int i = 0; i < arrRatios.Length; i++)
			{
				objTable.arrGeneColumns[i] = new GeneColumns { intIndex = i, ID = "g" + (i + 1), Block = 1, Column = i + 1, Row = 1, F635 = 1000 * arrRatios[i] + 100, B635 = 100, F532 = 1100, B532 = 100, R = 1000 * arrRatios[i], G = 1000, Ratio = arrRatios[i], Flags = "0", blnSaveThis = true };
			}
			objTable.intNumRows = arrRatios.Length;
			objTable.strMapFile = strMapFile;
			objTable.WriteToFile(Path.Combine(strDir, strFile), "\tNormalization (mean option)");
		}
	}
}
