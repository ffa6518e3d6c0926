/*
 * A WinForms demo form shows a ppsGrid grid whose columns are each backed by a standard control.
 * The constructor only builds the designer layout. Init then sets the header texts, adds 40 rows,
 * gives each column a display control and a separate edit control with the property name that
 * carries the cell value, and fills every data row with random values. Both the edit trackbar's
 * ValueChanged handler and the grid's CellAfterEdit handler copy the trackbar value into the
 * progress bar cell of the same row. The edit button reports the focus cell.
 */
namespace grdDemo.frm
{
	/// <summary>
	/// Ctrl-Control-Demo
	/// </summary>
	public class frmCtrlControl : System.Windows.Forms.Form
	{
        /// <summary>
        /// The column fields are only wired up in InitializeComponent; Init and the handlers look
        /// columns up by their Name strings, so renaming a column also means changing those
        /// strings.
        /// </summary>
        private ppsGrid.Grid grid;
        private ppsGrid.GridCol colFixed;
        private ppsGrid.GridCol colCheckBox;
        private ppsGrid.GridCol colTextBox;
        private ppsGrid.GridCol colComboBox;
        private ppsGrid.GridRow rowTitle;
        private ppsGrid.GridCol colTrackBar;
        private ppsGrid.GridCol colButton;
        private ppsGrid.GridCol colListBox;
        private ppsGrid.GridCol colDateTime;
        private ppsGrid.GridCol colNumeric;
        private ppsGrid.GridCol colGrid;
        private ppsGrid.GridCol colRichTextBox;
		private ppsGrid.GridCol colProgressBar;
		private System.Windows.Forms.Button button1;
		/// <summary>
		/// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public frmCtrlControl()
		{
			// After this call the grid holds only the fixed title row, and no cell controls are
			// assigned until Init runs.
			InitializeComponent();
		}

        /// <summary>
        /// Returns randoms strings with different length
        /// </summary>
        /// <param name="rnd">Random object</param>
        /// <param name="max">max length of returned string</param>
        /// <returns></returns>
		static public string RandomString(System.Random rnd, int max)
		{
			// Next(max) returns 0 to max-1, so with max 20 the result has 0 to 19 characters and
			// can be empty; max 0 yields an empty string.
			int len=rnd.Next(max);

			// The buffer is sized to max so any len fits; only the first len bytes are decoded
			// below.
			byte[] b = new byte[max];
			for(int i = 0; i<len; i++)
			{
				// The upper bound of Next is exclusive, so the codes run from 97 to 122, the ASCII
				// lowercase letters a to z.
				b[i] = (byte)rnd.Next(97,97 + 26);
			}
			return System.Text.Encoding.ASCII.GetString(b,0,len);
		}

		public void Init()
		{
			// One Random instance feeds every row, so successive calls give different values
			// within this run.
			System.Random rnd = new System.Random();

			//grid zum Bildhintergrund ausrichten
			grid.Anchor = grid.Anchor | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;

			//Spaltenbeschriftungen im Grid
			grid["colRichTextBox", 0].Value = "RichTextBox";
			// Row 0 is the fixed rowTitle, and the indexer takes a column name and a row index.
			grid["colComboBox",0].Value = "ComboBox";
			grid["colCheckBox",0].Value = "CheckBox";
			grid["colProgressBar",0].Value = "ProgressBar";
			grid["colTrackBar",0].Value = "TrackBar";
			grid["colButton",0].Value = "Button";
			grid["colDateTime",0].Value = "DateTimePicker";
			grid["colNumeric",0].Value = "Numeric";
			grid["colGrid",0].Value = "Grid";

			grid.BackColorCell = System.Drawing.Color.LightSalmon;
			grid.PreferredRowHeight = 100;
			// This adds 40 rows after the title row, and the loop at the end of Init fills them.
			grid.AddRows(40);

			//[*] TrackBar
			System.Windows.Forms.TrackBar trackbar = new System.Windows.Forms.TrackBar();
			trackbar.Maximum = 100;
			// Each column gets two instances: ControlDisplayInfo is used for showing cells and
			// ControlEditInfo for editing. PropertyName names the control property that holds the
			// cell value.
			grid.Cols["colTrackBar"].ControlDisplayInfo.Control = trackbar;
			grid.Cols["colTrackBar"].ControlDisplayInfo.PropertyName = "Value";
			
			trackbar = new System.Windows.Forms.TrackBar();
			trackbar.Maximum = 100;
			// Only the edit instance raises ValueChanged into Trackbar_Changed, so the progress
			// bar follows while the user drags.
			trackbar.ValueChanged += new System.EventHandler(Trackbar_Changed);
			grid.Cols["colTrackBar"].ControlEditInfo.Control = trackbar;
			grid.Cols["colTrackBar"].ControlEditInfo.PropertyName = "Value";
			
			//[*] Progress-Bar
			System.Windows.Forms.ProgressBar prgBar = new System.Windows.Forms.ProgressBar();
			prgBar.Minimum = 0;
			prgBar.Maximum = trackbar.Maximum + 1; //+1 damit die gesamte Breite verwendet wird und nicht nur bis zur letzten Position
			prgBar.Dock = System.Windows.Forms.DockStyle.Top;
			// The progress column gets only a display control; its cells change through the
			// trackbar handlers.
			grid.Cols["colProgressBar"].ControlDisplayInfo.Control = prgBar;
			grid.Cols["colProgressBar"].ControlDisplayInfo.PropertyName = "Value";

			//[*] RichTextBox
			System.Windows.Forms.RichTextBox richTextBox;
			richTextBox = new System.Windows.Forms.RichTextBox();
			// The file is read from the application start folder, and LoadFile throws if it cannot
			// be opened, which ends Init at this point. This instance's Rtf is later copied into
			// every data row.
			richTextBox.LoadFile( System.Windows.Forms.Application.StartupPath + "\\RTFdemo.rtf");
			richTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
			richTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
			grid.Cols["colRichTextBox"].ControlDisplayInfo.Control = richTextBox;
			grid.Cols["colRichTextBox"].ControlDisplayInfo.PropertyName = "Rtf";
			
			richTextBox = new System.Windows.Forms.RichTextBox();
			richTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
			richTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
			grid.Cols["colRichTextBox"].ControlEditInfo.Control = richTextBox;
			grid.Cols["colRichTextBox"].ControlEditInfo.PropertyName = "Rtf";
			
			//[*] Button
			System.Windows.Forms.Button btn;
			btn = new System.Windows.Forms.Button();
			btn.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			btn.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// The image is also loaded from the start folder, so a missing file throws here.
			btn.Image = System.Drawing.Image.FromFile(System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, "ppsGrid.bmp"));
			btn.BackColor = System.Drawing.SystemColors.Control;
			btn.Dock = System.Windows.Forms.DockStyle.None;
			btn.Text="...";
			btn.Width=48;
			btn.Height=40;
			grid.Cols["colButton"].CellPadding.All=3;
			// No PropertyName is set for the display button.
			grid.Cols["colButton"].ControlDisplayInfo.Control = btn;
			
			btn = new System.Windows.Forms.Button();
			btn.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			btn.BackColor = System.Drawing.SystemColors.Control;
			btn.Dock = System.Windows.Forms.DockStyle.None;
			btn.Text="Click me";
			btn.Width=48;
			btn.Height=40;
			// The edit button's click handler reports the focus cell rather than the cell value.
			btn.Click += new System.EventHandler(Button_Click);
			grid.Cols["colButton"].CellPadding.All=3;
			grid.Cols["colButton"].ControlEditInfo.Control = btn;

			//[*] CheckBox
			System.Windows.Forms.CheckBox cbx;
			cbx = new System.Windows.Forms.CheckBox();
			cbx.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			cbx.Text = "Checkbox";
			cbx.SetBounds(2,2,96,96);
			cbx.Dock = System.Windows.Forms.DockStyle.None;
			grid.Cols["colCheckBox"].CellPadding.All=4;
			grid.Cols["colCheckBox"].ControlDisplayInfo.Control = cbx;
			grid.Cols["colCheckBox"].ControlDisplayInfo.PropertyName = "Checked";

			cbx = new System.Windows.Forms.CheckBox();
			cbx.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			cbx.Text = "Checkbox";
			cbx.SetBounds(2,2,96,96);
			cbx.Dock = System.Windows.Forms.DockStyle.None;
			grid.Cols["colCheckBox"].CellPadding.All=4;
			grid.Cols["colCheckBox"].ControlEditInfo.Control = cbx;
			grid.Cols["colCheckBox"].ControlEditInfo.PropertyName = "Checked";

			cbx = new System.Windows.Forms.CheckBox();
			cbx.Text = "Cellbox (ReadOnly)";
			cbx.TextAlign= System.Drawing.ContentAlignment.MiddleLeft;
			// Row 12 gets its own cell-level display checkbox with a different label. No
			// cell-level edit control is set for it here.
			grid["colCheckBox",12].ControlDisplayInfo.Control = cbx;
			grid["colCheckBox",12].ControlDisplayInfo.PropertyName = "Checked";

			//[*] TextBox
			System.Windows.Forms.TextBox txt = new System.Windows.Forms.TextBox();
			txt.Multiline = true;
			txt.AcceptsReturn = txt.AcceptsTab = true;
			txt.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			txt.Dock = System.Windows.Forms.DockStyle.Right;
			txt.Size = new System.Drawing.Size(72,48);
			// The newline splits the header text over two lines in the 40 pixel title row.
			grid["colTextBox",0].Value="TextBox\nmit Multiline";
			grid.Cols["colTextBox"].CellPadding.All=0;
			grid.Cols["colTextBox"].ControlDisplayInfo.Control = txt;
			grid.Cols["colTextBox"].ControlDisplayInfo.PropertyName = "Text";
			txt = new System.Windows.Forms.TextBox();
			txt.Multiline = true;
			txt.AcceptsReturn = txt.AcceptsTab = true;
			txt.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			txt.Dock = System.Windows.Forms.DockStyle.Right;
			txt.Size = new System.Drawing.Size(72,48);
			grid.Cols["colTextBox"].ControlEditInfo.Control = txt;
			grid.Cols["colTextBox"].ControlEditInfo.PropertyName = "Text";

			//[*] ListBox
			System.Windows.Forms.ListBox lbx;
			// The ListBox column gets only a display control, and the first entry is a plain item
			// that the random fill can pick like any other.
			string[] sanimals = {"[ReadOnly]","Hund","Katze","Maus","Frosch","Vogel","Elefant","Tiger","Fisch"};
			lbx = new System.Windows.Forms.ListBox();
			lbx.Items.AddRange(sanimals);
			lbx.Dock = System.Windows.Forms.DockStyle.Fill;
			// These paddings replace the All = 0 set by the designer, leaving 4 pixels at the left
			// and top only.
			grid.Cols["colListBox"].CellPadding.Left=4;
			grid.Cols["colListBox"].CellPadding.Top=4;
			grid.Cols["colListBox"].CellPadding.Right=0;
			grid.Cols["colListBox"].CellPadding.Bottom=0;
			// Without this the ListBox would round its height to whole items instead of filling
			// the cell.
			lbx.IntegralHeight = false;
			grid["colListBox",0].Value = "ListBox";
			grid.Cols["colListBox"].ControlDisplayInfo.PropertyName = "SelectedItem";
			grid.Cols["colListBox"].ControlDisplayInfo.Control = lbx;
		
			//[*] ComboBox
			System.Windows.Forms.ComboBox cmb;
			string[] stxt = {"Anna", "Bernd", "Carla","Dieter","Eva","Frank","Greta","Heiko"};
			
			cmb = new System.Windows.Forms.ComboBox();
			cmb.Items.AddRange(stxt);
			// DropDownList allows only listed items, so SelectedItem always matches one of the
			// stxt strings.
			cmb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			cmb.Dock = System.Windows.Forms.DockStyle.Top;
			grid.Cols["colComboBox"].BackColorCell = System.Drawing.Color.LightBlue;
			grid.Cols["colComboBox"].ControlDisplayInfo.Control = cmb;
			grid.Cols["colComboBox"].ControlDisplayInfo.PropertyName = "SelectedItem";
			
			cmb = new System.Windows.Forms.ComboBox();
			cmb.Items.AddRange(stxt);
			cmb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			cmb.Dock = System.Windows.Forms.DockStyle.Top;
			grid.Cols["colComboBox"].ControlEditInfo.Control = cmb;
			grid.Cols["colComboBox"].ControlEditInfo.PropertyName = "SelectedItem";

			//Numeric
			System.Windows.Forms.NumericUpDown nud;
			// Both NumericUpDown instances cap at 100, matching the 0 to 99 values written in the
			// loop.
			nud = new System.Windows.Forms.NumericUpDown();
			nud.Dock = System.Windows.Forms.DockStyle.Bottom;
			nud.Maximum = 100;
			grid.Cols["colNumeric"].ControlDisplayInfo.Control = nud;
			grid.Cols["colNumeric"].ControlDisplayInfo.PropertyName = "Value";
			
			nud = new System.Windows.Forms.NumericUpDown();
			nud.Dock = System.Windows.Forms.DockStyle.Bottom;
			nud.Maximum = 100;
			grid.Cols["colNumeric"].ControlEditInfo.Control = nud;
			grid.Cols["colNumeric"].ControlEditInfo.PropertyName = "Value";

			//TrackBar
			trackbar = new System.Windows.Forms.TrackBar();
			trackbar.Maximum = 100;
			grid.Cols["colTrackBar"].ControlDisplayInfo.Control = trackbar;
			grid.Cols["colTrackBar"].ControlDisplayInfo.PropertyName = "Value";
			
			trackbar = new System.Windows.Forms.TrackBar();
			trackbar.Maximum = 100;
			trackbar.ValueChanged += new System.EventHandler(Trackbar_Changed);
			grid.Cols["colTrackBar"].ControlEditInfo.Control = trackbar;
			grid.Cols["colTrackBar"].ControlEditInfo.PropertyName = "Value";

			//[*] CellGrid
			GridInGrid cellGrid;
			cellGrid = new GridInGrid();
			cellGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			// The display grid has no scrollbars, while the edit grid at 250 scrolls
			// automatically. Both bind the GridInGrid property myValue.
			cellGrid.Scrollbar = ppsGrid.eScrollbar.Off;
			grid.Cols["colGrid"].ControlDisplayInfo.Control = cellGrid;
			grid.Cols["colGrid"].ControlDisplayInfo.PropertyName = "myValue";
			
			cellGrid = new GridInGrid();
			cellGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			cellGrid.Scrollbar = ppsGrid.eScrollbar.Automatic;
			grid.Cols["colGrid"].ControlEditInfo.Control = cellGrid;
			grid.Cols["colGrid"].ControlEditInfo.PropertyName = "myValue";

			//DateTime
			System.Windows.Forms.DateTimePicker dtp;
			dtp = new System.Windows.Forms.DateTimePicker();
			dtp.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			dtp.Dock = System.Windows.Forms.DockStyle.Top;
			grid.Cols["colDateTime"].ControlDisplayInfo.Control = dtp;
			grid.Cols["colDateTime"].ControlDisplayInfo.PropertyName = "Value";
			
			dtp = new System.Windows.Forms.DateTimePicker();
			dtp.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			dtp.Dock = System.Windows.Forms.DockStyle.Top;
			grid.Cols["colDateTime"].ControlEditInfo.Control = dtp;
			grid.Cols["colDateTime"].ControlEditInfo.PropertyName = "Value";
			
			// Starting at FixedRowCount skips the title row, so row 0 keeps its header text.
			for(int y = grid.FixedRowCount; y < grid.Rows.Count;y++)
			{
				grid["colTextBox",y].Value = RandomString(rnd,20);
				// The trackbar and progress values are drawn independently, so they differ until
				// the trackbar is edited.
				grid["colTrackBar",y].Value = rnd.Next(100);
				grid["colProgressBar",y].Value = rnd.Next(100);
				grid["colCheckBox",y].Value =	(rnd.Next(2)==0?false:true);
				grid["colButton",y].Value = RandomString(rnd,12);
				// cmb is the edit combo with the same 8 items as stxt, so the index stays inside
				// the array. The same holds for lbx and its 9 sanimals.
				grid["colComboBox",y].Value = stxt[rnd.Next(cmb.Items.Count)];
				grid["colListBox",y].Value = sanimals[rnd.Next(lbx.Items.Count)];
				grid["colDateTime",y].Value = System.DateTime.Today + System.TimeSpan.FromDays(rnd.Next(366));
				// The cast is needed because NumericUpDown.Value is a decimal property.
				grid["colNumeric",y].Value = (decimal)rnd.Next(100);
				// Cells end up with the current time plus 0 to 99 whole days; this value replaces
				// the one written just above.
				grid["colDateTime",y].Value = System.DateTime.Now + new System.TimeSpan(rnd.Next(100),0,0,0);
				// Each row gets its own GridInGrid instance as its value.
				grid["colGrid",y].Value = new GridInGrid();
				grid["colRichTextBox",y].Value = ((System.Windows.Forms.RichTextBox)grid.Cols["colRichTextBox"].ControlDisplayInfo.Control).Rtf;
			}
		}

		/// <summary>
		/// Die verwendeten Ressourcen bereinigen.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The components container is released only on an explicit dispose, not from the
			// finalizer path.
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Vom Windows Form-Designer generierter Code
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung.
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmCtrlControl));
			this.grid = new ppsGrid.Grid();
			this.colFixed = new ppsGrid.GridCol();
			this.colRichTextBox = new ppsGrid.GridCol();
			this.colComboBox = new ppsGrid.GridCol();
			this.colTrackBar = new ppsGrid.GridCol();
			this.colProgressBar = new ppsGrid.GridCol();
			this.colListBox = new ppsGrid.GridCol();
			this.colTextBox = new ppsGrid.GridCol();
			this.colCheckBox = new ppsGrid.GridCol();
			this.colButton = new ppsGrid.GridCol();
			this.colDateTime = new ppsGrid.GridCol();
			this.colNumeric = new ppsGrid.GridCol();
			this.colGrid = new ppsGrid.GridCol();
			this.button1 = new System.Windows.Forms.Button();
			this.rowTitle = new ppsGrid.GridRow();
			this.SuspendLayout();
			// 
			// grid
			// 
			this.grid.BackColorFixedGradient = System.Drawing.Color.Gray;
			this.grid.BackColorFocus = System.Drawing.Color.Pink;
			this.grid.BackColorHighlight = System.Drawing.Color.Pink;
			this.grid.Cols.AddRange(new ppsGrid.GridCol[] {
															 this.colFixed,
															 this.colRichTextBox,
															 this.colComboBox,
															 this.colTrackBar,
															 this.colProgressBar,
															 this.colListBox,
															 this.colTextBox,
															 this.colCheckBox,
															 this.colButton,
															 this.colDateTime,
															 this.colNumeric,
															 this.colGrid});
			this.grid.FixedColType = ppsGrid.eFixedColType.All;
			this.grid.FixedRowType = ppsGrid.eFixedRowType.All;
			this.grid.ForeColorFixed = System.Drawing.SystemColors.Info;
			this.grid.Location = new System.Drawing.Point(8, 8);
			this.grid.Name = "grid";
			this.grid.PreferredRowHeight = 48;
			this.grid.Rows.AddRange(new ppsGrid.GridRow[] {
															  this.rowTitle});
			this.grid.Scrollbar = ppsGrid.eScrollbar.Automatic;
			this.grid.ScrollSmooth = -1;
			this.grid.SelectionType = ppsGrid.eSelectionType.Cell;
			this.grid.Size = new System.Drawing.Size(440, 344);
			this.grid.TabIndex = 0;
			this.grid.CellAfterEdit += new ppsGrid.OnCellAfterEdit(this.grid_CellAfterEdit);
			// 
			// colFixed
			// 
			this.colFixed.AutoNumber = true;
			this.colFixed.Fixed = true;
			this.colFixed.Name = "colFixed";
			this.colFixed.Width = 40;
			// 
			// colRichTextBox
			// 
			this.colRichTextBox.CellPadding.All = 0;
			this.colRichTextBox.Name = "colRichTextBox";
			this.colRichTextBox.Width = 128;
			// 
			// colComboBox
			// 
			this.colComboBox.Name = "colComboBox";
			this.colComboBox.Width = 96;
			this.colComboBox.WidthPercent = 33;
			// 
			// colTrackBar
			// 
			this.colTrackBar.Name = "colTrackBar";
			this.colTrackBar.Width = 96;
			// 
			// colProgressBar
			// 
			this.colProgressBar.Name = "colProgressBar";
			this.colProgressBar.Width = 96;
			// 
			// colListBox
			// 
			this.colListBox.CellFrameDashStyle = ppsGrid.eDashStyle.Dot;
			this.colListBox.CellPadding.All = 0;
			this.colListBox.Name = "colListBox";
			this.colListBox.Width = 128;
			// 
			// colTextBox
			// 
			this.colTextBox.Name = "colTextBox";
			this.colTextBox.Width = 96;
			this.colTextBox.WidthPercent = 33;
			// 
			// colCheckBox
			// 
			this.colCheckBox.Name = "colCheckBox";
			this.colCheckBox.WidthPercent = 33;
			// 
			// colButton
			// 
			this.colButton.Name = "colButton";
			this.colButton.Width = 48;
			// 
			// colDateTime
			// 
			this.colDateTime.Name = "colDateTime";
			this.colDateTime.Width = 64;
			// 
			// colNumeric
			// 
			this.colNumeric.Name = "colNumeric";
			this.colNumeric.Width = 48;
			// 
			// colGrid
			// 
			this.colGrid.Name = "colGrid";
			this.colGrid.Width = 160;
			// 
			// button1
			// 
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(48, 16);
			this.button1.TabIndex = 1;
			this.button1.Text = "ttxt";
			this.button1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// rowTitle
			// 
			this.rowTitle.Fixed = true;
			this.rowTitle.Height = 40;
			this.rowTitle.Name = "rowTitle";
			this.rowTitle.StringAlignHorz = ppsGrid.eContentAlign.BottomCenter;
			this.rowTitle.StringAlignVert = ppsGrid.eContentAlign.BottomCenter;
			// 
			// frmCtrlControl
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(464, 373);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.grid,
																		  this.button1});
			this.DockPadding.All = 8;
			this.Name = "frmCtrlControl";
			this.Text = "frmGrid";
			this.ResumeLayout(false);

		}
		#endregion


		private void grid_CellAfterEdit(object sender, ppsGrid.CellAfterEditEventArgs e)
		{
			// e.Column is an index into Cols. The progress cell takes the trackbar value once
			// editing ends, which also covers changes that raised no ValueChanged.
			if (grid.Cols[e.Column].Name == "colTrackBar") grid["colProgressBar",e.Row].Value = grid["colTrackBar",e.Row].Value;
		}

		private void Trackbar_Changed(object sender, System.EventArgs e)
		{
			// The edit trackbar has no row of its own, so the focused cell's Y is taken as the row
			// being edited.
			int row = grid.FocusCell.Y;
			grid["colProgressBar",row].Value = ((System.Windows.Forms.TrackBar)(sender)).Value;
		}

		private void Button_Click(object sender, System.EventArgs e)
		{
			// X is shown as the column and Y as the row, which is how Trackbar_Changed uses them
			// as well.
			System.Windows.Forms.MessageBox.Show("Klick in Spalte "+ grid.FocusCell.X + ", Zeile " + grid.FocusCell.Y);
		}
	}
}
