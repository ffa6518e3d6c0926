/*
 * Shows one picture in every cell of a 3×3 grid so each cell displays a different combination of
 * horizontal and vertical image alignment. The picture comes from a hidden PictureBox filled from
 * resources. Init must run after the constructor to size the cells and apply the alignments.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using ppsGrid;

namespace grdDemo.frm{
	public class frmPicAlign : System.Windows.Forms.Form{
		private System.Windows.Forms.PictureBox picBox;
		private ppsGrid.GridCol colLeft;
		private ppsGrid.GridCol colCenter;
		private ppsGrid.GridCol colRight;
		private ppsGrid.GridRow rowUp;
		private ppsGrid.GridRow rowCenter;
		private ppsGrid.GridRow rowDown;
		private ppsGrid.GridRow rowTitle;
		private ppsGrid.GridCol colNo;
		private System.ComponentModel.IContainer components = null;
		private ppsGrid.Grid grid;

		public frmPicAlign(){
			//
			// Erforderlich für die Windows Form-Designerunterstützung
			//
			InitializeComponent();
		}

		protected override void Dispose( bool disposing ){
			if( disposing ){
				if( components != null ) components.Dispose();
			}
			base.Dispose( disposing );
		}

		public void Init(){
			Image pic = picBox.Image;
			// Each non-fixed row and column is sized to the picture plus 24 pixels, leaving room
			// around the image to see the alignment; for example, a 100-pixel-high picture gives
			// 124-pixel rows.
			for( int row = grid.FixedRowCount; row < grid.Rows.Count; row++ ) grid.Rows[row].Height = pic.Height + 24;
			for( int col = grid.FixedColCount; col < grid.Cols.Count; col++ ) grid.Cols[col].Width = pic.Width + 24;
			for( int col = grid.FixedColCount; col < grid.Cols.Count; col++ ){
				for( int row = grid.FixedRowCount; row < grid.Rows.Count; row++ ){
					// Each cell gets its own Bitmap built from the source image, and its text
					// "col.row" labels the cell.
					grid.Cells[col, row].Image = new Bitmap( pic );
					grid.Cells[col, row].Value = col.ToString() + "." + row.ToString();
				}
			}
			// Horizontal alignment is set per column through each row's named indexer, and
			// vertical alignment per row through each column's, so each non-fixed cell combines
			// one of each.
			foreach( GridRow row in grid.Rows ){
				row["colLeft"].ImageAlignHorz = eContentAlign.MiddleLeft;
				row["colCenter"].ImageAlignHorz = eContentAlign.MiddleCenter;
				row["colRight"].ImageAlignHorz = eContentAlign.MiddleRight;
			}
			foreach( GridCol col in grid.Cols ){
				col["rowUp"].ImageAlignVert = eContentAlign.TopCenter;
				col["rowCenter"].ImageAlignVert = eContentAlign.MiddleCenter;
				col["rowDown"].ImageAlignVert = eContentAlign.BottomCenter;
			}
		}

		#region Vom Windows Form Designer generierter Code

		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung. Der Inhalt der Methode kann nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmPicAlign));
			this.grid = new ppsGrid.Grid();
			this.colNo = new ppsGrid.GridCol();
			this.colLeft = new ppsGrid.GridCol();
			this.colCenter = new ppsGrid.GridCol();
			this.colRight = new ppsGrid.GridCol();
			this.rowTitle = new ppsGrid.GridRow();
			this.rowUp = new ppsGrid.GridRow();
			this.rowCenter = new ppsGrid.GridRow();
			this.rowDown = new ppsGrid.GridRow();
			this.picBox = new System.Windows.Forms.PictureBox();
			this.SuspendLayout();
			// 
			// grid
			// 
			this.grid.CellHomeVisible = true;
			this.grid.CellPadding.All = 8;
			this.grid.Cols.AddRange(new object[] {
					this.colNo,
					this.colLeft,
					this.colCenter,
					this.colRight});
			this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grid.FixedRowType = ppsGrid.eFixedRowType.Left;
			this.grid.MaxColWidth = 180;
			this.grid.MaxRowHeight = 180;
			this.grid.MinColWidth = 8;
			this.grid.MinRowHeight = 8;
			this.grid.Name = "grid";
			this.grid.Rows.AddRange(new object[] {
					this.rowTitle,
					this.rowUp,
					this.rowCenter,
					this.rowDown});
			this.grid.Scrollbar = ppsGrid.eScrollbar.Both;
			this.grid.ScrollbarVisible = ppsGrid.eScrollbarVisible.Auto;
			this.grid.SelectionType = ppsGrid.eSelectionType.None;
			this.grid.Size = new System.Drawing.Size(464, 365);
			this.grid.StringTrimming = System.Drawing.StringTrimming.None;
			this.grid.TabIndex = 0;
			// 
			// colNo
			// 
			this.colNo.Fixed = true;
			this.colNo.Name = "colNo";
			// 
			// colLeft
			// 
			this.colLeft.Name = "colLeft";
			// 
			// colCenter
			// 
			this.colCenter.Name = "colCenter";
			// 
			// colRight
			// 
			this.colRight.Name = "colRight";
			// 
			// rowTitle
			// 
			this.rowTitle.Fixed = true;
			this.rowTitle.Name = "rowTitle";
			// 
			// rowUp
			// 
			this.rowUp.Name = "rowUp";
			// 
			// rowCenter
			// 
			this.rowCenter.Name = "rowCenter";
			// 
			// rowDown
			// 
			this.rowDown.Name = "rowDown";
			// 
			// picBox
			// 
			this.picBox.Image = ((System.Drawing.Image)(resources.GetObject("picBox.Image")));
			this.picBox.Location = new System.Drawing.Point(296, 200);
			this.picBox.Name = "picBox";
			this.picBox.Size = new System.Drawing.Size(127, 128);
			this.picBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.picBox.TabIndex = 1;
			this.picBox.TabStop = false;
			this.picBox.Visible = false;
			// 
			// frmPicAlign
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(464, 365);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
					this.picBox,
					this.grid});
			this.Name = "frmPicAlign";
			this.Text = "Picture-Alignment";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
