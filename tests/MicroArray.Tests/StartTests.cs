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
			MainForm objForm = Harness.Start(d => Harness.WriteDataFile(d, "Exp1", "treated", "1.dat", "(none)", new double[] { 1, 2 }));
			TreeView objTree = Harness.Get<TreeView>(objForm, "ICTreeView");
			Assert.True(objForm.Visible);
			Assert.Equal("Exp1", objTree.Nodes[0].Text);
			// The tree nests three levels: experiment, then its folder ("treated"), then the data
			// file.
			Assert.Equal("1.dat", objTree.Nodes[0].Nodes[0].Nodes[0].Text);
			objForm.Close();
		}
	}
}
