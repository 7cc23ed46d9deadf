using System;
using System.Drawing;
using System.Windows.Forms;

namespace microArray.plots
{
	public partial class RTree : System.Windows.Forms.Form
	{
		/// <summary>
		/// Takes the first strNumPoints genes as leaves, each with its ratio in every replicate
		/// table, scattered at random over the picture box whose image it draws on.
		/// </summary>
		public RTree(MainForm objMainForm_in, microArray.replicate.ReplicateTables objTables, string strNumPoints, string strPercent, string strStopAt, PictureBox objPictureBox)
		{
			this.objMainForm = objMainForm_in;
			this.objPBox = objPictureBox;
			this.g = Graphics.FromImage(this.objPBox.Image);
			this.NUM_LEAVES = Math.Min(Convert.ToInt32(strNumPoints), objTables.numRows());
			this.PERCENTAGE = Convert.ToInt32(strPercent);
			this.STOPAT = Convert.ToInt32(strStopAt);
			this.intNumFilesLoaded = objTables.numTables();
			this.strZoomFileName = this.objMainForm.getDataDirectory() + "/tmp/RTZoom" + DateTime.Now.Ticks.ToString() + ".jpeg";

			this.arrPoint = new CPoint[this.NUM_LEAVES];
			this.arrPointNew = new CPoint[this.NUM_LEAVES];
			this.arrNodes = new CNode[this.NUM_LEAVES];
			for (int i = 0; i < this.NUM_LEAVES; i++)
			{
				this.arrPoint[i] = new CPoint();
				this.arrPoint[i].GeneID = objTables.arrGeneTables[0].arrGeneColumns[i].ID;
				this.arrPoint[i].p = new Point(this.objRandom.Next(this.objPBox.Width), this.objRandom.Next(this.objPBox.Height));
				this.arrPoint[i].arrRatios = new double[this.intNumFilesLoaded];
				for (int j = 0; j < this.intNumFilesLoaded; j++)
				{
					this.arrPoint[i].arrRatios[j] = objTables.arrGeneTables[j].arrGeneColumns[i].Ratio;
				}
				this.arrNodes[i] = new CNode();
				this.arrNodes[i].myPoint = this.arrPoint[i];
				this.arrPoint[i].node = this.arrNodes[i];
			}
			this.intNodeCount = this.NUM_LEAVES;
		}

		/// <summary>
		/// One pass: finds the arrShortBranches.Length shortest branches between the points left,
		/// joins each pair not yet joined in this pass into a new node at their mean ratios, and
		/// stops once no more than STOPAT points (or a single one) are left. The newest node is
		/// the last of arrNodes, so the final pass leaves the root there.
		/// </summary>
		private void CalculateData()
		{
			int i, j, k;
			for (i = 0; i < this.arrPointNew.Length; i++)
			{
				for (j = i + 1; j < this.arrPointNew.Length; j++)
				{
					double dbDistance = this.GetDistance(this.arrPointNew[i], this.arrPointNew[j]);
					// The branches stay sorted, shortest first; a shorter one pushes the longest out.
					for (k = this.arrShortBranches.Length - 1; k > 0 && this.arrShortBranches[k - 1].dbDistance > dbDistance; k--)
					{
						this.arrShortBranches[k] = this.arrShortBranches[k - 1];
					}
					if (this.arrShortBranches[k].dbDistance > dbDistance)
					{
						this.arrShortBranches[k].dbDistance = dbDistance;
						this.arrShortBranches[k].intLabelA = i;
						this.arrShortBranches[k].intLabelB = j;
					}
				}
			}

			bool[] arrJoined = new bool[this.arrPointNew.Length];
			CPoint[] arrLeft = new CPoint[this.arrPointNew.Length];
			CNode[] arrAllNodes = new CNode[this.intNodeCount + this.arrShortBranches.Length];
			Array.Copy(this.arrNodes, arrAllNodes, this.intNodeCount);
			int intLeft = 0;
			for (k = 0; k < this.arrShortBranches.Length; k++)
			{
				StructBranch objBranch = this.arrShortBranches[k];
				if (objBranch.dbDistance == Double.MaxValue || arrJoined[objBranch.intLabelA] || arrJoined[objBranch.intLabelB])
				{
					continue;
				}
				arrJoined[objBranch.intLabelA] = true;
				arrJoined[objBranch.intLabelB] = true;
				CPoint objA = this.arrPointNew[objBranch.intLabelA];
				CPoint objB = this.arrPointNew[objBranch.intLabelB];
				CPoint objPoint = new CPoint();
				objPoint.GeneID = "";
				objPoint.p = new Point((objA.p.X + objB.p.X) / 2, (objA.p.Y + objB.p.Y) / 2);
				objPoint.arrRatios = new double[this.intNumFilesLoaded];
				for (i = 0; i < this.intNumFilesLoaded; i++)
				{
					objPoint.arrRatios[i] = (objA.arrRatios[i] + objB.arrRatios[i]) / 2;
				}
				objPoint.node = new CNode();
				objPoint.node.myPoint = objPoint;
				objPoint.node.node_left = objA.node;
				objPoint.node.node_right = objB.node;
				objPoint.node.joint_number = ++this.join_number_count;
				arrAllNodes[this.intNodeCount++] = objPoint.node;
				arrLeft[intLeft++] = objPoint;
			}
			for (i = 0; i < this.arrPointNew.Length; i++)
			{
				if (!arrJoined[i])
				{
					arrLeft[intLeft++] = this.arrPointNew[i];
				}
			}

			this.arrNodes = new CNode[this.intNodeCount];
			Array.Copy(arrAllNodes, this.arrNodes, this.intNodeCount);
			this.arrPoint = new CPoint[intLeft];
			Array.Copy(arrLeft, this.arrPoint, intLeft);
			this.arrPointNew = new CPoint[intLeft];
			if (intLeft <= this.STOPAT || intLeft == 1)
			{
				this.blnStop = true;
			}
		}

		/// <summary>
		/// Draws objRoot at (intStartX, intStartY) and its two branches one row of intHeight lower,
		/// half of intWidth to either side. Each node gets a link listing the genes under it, each
		/// leaf a link with its gene ID; intTreeDepthMax keeps the deepest row reached.
		/// </summary>
		private void DrawTree(Font objFont, CNode objRoot, int intWidth, int intHeight, int intStartX, int intStartY)
		{
			this.intTreeDepthLevel++;
			if (this.intTreeDepthLevel > this.intTreeDepthMax)
			{
				this.intTreeDepthMax = this.intTreeDepthLevel;
			}
			objRoot.myPoint.p2 = new Point(intStartX, intStartY);

			LinkLabel objLabel = new LinkLabel();
			objLabel.Font = objFont;
			objLabel.AutoSize = true;
			objLabel.BackColor = Color.White;
			objLabel.Location = new Point(intStartX - this.intNodeSize / 2, intStartY - this.intNodeSize / 2);
			objLabel.MouseHover += new System.EventHandler(this.objLabel_MouseHover);
			if (objRoot.node_left == null)
			{
				objLabel.Name = objRoot.myPoint.GeneID;
				objLabel.Text = objRoot.myPoint.GeneID;
				objLabel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.objLabel1_MouseDown);
			}
			else
			{
				objLabel.Text = objRoot.joint_number.ToString();
				objLabel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.objLabel_MouseDown);
				this.g.DrawLine(new Pen(Color.Black), intStartX, intStartY, intStartX - intWidth / 2, intStartY + intHeight);
				this.g.DrawLine(new Pen(Color.Black), intStartX, intStartY, intStartX + intWidth / 2, intStartY + intHeight);
				this.DrawTree(objFont, objRoot.node_left, intWidth / 2, intHeight, intStartX - intWidth / 2, intStartY + intHeight);
				this.DrawTree(objFont, objRoot.node_right, intWidth / 2, intHeight, intStartX + intWidth / 2, intStartY + intHeight);
			}
			this.objPBox.Controls.Add(objLabel);
			this.intTreeDepthLevel--;
		}
	}
}
