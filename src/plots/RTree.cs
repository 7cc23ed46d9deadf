/*
 * Draws gene points as white dots on black, then a CNode tree rooted at the last entry of
 * arrNodes, through one Graphics over a PictureBox. Go repeats a pass that redraws the points,
 * resets the shortest-branch slots and calls CalculateData until StopNow sets blnStop. It then
 * draws the tree twice, the second time with a level height from intTreeDepthMax, and adds a zoom
 * grid. ReDrawTree rescales the tree to a selected range and shifts it toward the leftmost node
 * inside. The MouseDown handlers gather the leaves under a clicked node and send them to the main
 * form as a DataSet.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Data;
using System.Windows.Forms;

namespace microArray.plots
{
	public partial class RTree : System.Windows.Forms.Form
	{
		private MainForm objMainForm;
		private int NUM_LEAVES = 100;
		private int MOD_FACTOR = 3;
		/// <summary>
		/// Percent of the current points that Go reserves as shortest-branch slots.
		/// </summary>
		private int PERCENTAGE = 1;
		private int intNumBranches = -1;
		private int intNodeCount = 0;
		/// <summary>
		/// Horizontal span given to DrawTree; Go resets it to half the box width and each
		/// ReDrawTree multiplies it by the zoom ratio, so repeated zooms compound.
		/// </summary>
		private int intTreeWidth = 500;
		private int intTreeHeight;
		private int intTreeStartY = 0;
		private int intTreeStartX = 0;
		private int join_number_count = 0;
		private int STOPAT = 0;
		private int intNumFilesLoaded = 0;
		private int intNodeSize = 4;
		private int intNumShortestDistance = 0;

		private int intZoomSizeX = 2;
		private int intZoomSizeY = 2;
		private int intTreeDepthMax = 0;
		private int intTreeDepthLevel = 0;
		private int intBarHeight=60;

		private bool blnShowGraphics = false;
		private bool blnStop = false;

		private double dbCurrentZoom=1;

		private string strGeneListIDs = "";
		private string strZoomFileName;

		/// <summary>
		/// DrawPoints copies arrPoint into arrPointNew index by index, so arrPoint needs at least
		/// arrPointNew.Length entries; both arrays then refer to the same CPoint objects.
		/// </summary>
		private CPoint[] arrPoint;
		private CPoint[] arrPointNew;
		private CNode[] arrNodes;
		private Random objRandom = new Random(DateTime.Now.Millisecond);

		private StructBranch[] arrShortBranches = null;

		private Graphics g;

		private System.Windows.Forms.PictureBox objPBox;

		public void ClearControls() 
		{
			if (objPBox != null)
			{
				this.objPBox.Controls.Clear();
			}
		}
		public void Go() 
		{
			dbCurrentZoom = 1;
			intNodeSize = 4;
			int i = 0;
			while (!blnStop)
			{
				g.FillRectangle(new SolidBrush(Color.Black), 0, 0, objPBox.Width, objPBox.Height);
				DrawPoints();
				objPBox.Refresh();
				
				this.intNumBranches = this.GetNumBranches(arrPointNew.Length);
				// One percent of the points, rounded by Convert.ToInt32; any result of 8 or less
				// collapses to a single slot, so 500 points give 5 and then 1, while 1000 points
				// give 10.
				this.intNumShortestDistance = Convert.ToInt32(this.arrPointNew.Length * (this.PERCENTAGE * 0.01));
				if (this.intNumShortestDistance <= 8)
				{
					this.intNumShortestDistance = 1;
				}
				// Every slot starts at Double.MaxValue, larger than any finite distance, so a real
				// distance compares smaller.
				this.arrShortBranches = new StructBranch[this.intNumShortestDistance];
				for (i = 0; i < this.arrShortBranches.Length; i++)
				{
					this.arrShortBranches[i].dbDistance = Double.MaxValue;
				}
				this.CalculateData();
				objMainForm.SetRTreeNumPoints(this.arrPointNew.Length); //Show Data Points
			}
			
			objPBox.Refresh();

			Font myFont = new Font("Arial", 7); 
			this.intTreeWidth = this.objPBox.Width / 2;
			
			g.FillRectangle(new SolidBrush(Color.White), 0, 0, objPBox.Width, objPBox.Height);
			objPBox.Refresh();
			
			intTreeStartY = 0;
			intTreeStartX = objPBox.Width / 2;
			objPBox.Refresh();
			this.objPBox.Controls.Clear();
			// This first pass draws with whatever intTreeHeight holds at this point; the level
			// height is set from intTreeDepthMax only afterwards, then the box is cleared and the
			// tree drawn again with it.
			this.DrawTree(myFont, this.arrNodes[this.arrNodes.Length - 1], this.intTreeWidth, this.intTreeHeight, this.intTreeStartX, this.intTreeStartY);

			// Leaves 100 pixels spare: a 700-pixel box with depth 12 gives 600 / 12 = 50 pixels
			// per level.
			this.intTreeHeight = (objPBox.Height - 100)/ this.intTreeDepthMax;
			this.objPBox.Controls.Clear();
			g.FillRectangle(new SolidBrush(Color.White), 0, 0, objPBox.Width, objPBox.Height);
			
			this.DrawTree(myFont, this.arrNodes[this.arrNodes.Length - 1], this.intTreeWidth, this.intTreeHeight, this.intTreeStartX, this.intTreeStartY);
			
			double dbZoomValueX = Convert.ToDouble(this.intZoomSizeX);
			double dbZoomValueY = Convert.ToDouble(this.intZoomSizeY);
			int intXValue = objPBox.Width / Convert.ToInt32(dbZoomValueX);
			int intYValue = objPBox.Height / Convert.ToInt32(dbZoomValueY);
			
			int intCurrentX = intXValue;
			int intCurrentY = intYValue;
			
			for (int x=0;x<dbZoomValueX;x++)
			{
				g.DrawLine(new Pen(Color.LightGray), intCurrentX, 0, intCurrentX, objPBox.Height);
				intCurrentX+=intXValue;
			}
			
			for (int y=0;y<dbZoomValueY;y++)
			{
				g.DrawLine(new Pen(Color.LightGray), 0, intCurrentY, objPBox.Width, intCurrentY); 
				intCurrentY+=intYValue;
			}
			objPBox.Refresh();
			this.strZoomFileName = this.strZoomFileName.Replace("RTZoom", "RTZooom");
		}
		
		public void StopNow() 
		{
			this.blnStop = true;
		}
		
		private void DrawPoints() 
		{
			SolidBrush brush = new SolidBrush(Color.White);
			Font myFont = new Font("Arial", 7); 
			StringFormat format = new StringFormat();
			format.FormatFlags = StringFormatFlags.NoWrap;
			for (int i=0;i<arrPointNew.Length;i++) 
			{
				this.arrPointNew[i] = this.arrPoint[i];
				g.FillRectangle(brush, arrPointNew[i].p.X, arrPointNew[i].p.Y, 2, 2);
			}
		}
		/// <summary>
		/// Sums (n-1) + (n-2) + ... + 1 recursively, which is n(n-1)/2, the number of unordered
		/// pairs: 4 gives 3 + 2 + 1 = 6, and fewer than 2 gives 0.
		/// </summary>
		private int GetNumBranches(int intNumLeaves) 
		{
			if (intNumLeaves < 2) 
			{
				return 0;
			}
			if (intNumLeaves == 2) 
			{
				return 1;
			}
			return intNumLeaves - 1 + this.GetNumBranches(intNumLeaves - 1);
		}
		
		public void ReDrawTree(Point m_StartPoint, Point m_EndPoint) 
		{ 
			this.objPBox.Controls.Clear();

			this.g.FillRectangle(new SolidBrush(Color.White), 0, 0, objPBox.Width, objPBox.Height);
			this.objPBox.Refresh();

			this.g.DrawLine(new Pen(Color.LightGray), 0, this.objPBox.Height / 2, this.objPBox.Width, this.objPBox.Height / 2);
			this.g.DrawLine(new Pen(Color.LightGray), this.objPBox.Width / 2, 0, this.objPBox.Width / 2, this.objPBox.Height);

			Font myFont = new Font("Arial", 7); 
			
			// Scales the width by box width over range width, multiplying before the integer
			// division: 500 * 800 / 200 = 2000.
			this.intTreeWidth = Convert.ToInt32(this.intTreeWidth * this.objPBox.Width / (m_EndPoint.X - m_StartPoint.X));
			
			CNode Node1 = this.FindLeftestNode(m_StartPoint, m_EndPoint);
			
			this.DrawTree(myFont, this.arrNodes[this.arrNodes.Length - 1], this.intTreeWidth, this.intTreeHeight, this.objPBox.Width / 2, 0);
			this.objPBox.Controls.Clear();
			
			this.g.FillRectangle(new SolidBrush(Color.White), 0, 0, objPBox.Width, objPBox.Height);
			// Node1's X is read after the rescaled pass; if no node lay in the range, Node1 is
			// null, no entry matches it, and the value is 0.
			int intControlXValue = this.FindNodeXValue(Node1);
			this.DrawTree(myFont, this.arrNodes[this.arrNodes.Length - 1], this.intTreeWidth, this.intTreeHeight, this.objPBox.Width / 2 - intControlXValue + 10, 0);
			this.objPBox.Refresh();
		}
		private int FindNodeXValue(CNode objNode) 
		{
			for (int i=0;i<this.arrNodes.Length;i++) 
			{
				if (this.arrNodes[i] == objNode)
				{
					return this.arrNodes[i].myPoint.p2.X;
				}
			}
			return 0;
		}
		/// <summary>
		/// Returns the node with the smallest p2.X inside the inclusive range from start X to end
		/// X, ignoring Y; on ties the earliest index wins, and null comes back when none falls
		/// inside.
		/// </summary>
		private CNode FindLeftestNode(Point m_StartPoint, Point m_EndPoint) 
		{
			CNode objNode = null;
			for (int i=0;i<this.arrNodes.Length;i++) 
			{
				if ((this.arrNodes[i].myPoint.p2.X >= m_StartPoint.X) && (this.arrNodes[i].myPoint.p2.X <= m_EndPoint.X)) 
				{
					if (objNode == null) 
					{
						objNode = this.arrNodes[i];
					} 
					else 
					{
						if (this.arrNodes[i].myPoint.p2.X < objNode.myPoint.p2.X)
						{
							objNode = this.arrNodes[i];
						}
					}
				}
			}
			return objNode;
		}
	
		/// <summary>
		/// Returns the smaller of the width and height ratios so the selected rectangle fits the
		/// box both ways: an 800x600 box and a 200x300 selection give 4 and 2, so 2.
		/// </summary>
		private double FindZoomFactor(Point m_StartPoint, Point m_EndPoint) 
		{
			double dbFactorX = Convert.ToDouble(this.objPBox.Width) * 1.0 / Convert.ToDouble(m_EndPoint.X - m_StartPoint.X);
			double dbFactorY = Convert.ToDouble(this.objPBox.Height) * 1.0 / Convert.ToDouble(m_EndPoint.Y - m_StartPoint.Y);
			if (dbFactorX > dbFactorY)
			{
				return dbFactorY;
			}
			else 
			{
				return dbFactorX;
			}
		}
		
		/// <summary>
		/// Post-order walk in which only childless nodes append: first the gene ID, then each
		/// ratio, each followed by a comma, e.g. "G1,0.5,1.2,". Output accumulates in
		/// strGeneListIDs, so callers clear it first to list one subtree.
		/// </summary>
		private void GetLeaves(CNode currentNode) 
		{
			if (currentNode.node_left != null) GetLeaves(currentNode.node_left);
			if (currentNode.node_right != null) GetLeaves(currentNode.node_right);
			
			if (currentNode.node_right == null && currentNode.node_left == null) 
			{
				strGeneListIDs += currentNode.myPoint.GeneID + ",";
				for (int i=0;i<currentNode.myPoint.arrRatios.Length;i++)
				{
					strGeneListIDs += currentNode.myPoint.arrRatios[i] + ",";
				}
			}
		}
		/// <summary>
		/// Euclidean distance over the first point's ratio count: (1, 2) and (4, 6) give sqrt(9 +
		/// 16) = 5.
		/// </summary>
		private double GetDistance(CPoint objPoint1, CPoint objPoint2) 
		{
			double dbTotal = 0;
			for (int i=0;i<objPoint1.arrRatios.Length;i++)
			{
				dbTotal+= Math.Pow(objPoint1.arrRatios[i] - objPoint2.arrRatios[i], 2);
			}
			return Math.Sqrt(dbTotal);
		}
		
		private DataSet ConvertToDataSet(string strInput) 
		{
			string strValue="none," + strInput.Substring(0, strInput.Length-1);
			DataSet objDS = new DataSet();
			DataTable objDT = new DataTable("GeneTable");
			objDT.Columns.Add("Gene ID");
			for (int i=0;i<this.intNumFilesLoaded;i++)
			{
				objDT.Columns.Add("Ratio " + (i + 1).ToString()); 
			}
			objDS.Tables.Add(objDT);
			
			string[] strValues = strValue.Split(',');
			// Values per row; with 2 files j is 3, so tokens 1 to 3 make row one (i % 3 = 1 opens
			// it, i % 3 = 0 adds it) and each column is (i - 1) % 3. A final group shorter than j
			// is never added.
			int j = this.intNumFilesLoaded+1;
			object[] objLabel = null;
			for (int i=1;i<strValues.Length;i++)
			{
				if((i % j) == 1)
				{
					objLabel = new object[j];
					objLabel[(i-1) % j] = strValues[i];
				}
				else if ((i % j) == 0)
				{
					objLabel[(i-1) % j] = strValues[i];
					objDS.Tables["GeneTable"].Rows.Add(objLabel);
				}
				else
				{
					objLabel[(i-1) % j] = strValues[i];
				}
			}
			return objDS;
		}
		private void objLabel_MouseHover(object sender, System.EventArgs e)
		{
			this.Cursor = Cursors.Hand;
		}
		private void objLabel_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (this.arrNodes != null)
			{
				LinkLabel objLabel = (LinkLabel)sender;
				int intNodesIndex = -1;
				// Square hit box of plus or minus this radius around the label's location: size 4
				// at zoom 1.5 gives 6 / 2 = 3 pixels.
				int intRadius = Convert.ToInt32(this.intNodeSize * this.dbCurrentZoom)/2;
				int intLeftPos = objLabel.Location.X - intRadius;
				int intRightPos = objLabel.Location.X + intRadius;
				int intTopPos = objLabel.Location.Y - intRadius;
				int intBottomPos = objLabel.Location.Y + intRadius;
				for (int i = 0; i < this.arrNodes.Length; i++)
				{
					if ((this.arrNodes[i].myPoint.p2.X >= intLeftPos) && (this.arrNodes[i].myPoint.p2.X <= intRightPos) && (this.arrNodes[i].myPoint.p2.Y >= intTopPos) && (this.arrNodes[i].myPoint.p2.Y <= intBottomPos))
					{
						intNodesIndex = i;
						break;
					}
				}
				if (intNodesIndex >= 0)
				{
					this.strGeneListIDs = "";
					this.GetLeaves(this.arrNodes[intNodesIndex]);
					this.objMainForm.PopulateRTreeDS(this.ConvertToDataSet(this.strGeneListIDs));
				}
			}
		}

		/// <summary>
		/// Finds the node whose GeneID equals the label's Name; strGeneListIDs is not cleared here,
		/// so leaves gathered earlier stay in the table unless ClearGeneListID ran first.
		/// </summary>
		private void objLabel1_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			LinkLabel objLabel = (LinkLabel)sender;
			if (this.arrNodes != null)
			{
				int intRow=-1;
				for (int i=0;i<this.arrNodes.Length;i++)
				{
					if (this.arrNodes[i].myPoint.GeneID.Equals(objLabel.Name))
					{
						intRow = i;
						break;
					}	
				}
				if (intRow != -1)
				{
					this.GetLeaves(this.arrNodes[intRow]);
					this.objMainForm.PopulateRTreeDS(this.ConvertToDataSet(this.strGeneListIDs));
				}
			}
		}

		public void ClearGeneListID()
		{
			this.strGeneListIDs = "";
		}

		public string GetZoomFileName()
		{
			return this.strZoomFileName;
		}

		public int GetZoomSizeX()
		{
			return this.intZoomSizeX;
		}

		public int GetZoomSizeY()
		{
			return this.intZoomSizeY;
		}
	}

	/// <summary>
	/// Point record: p is where DrawPoints marks it, p2 is the position that hit-testing and
	/// zooming read, and arrRatios feed distances and leaf listings.
	/// </summary>
	public class CPoint
	{
		public Point p;
		public Point p2;
		public int name;
		public int name_display;
		public CNode node;
		public string GeneID;
		public double[] arrRatios;

		public CPoint() 
		{
		}
	}
	public class CNode
	{
		public CPoint myPoint;
		public CNode node_left = null;
		public CNode node_right = null;
		public int joint_number;
		public Boolean blnSelected = true;
	
		public CNode() 
		{
		}
	}
}
