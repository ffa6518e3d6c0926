/*
 * Fills a grid with sample rows drawn at random from the installed font families, each in a random
 * size, to show fonts set per row and per cell. Init must be called after construction: it adds
 * eight rows per family, widens the name column to fit, and then sorts by family name in
 * descending order. Clicking the grid writes its focus cell and scroll position to the console.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Text;
using ppsGrid;

#pragma warning disable 1591
namespace grdDemo.frm
{
	public class frmFonts : System.Windows.Forms.Form
	{
		private ppsGrid.Grid grid;
		private ppsGrid.GridCol colNo;
		private ppsGrid.GridCol colName;
		private ppsGrid.GridCol colSize;
		private ppsGrid.GridCol colText;
		private ppsGrid.GridRow rowTitle;
    

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public frmFonts()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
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


		/// <summary>
		/// Rows are filled from the last one down to row 1, because row 0 is the fixed title row.
		/// With 100 families, 800 rows are added, and each gets a random family and one of the
		/// listed point sizes.
		/// </summary>
		public void Init()
		{
			ppsGrid.GridRow row;
			InstalledFontCollection ifc=new InstalledFontCollection();
			FontFamily ff;
			int FamiliesCount=ifc.Families.GetLength(0);
			int size;

			int mx=0;
			Graphics gr=this.CreateGraphics();
			Random rnd=new Random();
			byte[] sizes={8, 9, 10, 12, 14, 16, 20, 24, 36, 48, 72};
			string LongText="The quick brown fox jump over the lazy dogs 0123456789";
			grid.AddRows(FamiliesCount*8);
      
			grid.Rows[0].Height=12;
			for (int i=grid.Rows.Count-1;i>0;i--)
			{
				row=grid.Rows[i];
				// Building a bold Font fails for a family without a bold style; the catch then
				// marks the row instead of ending the loop.
				try
				{
					ff=ifc.Families[rnd.Next(FamiliesCount)];
					size=sizes[rnd.Next(sizes.Length)];
					row.Font=new Font(ff, size, FontStyle.Bold);
					grid.Cells["colNo",i].Value=i;
					grid.Cells["colName",i].Value=ff.Name;
					grid.Cells["colSize",i].Value=size;
					grid.Cells["colText",i].Value=LongText;
					row[0].Value="1234";

					// Cols[1] is colName; it grows to the widest measured name but ignores widths
					// of 400 pixels or more.
					mx=(int)gr.MeasureString(ff.Name, row.Font).Width;
					if (grid.Cols[1].Width<mx && mx<400)
						grid.Cols[1].Width=mx;

					grid.Cells[3,i].Font=new Font(ff, 10);
				}
				catch
				{
					grid.Cells[0,i].Value="Exception";
				}
			}
			gr.Dispose();
			grid.Cols["colName"].Sort(eSortDirection.Descending);
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmFonts));
			this.grid = new ppsGrid.Grid();
			this.colNo = new ppsGrid.GridCol();
			this.colName = new ppsGrid.GridCol();
			this.colSize = new ppsGrid.GridCol();
			this.colText = new ppsGrid.GridCol();
			this.rowTitle = new ppsGrid.GridRow();
			this.SuspendLayout();
			// 
			// grid
			// 
			this.grid.Cols.AddRange(new ppsGrid.GridCol[] {
															  this.colNo,
															  this.colName,
															  this.colSize,
															  this.colText});
			this.grid.ControlEditInfo.Control = null;
			this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grid.FixedColType = ppsGrid.eFixedColType.Title;
			this.grid.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.grid.ForeColorFixed = System.Drawing.Color.Blue;
			this.grid.Name = "grid";
			this.grid.Rows.AddRange(new ppsGrid.GridRow[] {
															  this.rowTitle});
			this.grid.Size = new System.Drawing.Size(244, 148);
			this.grid.TabIndex = 1;
			this.grid.FocusCellChanged += new ppsGrid.OnFocusCellChanged(this.grid_FocusCellChanged);
			this.grid.Click += new System.EventHandler(this.grid_Click);
			// 
			// colNo
			// 
			this.colNo.AutoNumber = true;
			this.colNo.Fixed = true;
			this.colNo.Name = "colNo";
			// 
			// colName
			// 
			this.colName.Name = "colName";
			// 
			// colSize
			// 
			this.colSize.Name = "colSize";
			// 
			// colText
			// 
			this.colText.Name = "colText";
			// 
			// rowTitle
			// 
			this.rowTitle.Fixed = true;
			this.rowTitle.Name = "rowTitle";
			// 
			// frmFonts
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(244, 148);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.grid});
			this.Name = "frmFonts";
			this.Text = "Fonts";
			this.ResumeLayout(false);
		}
		#endregion

		private void grid_FocusCellChanged(object sender, ppsGrid.FocusCellChangedEventArgs e)
		{
		}

		private void grid_Click(object sender, System.EventArgs e)
		{
			Console.Write("FocusCell: "+grid.FocusCell+"  ");
			Console.Write("TopRow   : "+grid.TopRow.Row+"  ");
			Console.Write("LeftCol  : "+grid.LeftCol.Column);
			Console.WriteLine("");
		}


	}



}
