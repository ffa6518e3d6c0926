using System;
using System.Windows.Forms;
using grdDemo.frm;

namespace grdDemo
{
	/// <summary>
	/// Start window: one button for each demo form, which creates the form, calls its Init()
	/// and shows it.
	/// </summary>
	public class frmMain : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button btnFonts;
		private System.Windows.Forms.Button btnGrid;
		private System.Windows.Forms.Button btnPicAlign;
		private System.Windows.Forms.Button btnSweeper;
		private System.Windows.Forms.Button btnExplorer;
		private System.Windows.Forms.Button btnOutlineRow;
		private System.Windows.Forms.Button btnCtrlControl;
		private System.Windows.Forms.Button btnAdr;

		public frmMain()
		{
			InitializeComponent();
		}

		[STAThread]
		static void Main()
		{
			Application.Run(new frmMain());
		}

		#region Vom Windows Form Designer generierter Code
		private void InitializeComponent()
		{
			this.btnFonts = new System.Windows.Forms.Button();
			this.btnGrid = new System.Windows.Forms.Button();
			this.btnPicAlign = new System.Windows.Forms.Button();
			this.btnSweeper = new System.Windows.Forms.Button();
			this.btnExplorer = new System.Windows.Forms.Button();
			this.btnOutlineRow = new System.Windows.Forms.Button();
			this.btnCtrlControl = new System.Windows.Forms.Button();
			this.btnAdr = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// btnFonts
			// 
			this.btnFonts.Location = new System.Drawing.Point(8, 8);
			this.btnFonts.Name = "btnFonts";
			this.btnFonts.Size = new System.Drawing.Size(160, 24);
			this.btnFonts.TabIndex = 0;
			this.btnFonts.Text = "Fonts";
			this.btnFonts.Click += new System.EventHandler(this.btnFonts_Click);
			// 
			// btnGrid
			// 
			this.btnGrid.Location = new System.Drawing.Point(8, 36);
			this.btnGrid.Name = "btnGrid";
			this.btnGrid.Size = new System.Drawing.Size(160, 24);
			this.btnGrid.TabIndex = 1;
			this.btnGrid.Text = "Regionen";
			this.btnGrid.Click += new System.EventHandler(this.btnGrid_Click);
			// 
			// btnPicAlign
			// 
			this.btnPicAlign.Location = new System.Drawing.Point(8, 64);
			this.btnPicAlign.Name = "btnPicAlign";
			this.btnPicAlign.Size = new System.Drawing.Size(160, 24);
			this.btnPicAlign.TabIndex = 2;
			this.btnPicAlign.Text = "Picture-Alignment";
			this.btnPicAlign.Click += new System.EventHandler(this.btnPicAlign_Click);
			// 
			// btnSweeper
			// 
			this.btnSweeper.Location = new System.Drawing.Point(8, 92);
			this.btnSweeper.Name = "btnSweeper";
			this.btnSweeper.Size = new System.Drawing.Size(160, 24);
			this.btnSweeper.TabIndex = 3;
			this.btnSweeper.Text = "GridSweeeeep...";
			this.btnSweeper.Click += new System.EventHandler(this.btnSweeper_Click);
			// 
			// btnExplorer
			// 
			this.btnExplorer.Location = new System.Drawing.Point(8, 120);
			this.btnExplorer.Name = "btnExplorer";
			this.btnExplorer.Size = new System.Drawing.Size(160, 24);
			this.btnExplorer.TabIndex = 4;
			this.btnExplorer.Text = "Explorer";
			this.btnExplorer.Click += new System.EventHandler(this.btnExplorer_Click);
			// 
			// btnOutlineRow
			// 
			this.btnOutlineRow.Location = new System.Drawing.Point(8, 148);
			this.btnOutlineRow.Name = "btnOutlineRow";
			this.btnOutlineRow.Size = new System.Drawing.Size(160, 24);
			this.btnOutlineRow.TabIndex = 5;
			this.btnOutlineRow.Text = "Outline";
			this.btnOutlineRow.Click += new System.EventHandler(this.btnOutlineRow_Click);
			// 
			// btnCtrlControl
			// 
			this.btnCtrlControl.Location = new System.Drawing.Point(8, 176);
			this.btnCtrlControl.Name = "btnCtrlControl";
			this.btnCtrlControl.Size = new System.Drawing.Size(160, 24);
			this.btnCtrlControl.TabIndex = 6;
			this.btnCtrlControl.Text = "Controls in Zellen";
			this.btnCtrlControl.Click += new System.EventHandler(this.btnCtrlControl_Click);
			// 
			// btnAdr
			// 
			this.btnAdr.Location = new System.Drawing.Point(8, 204);
			this.btnAdr.Name = "btnAdr";
			this.btnAdr.Size = new System.Drawing.Size(160, 24);
			this.btnAdr.TabIndex = 7;
			this.btnAdr.Text = "Adressen";
			this.btnAdr.Click += new System.EventHandler(this.btnAdr_Click);
			// 
			// frmMain
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(176, 236);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.btnFonts,
																		  this.btnGrid,
																		  this.btnPicAlign,
																		  this.btnSweeper,
																		  this.btnExplorer,
																		  this.btnOutlineRow,
																		  this.btnCtrlControl,
																		  this.btnAdr});
			this.Name = "frmMain";
			this.Text = "Grid-Demo";
			this.ResumeLayout(false);
		}
		#endregion

		private void btnFonts_Click(object sender, System.EventArgs e)
		{
			frmFonts frm=new frmFonts(); frm.Init(); frm.Show();
		}

		private void btnGrid_Click(object sender, System.EventArgs e)
		{
			frmGrid frm=new frmGrid(); frm.Init(); frm.Show();
		}

		private void btnPicAlign_Click(object sender, System.EventArgs e)
		{
			frmPicAlign frm=new frmPicAlign(); frm.Init(); frm.Show();
		}

		private void btnSweeper_Click(object sender, System.EventArgs e)
		{
			frmSweeper frm=new frmSweeper(); frm.Init(); frm.Show();
		}

		private void btnExplorer_Click(object sender, System.EventArgs e)
		{
			frmExplorer frm=new frmExplorer(); frm.Init(); frm.Show();
		}

		private void btnOutlineRow_Click(object sender, System.EventArgs e)
		{
			frmOutlineRow frm=new frmOutlineRow(); frm.Init(); frm.Show();
		}

		private void btnCtrlControl_Click(object sender, System.EventArgs e)
		{
			frmCtrlControl frm=new frmCtrlControl(); frm.Init(); frm.Show();
		}

		private void btnAdr_Click(object sender, System.EventArgs e)
		{
			frmAdr frm=new frmAdr(); frm.Init(); frm.Show();
		}
	}
}
