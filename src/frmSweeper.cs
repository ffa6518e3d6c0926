/*
 * Runs a minesweeper game on a grid control, using each cell's Tag string as its state: the first
 * letter is c (closed), m (mine), e (opened empty) or b (opened numbered), and a second letter d
 * marks a flag. Init sizes the grid and calls CreateMines, which resets every cell, places the
 * mines, resets the labels and starts the clock. A grid mouse-down sends right clicks to
 * DefuseMine and all others to onClick. onClick either ends the game or reveals counts, spreading
 * through OpenArea and OpenOrDisplay, which call each other. The two labels hold the mine and time
 * counters as text that is parsed back on each update.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace grdDemo.frm
{
	public class frmSweeper : System.Windows.Forms.Form
	{
		private ppsGrid.Grid grid;
		private System.Windows.Forms.ImageList imgList;
		private System.Windows.Forms.ToolTip tipToolTip;
		private System.Windows.Forms.Timer tmeTime;
		private System.Windows.Forms.Button btnSmilie;
		private System.Windows.Forms.Label labTime;
		private System.Windows.Forms.Label labMines;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;

		/// <summary>
		/// Divisor of the cell count that gives the number of mines.
		/// </summary>
		private int vDifficulty=6;					// Schwierigkeitsgrad
		private int vRowCount=16;				// 16
		private int vColCount=24;
		private int vMineCount=0;

		private static int bm_Empty=0;
		private static int bm_Defused=1;
		private static int bm_nomine=2;
		private static int bm_mine=3;
		private static int bm_bad=10;
		private static int bm_good=11;
		private static int bm_oha=12;

		private System.ComponentModel.IContainer components = null;

		public frmSweeper()
		{
			InitializeComponent();
		}
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
				components.Dispose();
			base.Dispose( disposing );
			grid.BackColorCell=Color.FromKnownColor(KnownColor.ActiveBorder);
		}

		#region Programm
		public void Init()
		{
			// With 24 columns and 16 rows of 16-pixel cells this gives 404 by 316 pixels.
			this.Size=new Size(vColCount*16+20,vRowCount*16+60);
			// 24*16/6 = 384/6 = 64 mines.
			vMineCount=(vColCount*vRowCount)/vDifficulty;
			grid.AddCols(vColCount);
			grid.AddRows(vRowCount);

			grid.CellPadding.All=0;
			for (int i=0;i<grid.Cols.Count;i++) grid.Cols[i].Width=16;
			for (int i=0;i<grid.Rows.Count;i++) grid.Rows[i].Height=16;
			grid.Width=vColCount*16+4;
			grid.Height=vRowCount*16+4;
			CreateMines();
		}
		public void CreateMines()
		{
			Bitmap blank=new Bitmap(imgList.Images[bm_Empty]);
			Random rnd=new Random();
			for (int x=0;x<grid.Cols.Count;x++)
				for (int y=0;y<grid.Rows.Count;y++)
				{
					grid[x,y].Image=blank; grid[x,y].Tag="c";
				}
			// i advances only when a new mine is placed, so occupied cells are retried; the loop
			// ends only while vMineCount does not exceed the cell count.
			for (int i=0;i<vMineCount;)
			{
				int y=rnd.Next(vRowCount);
				int x=rnd.Next(vColCount);
				if (IsFieldMine(x,y)) continue;
				grid[x,y].Tag="m";
				i++;
			}
			labTime.Text="0";
			labMines.Text=vMineCount.ToString();
			btnSmilie.Image=imgList.Images[bm_good];
			tmeTime.Interval=1000; tmeTime.Start();
		}
		public void Timer(object sender, EventArgs e)
		{
			// The label text is the counter itself, so it must stay a valid integer.
			int tm=int.Parse(labTime.Text)+1;
			labTime.Text=tm.ToString();
		}
		public void onMouseDown(object sender, MouseEventArgs e)
		{
			btnSmilie.Image=imgList.Images[bm_oha];
			// Pixels map to cells by integer division, e.g. e.X=37 gives column 2.
			if (e.Button==MouseButtons.Right) DefuseMine(e.X/16, e.Y/16); else onClick(sender, e);
		}
		public void onMouseUp(object sender, MouseEventArgs e)
		{
			// A lost game (clock stopped) keeps its face until the next game.
			if (tmeTime.Enabled) btnSmilie.Image=imgList.Images[bm_good];
		}
		public void onClick(object sender, MouseEventArgs e)
		{
			Bitmap mine=new Bitmap(imgList.Images[bm_mine]);
			int xPos=(e.X/16);
			int yPos=(e.Y/16);
			// A flagged cell falls into the else branch and is then ignored, so a flag protects
			// its mine.
			if (IsFieldMine(xPos, yPos) && !IsFieldDefused(xPos, yPos))
			{
				tmeTime.Stop();
				btnSmilie.Image=imgList.Images[bm_bad];
				for (yPos=0;yPos<vRowCount;yPos++)
					for (xPos=0;xPos<vColCount;xPos++) 
						if (IsFieldMine(xPos, yPos)) grid[xPos,yPos].Image=mine;
			} else {
				if (!IsFieldDefused(xPos, yPos))
				{
					int count=CountMines(xPos, yPos);
					// A count of 1 picks image 4 (3+count).
					if (count==0) OpenArea(xPos, yPos);
					else if (count<7) grid[xPos,yPos].Image=new Bitmap(imgList.Images[3+count]);
				}
			}
		}
		private void btnSmilie_Click(object sender, System.EventArgs e)
		{
			CreateMines();
		}

		public ppsGrid.GridCell getField(int x, int y)
		{
			return grid[x,y];
		}

		public int CountMines(int xPos, int yPos)
		{
			int count=0;
			// Checks the eight neighbours; off-grid positions count as no mine because IsFieldMine
			// bounds-checks.
			for (int y=0;y<3;y++)
				for (int x=0;x<3;x++) 
					if ((x!=1)||(y!=1)) if (IsFieldMine(xPos+x-1, yPos+y-1)) count++;
			return count;
		}
		public void DefuseMine(int xPos, int yPos)
		{
			ppsGrid.GridCell cell=getField(xPos, yPos);
			int count=int.Parse(labMines.Text);
			if (IsFieldDefused(xPos, yPos))
			{
				// Removing a flag keeps only the first letter, e.g. "md" becomes "m", so mine
				// status survives flagging.
				cell.Tag=((string)cell.Tag).Substring(0,1);
				cell.Image=new Bitmap(imgList.Images[bm_Empty]);
				labMines.Text=(count+1).ToString();
			} else {
				cell.Tag=cell.Tag+"d";
				cell.Image=new Bitmap(imgList.Images[bm_Defused]);
				labMines.Text=(count-1).ToString();
			}
		}
		public void DisplayMine(int xPos, int yPos)
		{
			int count=CountMines(xPos, yPos);
			ppsGrid.GridCell cell=getField(xPos, yPos);
			if (count==0)
			{
				cell.Image=new Bitmap(imgList.Images[bm_nomine]);
				// Opened cells no longer start with c, so OpenOrDisplay will not visit them again,
				// which ends the recursion.
				cell.Tag="e";
			} else
			if (count<7)
			{
				cell.Image=new Bitmap(imgList.Images[3+count]);
				cell.Tag="b";
			}
		}

		public bool IsFieldMine(int x, int y)
		{
			if ((x>=0)&&(x<vColCount)&&(y>=0)&&(y<vRowCount)) return (getField(x,y).Tag as string).StartsWith("m");
				else return false;
		}
		public bool IsFieldEmpty(int x, int y)
		{
			if ((x>=0)&&(x<vColCount)&&(y>=0)&&(y<vRowCount)) return (getField(x,y).Tag as string).StartsWith("e");
				else return false;
		}
		public bool IsFieldDefused(int x, int y)
		{
			if ((x>=0)&&(x<vColCount)&&(y>=0)&&(y<vRowCount))
			{
				string tag=getField(x,y).Tag as string;
				// A one-letter tag has no flag.
				if (tag.Length>1) return (tag.Substring(1,1)=="d");
			}
			return false;
		}
		public bool IsFieldClosed(int x, int y)
		{
			if ((x>=0)&&(x<vColCount)&&(y>=0)&&(y<vRowCount)) return (getField(x,y).Tag as string).StartsWith("c");
				else return false;
		}
		/// <summary>
		/// Walks left, then right, from the start cell, showing each cell and opening the rows
		/// above and below. Each walk stops after the first cell that touches a mine; that cell is
		/// still shown.
		/// </summary>
		public void OpenArea(int xPos, int yPos)
		{
			int x=xPos;
			for (;x>-1;x--)
			{
				DisplayMine(x, yPos);
				OpenOrDisplay(x, yPos-1);
				OpenOrDisplay(x, yPos+1);
				if (CountMines(x, yPos)>0) break;
			}
			x=xPos;
			for (;x<vColCount;x++)
			{
				DisplayMine(x, yPos);
				OpenOrDisplay(x, yPos-1);
				OpenOrDisplay(x, yPos+1);
				if (CountMines(x, yPos)>0) break;
			}
		}
		public void OpenOrDisplay(int x, int y)
		{
			// Only y is checked here; an x outside the grid fails in IsFieldClosed.
			if ((y>=0)&&(y<vRowCount))
			if (IsFieldClosed(x,y))
			{
				if (CountMines(x,y)>0) DisplayMine(x, y);
					else OpenArea(x, y);
			}
		}
		#endregion

		#region Vom Windows Form Designer generierter Code
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung.
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmSweeper));
			this.grid = new ppsGrid.Grid();
			this.imgList = new System.Windows.Forms.ImageList(this.components);
			this.tipToolTip = new System.Windows.Forms.ToolTip(this.components);
			this.tmeTime = new System.Windows.Forms.Timer(this.components);
			this.btnSmilie = new System.Windows.Forms.Button();
			this.labMines = new System.Windows.Forms.Label();
			this.labTime = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// grid
			// 
			this.grid.BackColorApp = System.Drawing.SystemColors.Window;
			this.grid.Location = new System.Drawing.Point(4, 25);
			this.grid.Name = "grid";
			this.grid.Scrollbar = ppsGrid.eScrollbar.None;
			this.grid.SelectionType = ppsGrid.eSelectionType.Cell;
			this.grid.Size = new System.Drawing.Size(388, 516);
			this.grid.TabIndex = 0;
			this.grid.MouseDown += new System.Windows.Forms.MouseEventHandler(this.onMouseDown);
			this.grid.MouseUp += new System.Windows.Forms.MouseEventHandler(this.onMouseUp);
			// 
			// imgList
			// 
			this.imgList.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
			this.imgList.ImageSize = new System.Drawing.Size(16, 16);
			this.imgList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgList.ImageStream")));
			this.imgList.TransparentColor = System.Drawing.SystemColors.Window;
			// 
			// tmeTime
			// 
			this.tmeTime.Tick += new System.EventHandler(this.Timer);
			// 
			// btnSmilie
			// 
			this.btnSmilie.Image = ((System.Drawing.Image)(resources.GetObject("btnSmilie.Image")));
			this.btnSmilie.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btnSmilie.ImageIndex = 11;
			this.btnSmilie.ImageList = this.imgList;
			this.btnSmilie.Location = new System.Drawing.Point(4, 4);
			this.btnSmilie.Name = "btnSmilie";
			this.btnSmilie.Size = new System.Drawing.Size(22, 19);
			this.btnSmilie.TabIndex = 1;
			this.btnSmilie.Click += new System.EventHandler(this.btnSmilie_Click);
			// 
			// labMines
			// 
			this.labMines.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labMines.Location = new System.Drawing.Point(75, 4);
			this.labMines.Name = "labMines";
			this.labMines.Size = new System.Drawing.Size(65, 20);
			this.labMines.TabIndex = 2;
			this.labMines.Text = "160";
			this.labMines.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labTime
			// 
			this.labTime.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labTime.Location = new System.Drawing.Point(195, 4);
			this.labTime.Name = "labTime";
			this.labTime.Size = new System.Drawing.Size(81, 20);
			this.labTime.TabIndex = 2;
			this.labTime.Text = "160";
			this.labTime.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(42, 9);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(33, 16);
			this.label1.TabIndex = 3;
			this.label1.Text = "Minen";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(170, 9);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(26, 16);
			this.label2.TabIndex = 3;
			this.label2.Text = "Zeit";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// frmSweeper
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(396, 545);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.labMines,
																		  this.btnSmilie,
																		  this.grid,
																		  this.labTime,
																		  this.label1,
																		  this.label2});
			this.DockPadding.Bottom = 1;
			this.DockPadding.Left = 1;
			this.DockPadding.Right = 1;
			this.DockPadding.Top = 22;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmSweeper";
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "GridSweeeeep...";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
