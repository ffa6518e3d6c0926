/*
 * Shows outlining on both axes of a grid: region rows down column 1 and year columns across row 1,
 * each with an expand marker. Init must run after construction to add the cells and labels.
 * Expanding a region inserts four country rows, and expanding a year inserts four columns, both
 * filled with random numbers.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using ppsGrid;

#pragma warning disable 1591
namespace grdDemo.frm
{
	public class frmGrid : System.Windows.Forms.Form
	{
		private ppsGrid.Grid grid;
		private ppsGrid.GridCol gridCol1;
		private ppsGrid.GridCol gridCol2;
		private ppsGrid.GridCol colFirst;
		private ppsGrid.GridCol colName;
		private ppsGrid.GridRow rowFirst;
		private ppsGrid.GridRow rowName;
		private System.Windows.Forms.RichTextBox richTextBox1;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public frmGrid()
		{
			InitializeComponent();
		}


		/// <summary>
		/// Indexing is [column,row]: column 1 holds the region names in rows 2 to 5, and row 1
		/// holds the years in columns 2 to 5.
		/// </summary>
		public void Init()
		{
			grid.AddCols(5);
			grid.AddRows(5);

			grid[1,1].Value="Region/Datum";
			grid[1,2].Value="Europa";
			grid[1,3].Value="Afrika";
			grid[1,4].Value="Amerika";
			grid[1,5].Value="Asien";

			grid[1,1].Value="Region/Datum";
			grid[2,1].Value="2000";
			grid[3,1].Value="2001";
			grid[4,1].Value="2002";
			grid[5,1].Value="2003";
			
			for (int i=2;i<6;i++)
			{
				grid.Cols[i].Outline.HasChild=true;
				grid.Rows[i].Outline.HasChild=true;
			}
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.grid = new ppsGrid.Grid();
			this.colFirst = new ppsGrid.GridCol();
			this.colName = new ppsGrid.GridCol();
			this.rowFirst = new ppsGrid.GridRow();
			this.rowName = new ppsGrid.GridRow();
			this.gridCol1 = new ppsGrid.GridCol();
			this.gridCol2 = new ppsGrid.GridCol();
			this.richTextBox1 = new System.Windows.Forms.RichTextBox();
			this.SuspendLayout();
			// 
			// grid
			// 
			this.grid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.grid.BackColorFixedGradient = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(64)));
			this.grid.Cols.AddRange(new ppsGrid.GridCol[] {
															  this.colFirst,
															  this.colName});
			this.grid.Location = new System.Drawing.Point(8, 8);
			this.grid.Name = "grid";
			this.grid.PreferredColWidth = 120;
			this.grid.Rows.AddRange(new ppsGrid.GridRow[] {
															  this.rowFirst,
															  this.rowName});
			this.grid.Scrollbar = ppsGrid.eScrollbar.Both;
			this.grid.ScrollbarVisible = ppsGrid.eScrollbarVisible.Always;
			this.grid.Size = new System.Drawing.Size(254, 117);
			this.grid.TabIndex = 0;
			this.grid.BeforeExpand += new ppsGrid.OnBeforeExpand(this.grid_BeforeExpand);
			// 
			// colFirst
			// 
			this.colFirst.AutoNumber = true;
			this.colFirst.Fixed = true;
			this.colFirst.Name = "colFirst";
			this.colFirst.Width = 25;
			// 
			// colName
			// 
			this.colName.Name = "colName";
			this.colName.OutlineMode = true;
			this.colName.Width = 80;
			// 
			// rowFirst
			// 
			this.rowFirst.Fixed = true;
			this.rowFirst.Height = 20;
			this.rowFirst.Name = "rowFirst";
			this.rowFirst.OutlineMode = true;
			// 
			// rowName
			// 
			this.rowName.Height = 48;
			this.rowName.Name = "rowName";
			this.rowName.OutlineMode = true;
			// 
			// gridCol1
			// 
			this.gridCol1.Fixed = true;
			this.gridCol1.Name = "gridCol1";
			// 
			// gridCol2
			// 
			this.gridCol2.BackColorCell = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(192)), ((System.Byte)(255)));
			this.gridCol2.BackColorCellGradient = System.Drawing.Color.Blue;
			this.gridCol2.Name = "gridCol2";
			this.gridCol2.WidthPercent = 100;
			this.gridCol2.WidthType = ppsGrid.eWidthType.ToFill;
			// 
			// richTextBox1
			// 
			this.richTextBox1.Location = new System.Drawing.Point(314, 37);
			this.richTextBox1.Name = "richTextBox1";
			this.richTextBox1.Size = new System.Drawing.Size(210, 186);
			this.richTextBox1.TabIndex = 1;
			this.richTextBox1.Text = "richTextBox1";
			this.richTextBox1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.richTextBox1_MouseDown);
			// 
			// frmGrid
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(545, 256);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.richTextBox1,
																		  this.grid});
			this.DockPadding.All = 8;
			this.Name = "frmGrid";
			this.Text = "frmGrid";
			this.ResumeLayout(false);
		}
		#endregion
		/// <summary>
		/// Runs only on the first expansion and never for the corner cell at column 1, row 1.
		/// Values come from rand.Next(10000), so they range from 0 to 9999, and only the first four
		/// of each list's five country names are used.
		/// </summary>
		private void grid_BeforeExpand(object sender, BeforeExpandEventArgs e)
		{
			Random rand=new Random();
			string [,] Kontinent={{"Deutschland", "Frankreich", "Italien", "Spanien", "Schweiz"},
									  {"Kenia", "Südafrika", "Ghana", "Ägypten", "Algerien"},
									  {"Kanada", "Mexiko", "Bolivien", "Peru", "Brasilien"},
									  {"Japan", "Indien", "Taiwan", "China", "Singapur"}};
			

			if (e.FirstTime)
				if (e.Column!=1 || e.Row!=1) 
				{
					if (grid.Cols[e.Column].OutlineMode) 
					{
						// Expanding a region row inserts four country rows below it; the region's
						// place among the region rows, counted back to row 1, picks its country list.
						int k=0;
						// For the first region the loop stops at once and k stays 0, so it takes
						// the first row of Kontinent; each region further down counts one more
						// step.
						for (GridRow r=grid.Rows[e.Row].Outline.PrevRow;r.Row>1;r=r.Outline.PrevRow) k++;
						grid.Rows[e.Row].Outline.AddChilds(4);
						for (int j=2;j<6;j++)
							for (int i=0;i<4;i++)
							{
								grid[1, i+e.Row+1].Value=Kontinent[k, i];
								grid[j, i+e.Row+1].Value=rand.Next(10000);
							}
					}
					
					// Expanding in an outline-mode row inserts four columns right after e.Column
					// and fills rows 2 to 5 of each.
					if (grid.Rows[e.Row].OutlineMode) 
					{
						grid.Cols[e.Column].Outline.AddChilds(4);
						for (int i=0;i<4;i++)
							for (int j=2;j<6;j++)
								grid[i+e.Column+1, j].Value=rand.Next(10000);
					}
				}
		}

		/// <summary>
		/// Breaks into the debugger on a mouse press, and only when one is attached.
		/// </summary>
		private void richTextBox1_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (System.Diagnostics.Debugger.IsAttached) System.Diagnostics.Debugger.Break();			
		}
	}
}
