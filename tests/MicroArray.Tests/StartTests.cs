/*
 * Checks start-up: Harness.Start runs a setup that writes Exp1's treated file and adds two folders
 * beside the install. Afterwards the test expects the "old" folder emptied, the "notes" folder
 * left with its file, and the main form showing Exp1 at the root of its tree.
 */
using System.IO;
using System.Windows.Forms;
using microArray;
using Xunit;

namespace MicroArray.Tests
{
	public class StartTests
	{
		[Fact]
		public void MainWindowShowsTheExperimentTree()
		{
			string strParent = null;
			MainForm objForm = Harness.Start(d =>
			{
				Harness.WriteDataFile(d, "Exp1", "treated", "1.dat", "(none)", new double[] { 1, 2 });
				// beside the install: an older one, which is emptied, and other work, which stays
				strParent = Path.GetDirectoryName(Path.GetDirectoryName(d));
				Directory.CreateDirectory(Path.Combine(strParent, "old", "data"));
				Directory.CreateDirectory(Path.Combine(strParent, "notes"));
				File.WriteAllText(Path.Combine(strParent, "notes", "n.txt"), "n");
			});
			Assert.Empty(Directory.GetFileSystemEntries(Path.Combine(strParent, "old")));
			Assert.True(File.Exists(Path.Combine(strParent, "notes", "n.txt")));
			TreeView objTree = Harness.Get<TreeView>(objForm, "ICTreeView");
			Assert.True(objForm.Visible);
			Assert.Equal("Exp1", objTree.Nodes[0].Text);
			// The third tree level holds the data files, under Exp1 and its treated folder.
			Assert.Equal("1.dat", objTree.Nodes[0].Nodes[0].Nodes[0].Text);
			objForm.Close();
		}
	}
}
