/*
 * Fills a demo grid with randomly generated outline rows, then shows each row's outline links next
 * to it and logs the grid's events. Init must run after the constructor, because it indexes the
 * columns in the order InitializeComponent adds them. Init works in two passes: the first builds
 * the tree and random cell data, and the second reads each row's level, parent, children,
 * neighbours and path back into the extra columns. The event handlers only write to debug output,
 * except MouseDown, which shows a hit test in the text box below the grid.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using ppsGrid;

namespace grdDemo.frm{
	public class frmOutlineRow : System.Windows.Forms.Form{
		private System.Windows.Forms.Label labHitTest;
		private System.Windows.Forms.TextBox txtHitTest;
		private System.Windows.Forms.ImageList imgList;
		private ppsGrid.GridCol colNo;
		private ppsGrid.GridCol colName;
		private ppsGrid.GridCol colStadt;
		private ppsGrid.GridCol colData;
		private ppsGrid.GridCol colLevel;
		private ppsGrid.GridCol colParent;
		private ppsGrid.GridCol colFirstChild;
		private ppsGrid.GridCol colLastChild;
		private ppsGrid.GridCol colPrevRow;
		private ppsGrid.GridCol colNextRow;
		private ppsGrid.GridCol colPath;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Fixed first row added in InitializeComponent; Init writes the column captions into row
		/// 0.
		/// </summary>
		public ppsGrid.GridRow rowTitle;
		private ppsGrid.Grid grid;

		public frmOutlineRow(){
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		protected override void Dispose( bool disposing ){
			if( disposing && components != null ) components.Dispose();
			base.Dispose( disposing );
		}

		/// <summary>
		/// Must be called once after construction; any exception is caught and only its stack trace
		/// is shown in a message box.
		/// </summary>
		public void Init(){
			GridRow row;
			Random Rnd = new Random();
			int cnt, col;
			DateTime date = new DateTime( DateTime.Today.Year, 1, 1 );
			int rgb;
			int j;
			try{
				grid.Scrollbar = eScrollbar.Both;
				// Column indices follow the AddRange order in InitializeComponent: 0 colNo, 1
				// colName, 2 colStadt, 3 colData, and so on up to 10 colPath.
				grid.Cols[0].Width = 50;
				grid.Cols[1].Width = grid.Cols[2].Width = grid.Cols[3].Width = grid.Cols[4].Width = 150;
				grid.Cols[10].Width = 400;
				grid.Cols[0].FormatString = "0000";
				grid.Cols[0].Fixed = true;
				grid.Cells["colName", 0].Value = "Name";
				grid.Cells["colStadt", 0].Value = "Stadt";
				grid.Cells["colData", 0].Value = "Daten";
				grid.Cells["colLevel", 0].Value = "Level";
				grid.Cells["colParent", 0].Value = "Parent";
				grid.Cells["colFirstChild", 0].Value = "First-Child";
				grid.Cells["colLastChild", 0].Value = "Last-Child";
				grid.Cells["colPrevRow", 0].Value = "Prev-Row";
				grid.Cells["colNextRow", 0].Value = "Next-Row";
				grid.Cells["colPath", 0].Value = "Path";
				grid.Cells["colPath", 0].Image = (Bitmap)imgList.Images[0];
				grid.Cells["colPath", 0].ImageAlignHorz = eContentAlign.MiddleRight;
				grid.AddRows( 10 );
				grid.Rows[1].Fixed = grid.Rows[2].Fixed = true;
				grid.Rows[3].BackColorCell = Color.Gold;
				// Builds eight level colours: backgrounds step down from 255 by 8 per level (255,
				// 247 … 199 grey) while foregrounds step up by 16 (0, 16 … 112).
				for( cnt = 0; cnt < 8; cnt++ ){
					rgb = 255 - cnt * 8;
					grid.LevelColors.Add( new GridColor( Color.FromArgb( rgb, rgb, rgb ) ) );
					grid.LevelColors[cnt].ForeColorCell = Color.FromArgb( cnt * 16, cnt * 16, cnt * 16 );
				}
				grid.ResetCellPadding();
				grid.BackColorApp = Color.Yellow;
				// Rows.Count is re-read on every pass, so any rows added to the grid during this
				// loop are also visited and get data and possibly children of their own.
				for( cnt = grid.FixedRowCount; cnt < grid.Rows.Count; cnt++ ){
					row = grid.Rows[cnt];
					// Deeper rows are less likely to get children: at level 0, Next(10) must be 3
					// to 9 (7 in 10), and at level 1 it must be 4 to 9 (6 in 10). From level 7 the
					// test can never pass, so Next(8 - Level) is never called with 0 or less. A
					// level-0 row gets 1 to 8 children, and a level-2 row gets 1 to 6.
					if( Rnd.Next( 10 ) > 2 + row.Outline.Level ) row.Outline.AddChilds( Rnd.Next( 8 - row.Outline.Level ) + 1 );
					// Columns 1 and 2 (colName, colStadt) get random lowercase words of 2 to 12
					// letters.
					for( col = 1; col < 3; col++ ) grid.Cells[col, cnt].Value = RandomString( Rnd, 2, Rnd.Next( 12 ) + 2 );
					// colData gets mixed value types so the column holds integers, doubles below
					// 1000, dates within the current year and, in two of five cases, words.
					switch( Rnd.Next( 5 ) ){
						case 0:
							grid.Cells[3, cnt].Value = Rnd.Next();
							break;
						case 1:
							grid.Cells[3, cnt].Value = Rnd.NextDouble() * 1000;
							break;
						case 2:
							grid.Cells[3, cnt].Value = date.AddDays( Rnd.Next( 366 ) );
							break;
						case 3:
						case 4:
							grid.Cells[3, cnt].Value = RandomString( Rnd, 2, Rnd.Next( 10 ) + 2 );
							break;
					}
					// In about one row in three, one random cell gets a border-side value cast
					// from 0 to 15.
					if( Rnd.Next( 3 ) == 1 ) grid.Cells[Rnd.Next( grid.Cols.Count ), cnt].CellBorderSide = (eCellBorderSide)Rnd.Next( 16 );
				}
				// Uses a second pass because a row's name is only set when the first loop reaches
				// that row, so a single pass could read the names of later rows before they are
				// filled.
				for( cnt = grid.FixedRowCount; cnt < grid.Rows.Count; cnt++ ){
					row = grid.Rows[cnt];
					grid.Cells["colLevel", cnt].Value = row.Outline.Level;
					// Relation columns show the related row's colName text, not its index.
					j = grid.Cols["colName"].Column;
					if( row.Outline.Parent != null ) grid.Cells["colParent", cnt].Value = grid.Cells[j, row.Outline.Parent.Row].Value;
					if( row.Outline.FirstChild != null ) grid.Cells["colFirstChild", cnt].Value = grid.Cells[j, row.Outline.FirstChild.Row].Value;
					if( row.Outline.LastChild != null ) grid.Cells["colLastChild", cnt].Value = grid.Cells[j, row.Outline.LastChild.Row].Value;
					if( row.Outline.PrevRow != null ) grid.Cells["colPrevRow", cnt].Value = grid.Cells[j, row.Outline.PrevRow.Row].Value;
					if( row.Outline.NextRow != null ) grid.Cells["colNextRow", cnt].Value = grid.Cells[j, row.Outline.NextRow.Row].Value;
					grid.Cells["colPath", cnt].Value = row.Outline.FullPath( 2, "." );
				}
			} catch( Exception e ){
				MessageBox.Show( e.StackTrace );
			}
		}

		/// <summary>
		/// Returns cnt lowercase ASCII letters (bytes 97 to 122), where cnt is in [min, max)
		/// because the upper bound of Random.Next is exclusive. For example, min 2 and max 5 gives
		/// 2 to 4 letters. The buffer is sized to max, so it always fits cnt. If max equals min,
		/// Next returns min.
		/// </summary>
		private string RandomString( Random rnd, int min, int max ){
			int cnt = rnd.Next( min, max );
			byte[] bB = new byte[max];
			for( int i = 0; i < cnt; i++ ) bB[i] = (byte)rnd.Next( 97, 123 );
			return Encoding.ASCII.GetString( bB, 0, cnt );
		}

		#region Vom Windows Form Designer generierter Code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent(){
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager( typeof( frmOutlineRow ) );
			this.colNo = new ppsGrid.GridCol();
			this.colName = new ppsGrid.GridCol();
			this.colStadt = new ppsGrid.GridCol();
			this.colData = new ppsGrid.GridCol();
			this.colLevel = new ppsGrid.GridCol();
			this.colParent = new ppsGrid.GridCol();
			this.colFirstChild = new ppsGrid.GridCol();
			this.colLastChild = new ppsGrid.GridCol();
			this.colPrevRow = new ppsGrid.GridCol();
			this.colNextRow = new ppsGrid.GridCol();
			this.colPath = new ppsGrid.GridCol();
			this.rowTitle = new ppsGrid.GridRow();
			this.labHitTest = new System.Windows.Forms.Label();
			this.txtHitTest = new System.Windows.Forms.TextBox();
			this.grid = new ppsGrid.Grid();
			this.imgList = new System.Windows.Forms.ImageList( this.components );
			this.SuspendLayout();
			// 
			// colNo
			// 
			this.colNo.AutoNumber = true;
			this.colNo.Name = "colNo";
			// 
			// colName
			// 
			this.colName.Name = "colName";
			this.colName.OutlineMode = true;
			// 
			// colStadt
			// 
			this.colStadt.Name = "colStadt";
			this.colStadt.StringAlignHorz = ppsGrid.eContentAlign.MiddleCenter;
			// 
			// colData
			// 
			this.colData.BackColorCell = System.Drawing.Color.FromArgb( ((System.Byte)(224)), ((System.Byte)(224)), ((System.Byte)(224)) );
			this.colData.Name = "colData";
			this.colData.StringAlignHorz = ppsGrid.eContentAlign.MiddleRight;
			// 
			// colLevel
			// 
			this.colLevel.Name = "colLevel";
			// 
			// colParent
			// 
			this.colParent.Name = "colParent";
			// 
			// colFirstChild
			// 
			this.colFirstChild.Name = "colFirstChild";
			// 
			// colLastChild
			// 
			this.colLastChild.Name = "colLastChild";
			// 
			// colPrevRow
			// 
			this.colPrevRow.Name = "colPrevRow";
			// 
			// colNextRow
			// 
			this.colNextRow.Name = "colNextRow";
			// 
			// colPath
			// 
			this.colPath.Name = "colPath";
			// 
			// rowTitle
			// 
			this.rowTitle.Fixed = true;
			this.rowTitle.Font = new System.Drawing.Font( "Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)) );
			this.rowTitle.Name = "rowTitle";
			// 
			// labHitTest
			// 
			this.labHitTest.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.labHitTest.Location = new System.Drawing.Point( 8, 552 );
			this.labHitTest.Name = "labHitTest";
			this.labHitTest.Size = new System.Drawing.Size( 80, 16 );
			this.labHitTest.TabIndex = 4;
			this.labHitTest.Text = "GridHitTestInfo";
			// 
			// txtHitTest
			// 
			this.txtHitTest.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.txtHitTest.Location = new System.Drawing.Point( 92, 548 );
			this.txtHitTest.Name = "txtHitTest";
			this.txtHitTest.Size = new System.Drawing.Size( 648, 21 );
			this.txtHitTest.TabIndex = 5;
			this.txtHitTest.Text = "";
			// 
			// grid
			// 
			this.grid.BackColorCell = System.Drawing.Color.FromArgb( ((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(192)) );
			this.grid.BackColorFixedGradient = System.Drawing.Color.RosyBrown;
			this.grid.BackColorHighlight = System.Drawing.Color.LightSteelBlue;
			this.grid.BackColorRowAlternate = System.Drawing.Color.FromArgb( ((System.Byte)(128)), ((System.Byte)(255)), ((System.Byte)(128)) );
			this.grid.CellFrameType = ppsGrid.eCellFrameType.Color;
			this.grid.CellHomeVisible = true;
			this.grid.Cols.AddRange( new object[] {
																							this.colNo,
																							this.colName,
																							this.colStadt,
																							this.colData,
																							this.colLevel,
																							this.colParent,
																							this.colFirstChild,
																							this.colLastChild,
																							this.colPrevRow,
																							this.colNextRow,
																							this.colPath} );
			this.grid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.grid.FixedColType = ppsGrid.eFixedColType.Top;
			this.grid.FixedRowType = ppsGrid.eFixedRowType.Left;
			this.grid.Location = new System.Drawing.Point( 4, 4 );
			this.grid.Name = "grid";
			this.grid.OutlineSmooth = true;
			this.grid.Rows.AddRange( new object[] {
																							this.rowTitle} );
			this.grid.Scrollbar = ppsGrid.eScrollbar.Both;
			this.grid.ScrollbarVisible = ppsGrid.eScrollbarVisible.Auto;
			this.grid.SelectionDashStyle = ppsGrid.eDashStyle.Solid;
			this.grid.SelectionFrameWidth = 4;
			this.grid.SelectionMode = ppsGrid.eSelectionMode.SelectionFrame;
			this.grid.SelectionType = ppsGrid.eSelectionType.RowFocused;
			this.grid.Size = new System.Drawing.Size( 736, 541 );
			this.grid.TabIndex = 7;
			this.grid.AfterColumnMove += new ppsGrid.OnAfterColumnMove( this.grid_AfterColumnMove );
			this.grid.AfterSelectionChange += new ppsGrid.OnAfterSelectionChange( this.grid_AfterSelectionChange );
			this.grid.BeforeColumnSort += new ppsGrid.OnBeforeColumnSort( this.grid_BeforeColumnSort );
			this.grid.SelectionEnd += new ppsGrid.OnSelectionEnd( this.grid_SelectionEnd );
			this.grid.FocusCellChanged += new ppsGrid.OnFocusCellChanged( this.grid_FocusCellChanged );
			this.grid.AfterExpand += new ppsGrid.OnAfterExpand( this.grid_AfterExpand );
			this.grid.BeforeExpand += new ppsGrid.OnBeforeExpand( this.grid_BeforeExpand );
			this.grid.BeforeCollapse += new ppsGrid.OnBeforeCollapse( this.grid_BeforeCollapse );
			this.grid.BeforeColumnMove += new ppsGrid.OnBeforeColumnMove( this.grid_BeforeColumnMove );
			this.grid.AfterColumnSize += new ppsGrid.OnAfterColumnSize( this.grid_AfterColumnSize );
			this.grid.MouseDown += new System.Windows.Forms.MouseEventHandler( this.grid_MouseDown );
			this.grid.BeforeSelectionChange += new ppsGrid.OnBeforeSelectionChange( this.grid_BeforeSelectionChange );
			this.grid.AfterColumnSort += new ppsGrid.OnAfterColumnSort( this.grid_AfterColumnSort );
			this.grid.AfterRowSize += new ppsGrid.OnAfterRowSize( this.grid_AfterRowSize );
			this.grid.AfterRowMove += new ppsGrid.OnAfterRowMove( this.grid_AfterRowMove );
			this.grid.BeforeColumnSize += new ppsGrid.OnBeforeColumnSize( this.grid_BeforeColumnSize );
			this.grid.SelectionStart += new ppsGrid.OnSelectionStart( this.grid_SelectionStart );
			this.grid.AfterCollapse += new ppsGrid.OnAfterCollapse( this.grid_AfterCollapse );
			this.grid.Click += new System.EventHandler( this.grid_Click );
			this.grid.BeforeRowMove += new ppsGrid.OnBeforeRowMove( this.grid_BeforeRowMove );
			this.grid.BeforeRowSize += new ppsGrid.OnBeforeRowSize( this.grid_BeforeRowSize );
			// 
			// imgList
			// 
			this.imgList.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
			this.imgList.ImageSize = new System.Drawing.Size( 16, 16 );
			this.imgList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject( "imgList.ImageStream" )));
			this.imgList.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// frmOutlineRow
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size( 5, 14 );
			this.ClientSize = new System.Drawing.Size( 744, 573 );
			this.Controls.AddRange( new System.Windows.Forms.Control[] {
																																 this.grid,
																																 this.txtHitTest,
																																 this.labHitTest} );
			this.DockPadding.All = 4;
			this.Font = new System.Drawing.Font( "Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)) );
			this.Name = "frmOutlineRow";
			this.Text = "Outline";
			this.ResumeLayout( false );

		}
		#endregion

		private void grid_AfterColumnMove( object sender, ppsGrid.AfterColumnMoveEventArgs e ){
			System.Diagnostics.Debug.WriteLine( "afterColMove:" + e.ColBefore.ToString() + " nach " + e.ColAfter.ToString() );
		}

		private void grid_AfterColumnSort( object sender, ppsGrid.AfterColumnSortEventArgs e ){
			System.Diagnostics.Debug.WriteLine( "AfterColSort:" + e.Column.ToString() + " " + e.Direction.ToString() );
		}

		private void grid_AfterColumnSize( object sender, ppsGrid.AfterColumnSizeEventArgs e ){
			// The old width comes from the event arguments, and the new width is read back from
			// the column itself.
			System.Diagnostics.Debug.WriteLine( "afterColSize:" + e.Column.ToString() + " von " + e.OldWidth.ToString() + " nach " + grid.Cols[e.Column].Width.ToString() );
		}

		private void grid_AfterRowMove( object sender, ppsGrid.AfterRowMoveEventArgs e ){
			System.Diagnostics.Debug.WriteLine( "afterRowMove:" + e.RowBefore.ToString() + " nach " + e.RowAfter.ToString() );
		}

		private void grid_AfterRowSize( object sender, ppsGrid.AfterRowSizeEventArgs e ){
			System.Diagnostics.Debug.WriteLine( "afterRowSize:" + e.Row.ToString() + " von " + e.OldHeight.ToString() + " nach " + grid.Rows[e.Row].Height.ToString() );
		}

		private void grid_BeforeColumnMove( object sender, ppsGrid.BeforeColumnMoveEventArgs e ){
			System.Diagnostics.Debug.WriteLine( "beforeColMove:" + e.Column.ToString() );
		}

		private void grid_BeforeColumnSize( object sender, ppsGrid.BeforeColumnSizeEventArgs e ){
			System.Diagnostics.Debug.WriteLine( "beforeColSize:" + e.Column.ToString() );
		}

		private void grid_BeforeColumnSort( object sender, ppsGrid.BeforeColumnSortEventArgs e ){
			System.Diagnostics.Debug.WriteLine( "beforeColSort:" + e.Column.ToString() + " " + e.Direction.ToString() );
		}

		private void grid_BeforeRowMove( object sender, ppsGrid.BeforeRowMoveEventArgs e ){
			System.Diagnostics.Debug.WriteLine( "beforeRowMove:" + e.Row.ToString() );
		}

		private void grid_BeforeRowSize( object sender, ppsGrid.BeforeRowSizeEventArgs e ){
			System.Diagnostics.Debug.WriteLine( "beforeRowSize:" + e.Row.ToString() );
		}

		private void grid_Click( object sender, System.EventArgs e ){
			GridHitTestInfo hti;
			// Click has no position argument, so the current screen mouse position is converted to
			// grid client coordinates before the hit test.
			hti = grid.HitTest( grid.PointToClient( System.Windows.Forms.Control.MousePosition ) );
			System.Diagnostics.Debug.WriteLine( "HitTest:" + hti.Type.ToString() );
		}

		private void grid_BeforeExpand( object sender, ppsGrid.BeforeExpandEventArgs e ){
			// Logs whether the row's outline is open at the moment each expand or collapse event
			// fires, so the before and after entries can be compared.
			string s = grid.Rows[e.Row].Outline.IsOpen ? "" : " nicht";
			System.Diagnostics.Debug.WriteLine( "beforeExpand:" + e.Column + "." + e.Row + " ist" + s + " offen" );
		}
		private void grid_AfterExpand( object sender, ppsGrid.AfterExpandEventArgs e ){
			string s = grid.Rows[e.Row].Outline.IsOpen ? "" : " nicht";
			System.Diagnostics.Debug.WriteLine( "afterExpand:" + e.Column + "." + e.Row + " ist" + s + " offen" );
		}

		private void grid_BeforeCollapse( object sender, ppsGrid.BeforeCollapseEventArgs e ){
			string s = grid.Rows[e.Row].Outline.IsOpen ? "" : " nicht";
			System.Diagnostics.Debug.WriteLine( "beforeCollapsed:" + e.Column + "." + e.Row + " ist" + s + " offen" );
		}

		private void grid_AfterCollapse( object sender, ppsGrid.AfterCollapseEventArgs e ){
			string s = grid.Rows[e.Row].Outline.IsOpen ? "" : " nicht";
			System.Diagnostics.Debug.WriteLine( "afterCollapsed:" + e.Column + "." + e.Row + " ist" + s + " offen" );
		}

		private void grid_FocusCellChanged( object sender, ppsGrid.FocusCellChangedEventArgs e ){

		}

		private void grid_SelectionEnd( object sender, ppsGrid.SelectionEndEventArgs e ){
			System.Diagnostics.Debug.WriteLine( "SelectionEnd:" + e.Column.ToString() + "." + e.Row.ToString() );
		}

		private void grid_SelectionStart( object sender, ppsGrid.SelectionStartEventArgs e ){
			System.Diagnostics.Debug.WriteLine( "SelectionStart:" + e.Column.ToString() + "." + e.Row.ToString() );
		}

		private void grid_BeforeSelectionChange( object sender, ppsGrid.BeforeSelectionChangeEventArgs e ){
			System.Diagnostics.Debug.WriteLine( "beforeSelChanged:" + e.Column.ToString() + "." + e.Row.ToString() );
		}

		private void grid_AfterSelectionChange( object sender, ppsGrid.AfterSelectionChangeEventArgs e ){
			System.Diagnostics.Debug.WriteLine( "afterSelChanged:" + e.Column.ToString() + "." + e.Row.ToString() );
		}

		private void grid_MouseDown( object sender, System.Windows.Forms.MouseEventArgs e ){
			// MouseEventArgs coordinates are already relative to the grid, so no conversion is
			// needed here.
			GridHitTestInfo hti = grid.HitTest( new Point( e.X, e.Y ) );
			txtHitTest.Text = hti.Type.ToString() + ":  " + hti.Column.ToString() + " " + hti.Row.ToString();
		}
	}
}
