/*
 * An address book window: a grid lists addresses, and the text boxes and date picker in the panel
 * below edit the selected one. Selecting a row loads its Tag into vCurrAdr and the panel. Leaving
 * a changed field writes the panel back into vCurrAdr and redraws its row, or adds a new row when
 * vCurrAdr is null. The grid keeps a fixed title row and a last row named rowLast, and new and
 * pasted entries are inserted at rowLast's position. Addresses are read from and written to
 * tblAdr.dat in the current directory with BinaryFormatter, as an int count followed by the
 * objects. Init must run after construction to fill the headers and load the file.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;

using System.IO;
using System.Data;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

using ppsGrid;

namespace grdDemo.frm
{
	/// <summary>
	/// Summary description for frmAdr.
	/// </summary>
	public class frmAdr : System.Windows.Forms.Form
    { // frmAdr
        /// <summary>
        /// Address shown in the panel and edited by txt_Validating; null while a row without a Tag
        /// (such as rowLast) is selected, which makes the next edit create a new row.
        /// </summary>
        private clsAdr vCurrAdr   = null;
        /// <summary>
        /// Unsaved-change flag: set by edits, paste and delete, cleared by a full load or a save,
        /// and checked in frmAdr_Closing.
        /// </summary>
        bool           vChanged = false;
        #region controls
            private System.Windows.Forms.Panel pnlAdr;
            private System.Windows.Forms.GroupBox fraAdr;
            internal System.Windows.Forms.TextBox txtNachname;
            private System.Windows.Forms.Label labNachname;
            internal System.Windows.Forms.TextBox txtVorname;
            private System.Windows.Forms.Label labVorname;
            internal System.Windows.Forms.TextBox txtMittelfeld;
            private System.Windows.Forms.Label LabMittelfeld;
            private System.Windows.Forms.GroupBox fraAnschrift;
            internal System.Windows.Forms.TextBox txtPLZ;
            private System.Windows.Forms.Label labPLZ;
            internal System.Windows.Forms.TextBox txtStrasse;
            private System.Windows.Forms.Label labStrasse;
            internal System.Windows.Forms.TextBox txtPostfach;
            private System.Windows.Forms.Label labPostfach;
            private System.Windows.Forms.Label labStadt;
            internal System.Windows.Forms.TextBox txtStadt;
            private System.Windows.Forms.GroupBox fraKomm;
            internal System.Windows.Forms.TextBox txtInternet;
            private System.Windows.Forms.Label labInternet;
            internal System.Windows.Forms.TextBox txtFax;
            private System.Windows.Forms.Label labFax;
            internal System.Windows.Forms.TextBox txtTelefon;
            private System.Windows.Forms.Label labTelefon;
            internal System.Windows.Forms.TextBox txtMobil;
            private System.Windows.Forms.Label labMobil;
            private System.Windows.Forms.GroupBox fraSonstiges;
            private System.Windows.Forms.Label labGeburtstag;
            private System.Windows.Forms.Splitter splSplitter;
            private System.Windows.Forms.Panel pnlListe;
            private ppsGrid.Grid grdList;
            internal System.Windows.Forms.TextBox txtEmail;
            private System.Windows.Forms.Label labEmail;
            internal System.Windows.Forms.DateTimePicker dteGeburtstag;
            internal System.Windows.Forms.ContextMenu mnuListe;
            private System.Windows.Forms.MenuItem menuItem5;
            private System.Windows.Forms.ImageList imgImages;
            private System.Windows.Forms.Button btnSave;
            private System.Windows.Forms.MenuItem mnuCut;
            private System.Windows.Forms.MenuItem mnuCopy;
            private System.Windows.Forms.MenuItem mnuPaste;
            private System.Windows.Forms.MenuItem mnuDelete;
            private System.Windows.Forms.MenuItem mnuNew;
            private System.Windows.Forms.MenuItem mnuEdit;
            private ppsGrid.GridCol colNo;
            private ppsGrid.GridCol colVorname;
            private ppsGrid.GridCol colNachname;
            private ppsGrid.GridCol colMittelfeld;
            private ppsGrid.GridCol colStrasse;
            private ppsGrid.GridCol colStadt;
            private ppsGrid.GridCol colTelefon;
            private ppsGrid.GridCol colFax;
            private ppsGrid.GridCol colMobil;
            private ppsGrid.GridCol colInternet;
            private ppsGrid.GridCol colGeburtstag;
            private ppsGrid.GridCol colEMail;
            private ppsGrid.GridCol colPostfach;
            private ppsGrid.GridRow rowTitle;
            private ppsGrid.GridRow rowLast;
            private ppsGrid.GridCol colPLZ;
            private System.ComponentModel.IContainer components;
        #endregion
        // ----------------------------------------
        public frmAdr()
        { // frmAdr
            InitializeComponent();
            vCurrAdr    = null;
        } // frmAdr
        
        /// <summary>
        /// Headers come from column names minus their first three characters, e.g. "colVorname"
        /// gives "Vorname"; starting at FixedColCount skips the fixed numbering column colNo.
        /// </summary>
        public void Init()
        {
            for(int i = grdList.FixedColCount;i < grdList.Cols.Count;i++)
                grdList.Cells[i, 0].Value = grdList.Cols[i].Name.Substring(3);
            this.DoLoad();
            // Selects the first row after the fixed rows; if nothing was loaded, that row is
            // rowLast.
            grdList.Rows[grdList.FixedRowCount].Selected = true;
        }
        // ----------------------------------------
        protected override void Dispose( bool disposing )
        { // Dispose
            if( disposing ) {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        } // Dispose
        
        /// <summary>
        /// Builds the controls with layout suspended: pnlListe fills the space above the
        /// bottom-docked splitter and pnlAdr, every text box and the date picker report to
        /// txt_Validating, and the grid gets the title row, rowLast and one column per address
        /// field.
        /// </summary>
        private void InitializeComponent()
        { // InitializeComponent
            this.components  = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmAdr));

            // initialize all variable with default constructor
            this.pnlAdr      = new System.Windows.Forms.Panel();
            this.fraAnschrift= new System.Windows.Forms.GroupBox();
            this.txtPLZ      = new System.Windows.Forms.TextBox();
            this.labPLZ      = new System.Windows.Forms.Label();
            this.txtStrasse  = new System.Windows.Forms.TextBox();
            this.labStrasse  = new System.Windows.Forms.Label();
            this.txtPostfach = new System.Windows.Forms.TextBox();
            this.labPostfach = new System.Windows.Forms.Label();
            this.labStadt    = new System.Windows.Forms.Label();
            this.txtStadt    = new System.Windows.Forms.TextBox();
            this.fraSonstiges= new System.Windows.Forms.GroupBox();
            this.btnSave     = new System.Windows.Forms.Button();
            this.imgImages   = new System.Windows.Forms.ImageList(this.components);
            this.dteGeburtstag=new System.Windows.Forms.DateTimePicker();
            this.labGeburtstag=new System.Windows.Forms.Label();
            this.fraKomm     = new System.Windows.Forms.GroupBox();
            this.txtEmail    = new System.Windows.Forms.TextBox();
            this.labEmail    = new System.Windows.Forms.Label();
            this.txtInternet = new System.Windows.Forms.TextBox();
            this.labInternet = new System.Windows.Forms.Label();
            this.txtFax      = new System.Windows.Forms.TextBox();
            this.labFax      = new System.Windows.Forms.Label();
            this.txtTelefon  = new System.Windows.Forms.TextBox();
            this.labTelefon  = new System.Windows.Forms.Label();
            this.txtMobil    = new System.Windows.Forms.TextBox();
            this.labMobil    = new System.Windows.Forms.Label();
            this.fraAdr      = new System.Windows.Forms.GroupBox();
            this.txtNachname = new System.Windows.Forms.TextBox();
            this.labNachname = new System.Windows.Forms.Label();
            this.txtVorname  = new System.Windows.Forms.TextBox();
            this.labVorname  = new System.Windows.Forms.Label();
            this.txtMittelfeld=new System.Windows.Forms.TextBox();
            this.LabMittelfeld=new System.Windows.Forms.Label();
            this.splSplitter = new System.Windows.Forms.Splitter();
            this.pnlListe    = new System.Windows.Forms.Panel();
                this.grdList = new ppsGrid.Grid();
                this.colNo         = new ppsGrid.GridCol();
                this.colVorname    = new ppsGrid.GridCol();
                this.colNachname   = new ppsGrid.GridCol();
                this.colMittelfeld = new ppsGrid.GridCol();
                this.colStrasse    = new ppsGrid.GridCol();
                this.colPLZ        = new ppsGrid.GridCol();
                this.colStadt      = new ppsGrid.GridCol();
                this.colPostfach   = new ppsGrid.GridCol();
                this.colTelefon    = new ppsGrid.GridCol();
                this.colFax        = new ppsGrid.GridCol();
                this.colMobil      = new ppsGrid.GridCol();
                this.colInternet   = new ppsGrid.GridCol();
                this.colEMail      = new ppsGrid.GridCol();
                this.colGeburtstag = new ppsGrid.GridCol();
            this.mnuListe    = new System.Windows.Forms.ContextMenu();
            this.mnuCut      = new System.Windows.Forms.MenuItem();
            this.mnuCopy     = new System.Windows.Forms.MenuItem();
            this.mnuPaste    = new System.Windows.Forms.MenuItem();
            this.mnuDelete   = new System.Windows.Forms.MenuItem();
            this.menuItem5   = new System.Windows.Forms.MenuItem();
            this.mnuNew      = new System.Windows.Forms.MenuItem();
            this.mnuEdit     = new System.Windows.Forms.MenuItem();
                this.rowTitle   = new ppsGrid.GridRow();
                this.rowLast   = new ppsGrid.GridRow();
            
            this.pnlAdr.SuspendLayout();
            this.fraAnschrift.SuspendLayout();
            this.fraSonstiges.SuspendLayout();
            this.fraKomm.SuspendLayout();
            this.fraAdr.SuspendLayout();
            this.pnlListe.SuspendLayout();
            this.SuspendLayout();

            // group :> pnlAdr
            this.pnlAdr.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                this.fraAnschrift,
                                                                                this.fraSonstiges,
                                                                                this.fraKomm,
                                                                                this.fraAdr});
            this.pnlAdr.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlAdr.Location = new System.Drawing.Point(0, 143);
            this.pnlAdr.Name = "pnlAdr";
            this.pnlAdr.Size = new System.Drawing.Size(598, 228);
            this.pnlAdr.TabIndex = 2;
            // group :> pnlAdr > fraAnschrift
            this.fraAnschrift.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                        this.txtPLZ,
                                                                                        this.labPLZ,
                                                                                        this.txtStrasse,
                                                                                        this.labStrasse,
                                                                                        this.txtPostfach,
                                                                                        this.labPostfach,
                                                                                        this.labStadt,
                                                                                        this.txtStadt});
            this.fraAnschrift.Location = new System.Drawing.Point(4, 116);
            this.fraAnschrift.Name = "fraAnschrift";
            this.fraAnschrift.Size = new System.Drawing.Size(280, 104);
            this.fraAnschrift.TabIndex = 1;
            this.fraAnschrift.TabStop = false;
            this.fraAnschrift.Text = "An&schrift";
            this.txtPLZ.Location = new System.Drawing.Point(72, 44);
            this.txtPLZ.MaxLength = 6;
            this.txtPLZ.Name = "txtPLZ";
            this.txtPLZ.Size = new System.Drawing.Size(48, 23);
            this.txtPLZ.TabIndex = 3;
            this.txtPLZ.Text = "";
            this.txtPLZ.Validating += new System.ComponentModel.CancelEventHandler(this.txt_Validating);
            this.labPLZ.Location = new System.Drawing.Point(8, 48);
            this.labPLZ.Name = "labPLZ";
            this.labPLZ.Size = new System.Drawing.Size(68, 16);
            this.labPLZ.TabIndex = 2;
            this.labPLZ.Text = "&PLZ";
            this.txtStrasse.Location = new System.Drawing.Point(72, 20);
            this.txtStrasse.MaxLength = 15;
            this.txtStrasse.Name = "txtStrasse";
            this.txtStrasse.Size = new System.Drawing.Size(200, 23);
            this.txtStrasse.TabIndex = 1;
            this.txtStrasse.Text = "";
            this.txtStrasse.Validating += new System.ComponentModel.CancelEventHandler(this.txt_Validating);
            this.labStrasse.Location = new System.Drawing.Point(8, 24);
            this.labStrasse.Name = "labStrasse";
            this.labStrasse.Size = new System.Drawing.Size(68, 16);
            this.labStrasse.TabIndex = 0;
            this.labStrasse.Text = "Straße";
            this.txtPostfach.Location = new System.Drawing.Point(72, 68);
            this.txtPostfach.MaxLength = 15;
            this.txtPostfach.Name = "txtPostfach";
            this.txtPostfach.Size = new System.Drawing.Size(200, 23);
            this.txtPostfach.TabIndex = 7;
            this.txtPostfach.Text = "";
            this.txtPostfach.Validating += new System.ComponentModel.CancelEventHandler(this.txt_Validating);
            this.labPostfach.Location = new System.Drawing.Point(8, 72);
            this.labPostfach.Name = "labPostfach";
            this.labPostfach.Size = new System.Drawing.Size(68, 16);
            this.labPostfach.TabIndex = 6;
            this.labPostfach.Text = "&Postfach";
            this.labStadt.Location = new System.Drawing.Point(116, 48);
            this.labStadt.Name = "labStadt";
            this.labStadt.Size = new System.Drawing.Size(44, 16);
            this.labStadt.TabIndex = 4;
            this.labStadt.Text = "Stadt";
            this.labStadt.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.txtStadt.Location = new System.Drawing.Point(164, 44);
            this.txtStadt.MaxLength = 15;
            this.txtStadt.Name = "txtStadt";
            this.txtStadt.Size = new System.Drawing.Size(108, 23);
            this.txtStadt.TabIndex = 5;
            this.txtStadt.Text = "";
            this.txtStadt.Validating += new System.ComponentModel.CancelEventHandler(this.txt_Validating);
            // group :> pnlAdr > fraSonstiges
            this.fraSonstiges.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                        this.btnSave,
                                                                                        this.dteGeburtstag,
                                                                                        this.labGeburtstag});
            this.fraSonstiges.Location = new System.Drawing.Point(292, 160);
            this.fraSonstiges.Name = "fraSonstiges";
            this.fraSonstiges.Size = new System.Drawing.Size(236, 60);
            this.fraSonstiges.TabIndex = 3;
            this.fraSonstiges.TabStop = false;
            this.fraSonstiges.Text = "Sonstiges";
            this.btnSave.Image = ((System.Drawing.Bitmap)(resources.GetObject("btnSave.Image")));
            this.btnSave.ImageIndex = 0;
            this.btnSave.ImageList = this.imgImages;
            this.btnSave.Location = new System.Drawing.Point(204, 32);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(28, 24);
            this.btnSave.TabIndex = 2;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            this.imgImages.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imgImages.ImageSize = new System.Drawing.Size(16, 16);
            this.imgImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgImages.ImageStream")));
            this.imgImages.TransparentColor = System.Drawing.SystemColors.Window;
            this.dteGeburtstag.CustomFormat = "dd.MMM.yyyy";
            this.dteGeburtstag.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dteGeburtstag.Location = new System.Drawing.Point(80, 24);
            this.dteGeburtstag.MaxDate = new System.DateTime(2009, 12, 31, 0, 0, 0, 0);
            this.dteGeburtstag.MinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.dteGeburtstag.Name = "dteGeburtstag";
            this.dteGeburtstag.Size = new System.Drawing.Size(100, 23);
            this.dteGeburtstag.TabIndex = 1;
            this.dteGeburtstag.Validating += new System.ComponentModel.CancelEventHandler(this.txt_Validating);
            this.labGeburtstag.Location = new System.Drawing.Point(8, 28);
            this.labGeburtstag.Name = "labGeburtstag";
            this.labGeburtstag.Size = new System.Drawing.Size(72, 16);
            this.labGeburtstag.TabIndex = 0;
            this.labGeburtstag.Text = "&Geburtstag";
            // group :> pnlAdr > fraKomm
            this.fraKomm.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                    this.txtEmail,
                                                                                    this.labEmail,
                                                                                    this.txtInternet,
                                                                                    this.labInternet,
                                                                                    this.txtFax,
                                                                                    this.labFax,
                                                                                    this.txtTelefon,
                                                                                    this.labTelefon,
                                                                                    this.txtMobil,
                                                                                    this.labMobil});
            this.fraKomm.Location = new System.Drawing.Point(292, 0);
            this.fraKomm.Name = "fraKomm";
            this.fraKomm.Size = new System.Drawing.Size(236, 156);
            this.fraKomm.TabIndex = 2;
            this.fraKomm.TabStop = false;
            this.fraKomm.Text = "Kommunikation";
            this.txtEmail.Location = new System.Drawing.Point(60, 120);
            this.txtEmail.MaxLength = 25;
            this.txtEmail.Name = "txtEmail";
            this.txtEmail.Size = new System.Drawing.Size(164, 23);
            this.txtEmail.TabIndex = 9;
            this.txtEmail.Text = "";
            this.txtEmail.Validating += new System.ComponentModel.CancelEventHandler(this.txt_Validating);
            this.labEmail.Location = new System.Drawing.Point(8, 124);
            this.labEmail.Name = "labEmail";
            this.labEmail.Size = new System.Drawing.Size(68, 16);
            this.labEmail.TabIndex = 8;
            this.labEmail.Text = "&E-Mail";
            this.txtInternet.Location = new System.Drawing.Point(60, 96);
            this.txtInternet.MaxLength = 25;
            this.txtInternet.Name = "txtInternet";
            this.txtInternet.Size = new System.Drawing.Size(164, 23);
            this.txtInternet.TabIndex = 7;
            this.txtInternet.Text = "";
            this.txtInternet.Validating += new System.ComponentModel.CancelEventHandler(this.txt_Validating);
            this.labInternet.Location = new System.Drawing.Point(8, 100);
            this.labInternet.Name = "labInternet";
            this.labInternet.Size = new System.Drawing.Size(68, 16);
            this.labInternet.TabIndex = 6;
            this.labInternet.Text = "&Internet";
            this.txtFax.Location = new System.Drawing.Point(60, 48);
            this.txtFax.MaxLength = 15;
            this.txtFax.Name = "txtFax";
            this.txtFax.Size = new System.Drawing.Size(164, 23);
            this.txtFax.TabIndex = 3;
            this.txtFax.Text = "";
            this.txtFax.Validating += new System.ComponentModel.CancelEventHandler(this.txt_Validating);
            this.labFax.Location = new System.Drawing.Point(8, 52);
            this.labFax.Name = "labFax";
            this.labFax.Size = new System.Drawing.Size(68, 16);
            this.labFax.TabIndex = 2;
            this.labFax.Text = "Fa&x";
            this.txtTelefon.Location = new System.Drawing.Point(60, 24);
            this.txtTelefon.MaxLength = 15;
            this.txtTelefon.Name = "txtTelefon";
            this.txtTelefon.Size = new System.Drawing.Size(164, 23);
            this.txtTelefon.TabIndex = 1;
            this.txtTelefon.Text = "";
            this.txtTelefon.Validating += new System.ComponentModel.CancelEventHandler(this.txt_Validating);
            this.labTelefon.Location = new System.Drawing.Point(8, 28);
            this.labTelefon.Name = "labTelefon";
            this.labTelefon.Size = new System.Drawing.Size(68, 16);
            this.labTelefon.TabIndex = 0;
            this.labTelefon.Text = "&Telefon";
            this.txtMobil.Location = new System.Drawing.Point(60, 72);
            this.txtMobil.MaxLength = 15;
            this.txtMobil.Name = "txtMobil";
            this.txtMobil.Size = new System.Drawing.Size(164, 23);
            this.txtMobil.TabIndex = 5;
            this.txtMobil.Text = "";
            this.txtMobil.Validating += new System.ComponentModel.CancelEventHandler(this.txt_Validating);
            this.labMobil.Location = new System.Drawing.Point(8, 76);
            this.labMobil.Name = "labMobil";
            this.labMobil.Size = new System.Drawing.Size(68, 16);
            this.labMobil.TabIndex = 4;
            this.labMobil.Text = "M&obil";
            // group :> pnlAdr > fraAdr
            this.fraAdr.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                this.txtNachname,
                                                                                this.labNachname,
                                                                                this.txtVorname,
                                                                                this.labVorname,
                                                                                this.txtMittelfeld,
                                                                                this.LabMittelfeld});
            this.fraAdr.Location = new System.Drawing.Point(4, 0);
            this.fraAdr.Name = "fraAdr";
            this.fraAdr.Size = new System.Drawing.Size(280, 108);
            this.fraAdr.TabIndex = 0;
            this.fraAdr.TabStop = false;
            this.fraAdr.Text = "Adresse";
            this.txtNachname.Location = new System.Drawing.Point(88, 48);
            this.txtNachname.MaxLength = 15;
            this.txtNachname.Name = "txtNachname";
            this.txtNachname.Size = new System.Drawing.Size(184, 23);
            this.txtNachname.TabIndex = 3;
            this.txtNachname.Text = "";
            this.txtNachname.Validating += new System.ComponentModel.CancelEventHandler(this.txt_Validating);
            this.labNachname.Location = new System.Drawing.Point(8, 52);
            this.labNachname.Name = "labNachname";
            this.labNachname.Size = new System.Drawing.Size(68, 16);
            this.labNachname.TabIndex = 2;
            this.labNachname.Text = "&Nachname";
            this.txtVorname.Location = new System.Drawing.Point(88, 24);
            this.txtVorname.MaxLength = 15;
            this.txtVorname.Name = "txtVorname";
            this.txtVorname.Size = new System.Drawing.Size(184, 23);
            this.txtVorname.TabIndex = 1;
            this.txtVorname.Text = "";
            this.txtVorname.Validating += new System.ComponentModel.CancelEventHandler(this.txt_Validating);
            this.labVorname.Location = new System.Drawing.Point(8, 28);
            this.labVorname.Name = "labVorname";
            this.labVorname.Size = new System.Drawing.Size(68, 16);
            this.labVorname.TabIndex = 0;
            this.labVorname.Text = "&Vorname";
            this.txtMittelfeld.Location = new System.Drawing.Point(88, 72);
            this.txtMittelfeld.MaxLength = 15;
            this.txtMittelfeld.Name = "txtMittelfeld";
            this.txtMittelfeld.Size = new System.Drawing.Size(184, 23);
            this.txtMittelfeld.TabIndex = 5;
            this.txtMittelfeld.Text = "";
            this.txtMittelfeld.Validating += new System.ComponentModel.CancelEventHandler(this.txt_Validating);
            this.LabMittelfeld.Location = new System.Drawing.Point(8, 76);
            this.LabMittelfeld.Name = "LabMittelfeld";
            this.LabMittelfeld.Size = new System.Drawing.Size(68, 16);
            this.LabMittelfeld.TabIndex = 4;
            this.LabMittelfeld.Text = "&Mittelfeld";

            this.splSplitter.BackColor = System.Drawing.Color.LightGray;
            this.splSplitter.Cursor = System.Windows.Forms.Cursors.HSplit;
            this.splSplitter.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.splSplitter.Location = new System.Drawing.Point(0, 135);
            this.splSplitter.Name = "splSplitter";
            this.splSplitter.Size = new System.Drawing.Size(598, 8);
            this.splSplitter.TabIndex = 1;
            this.splSplitter.TabStop = false;
            this.pnlListe.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                    this.grdList});
            this.pnlListe.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlListe.Name = "pnlListe";
            this.pnlListe.Size = new System.Drawing.Size(598, 135);
            this.pnlListe.TabIndex = 0;
                // grdList
                this.grdList.BackColorCell = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(192)), ((System.Byte)(255)));
                this.grdList.BackColorCellGradient = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(192)));
                this.grdList.BackColorFixedGradient = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(0)), ((System.Byte)(192)));
                this.grdList.BackColorRowAlternate = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(192)), ((System.Byte)(255)));
                this.grdList.CellFrameType = ppsGrid.eCellFrameType.X3D;
                this.grdList.CellFrameWidth = 2;
                this.grdList.CellGradientMode = ppsGrid.eGradientMode.Horizontally;
                this.grdList.CellHomeVisible = true;
                this.grdList.Cols.AddRange(new object[] {
                                                            this.colNo,
                                                            this.colVorname,
                                                            this.colNachname,
                                                            this.colMittelfeld,
                                                            this.colStrasse,
                                                            this.colPLZ,
                                                            this.colStadt,
                                                            this.colPostfach,
                                                            this.colTelefon,
                                                            this.colFax,
                                                            this.colMobil,
                                                            this.colInternet,
                                                            this.colEMail,
                                                            this.colGeburtstag});
                this.grdList.ContextMenu = this.mnuListe;
                this.grdList.Dock = System.Windows.Forms.DockStyle.Fill;
                this.grdList.FixedColType = ppsGrid.eFixedColType.Numbering;
                this.grdList.FixedGradientMode = ppsGrid.eGradientMode.Horizontally;
                this.grdList.FixedRowType = ppsGrid.eFixedRowType.Dynamic;
                this.grdList.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
                this.grdList.HideSelection = ppsGrid.eHighlight.Never;
                this.grdList.Name = "grdList";
                this.grdList.Rows.AddRange(new object[] {
                                                            this.rowTitle,
                                                            this.rowLast});
                this.grdList.Scrollbar = ppsGrid.eScrollbar.Vertical_Horizontal;
                this.grdList.ScrollbarVisible = ppsGrid.eScrollbarVisible.DuringScrolling;
                this.grdList.Size = new System.Drawing.Size(598, 135);
                this.grdList.StringAlignVert = ppsGrid.eContentAlign.Center;
                this.grdList.TabIndex = 0;
                // events
                this.grdList.AfterSelectionChange += new ppsGrid.OnAfterSelectionChange(this.grdList_AfterSelectionChange);
                this.grdList.BeforeColumnSort += new ppsGrid.OnBeforeColumnSort(this.grdList_BeforeColumnSort);
                this.grdList.AfterColumnSort += new ppsGrid.OnAfterColumnSort(this.grdList_AfterColumnSort);
                this.grdList.BeforeRowMove += new ppsGrid.OnBeforeRowMove(this.grdList_BeforeRowMove);
                // columns
                    this.colNo.AutoNumber = true;
                    this.colNo.Fixed = true;
                    this.colNo.Name = "colNo";
                    this.colVorname.Name = "colVorname";
                    this.colNachname.Name = "colNachname";
                    this.colMittelfeld.Name = "colMittelfeld";
                    this.colStrasse.Name = "colStrasse";
                    this.colPLZ.Name = "colPLZ";
                    this.colStadt.Name = "colStadt";
                    this.colPostfach.Name = "colPostfach";
                    this.colTelefon.Name = "colTelefon";
                    this.colFax.Name = "colFax";
                    this.colMobil.Name = "colMobil";
                    this.colInternet.Name = "colInternet";
                    this.colEMail.Name = "colEMail";
                    this.colGeburtstag.FormatString = "dd.MM.yyyy";
                    this.colGeburtstag.Name = "colGeburtstag";
            this.mnuListe.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                                this.mnuCut,
                                                                                this.mnuCopy,
                                                                                this.mnuPaste,
                                                                                this.mnuDelete,
                                                                                this.menuItem5,
                                                                                this.mnuNew,
                                                                                this.mnuEdit});
            this.mnuListe.Popup += new System.EventHandler(this.mnuListe_Popup);
            this.mnuCut.Index = 0;
            this.mnuCut.Shortcut = System.Windows.Forms.Shortcut.CtrlX;
            this.mnuCut.Text = "Ausschneiden";
            this.mnuCut.Click += new System.EventHandler(this.mnuCut_Click);
            this.mnuCopy.Index = 1;
            this.mnuCopy.Shortcut = System.Windows.Forms.Shortcut.CtrlC;
            this.mnuCopy.Text = "Kopieren";
            this.mnuCopy.Click += new System.EventHandler(this.mnuCopy_Click);
            this.mnuPaste.Index = 2;
            this.mnuPaste.Shortcut = System.Windows.Forms.Shortcut.CtrlV;
            this.mnuPaste.Text = "Einfügen";
            this.mnuPaste.Click += new System.EventHandler(this.mnuPaste_Click);
            this.mnuDelete.Index = 3;
            this.mnuDelete.Text = "Löschen";
            this.mnuDelete.Click += new System.EventHandler(this.mnuDelete_Click);
            this.menuItem5.Index = 4;
            this.menuItem5.Text = "-";
            this.mnuNew.Index = 5;
            this.mnuNew.Shortcut = System.Windows.Forms.Shortcut.CtrlN;
            this.mnuNew.Text = "Neu";
            this.mnuNew.Click += new System.EventHandler(this.mnuNew_Click);
            this.mnuEdit.Index = 6;
            this.mnuEdit.Shortcut = System.Windows.Forms.Shortcut.CtrlE;
            this.mnuEdit.Text = "Ändern";
            this.mnuEdit.Click += new System.EventHandler(this.mnuEdit_Click);
                this.rowTitle.Fixed = true;
                this.rowTitle.Name = "rowTitle";
                this.rowLast.Name = "rowLast";

            
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 16);
            this.ClientSize    = new System.Drawing.Size(604, 377);
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                        this.pnlListe,
                                                                        this.splSplitter,
                                                                        this.pnlAdr});
            this.DockPadding.Bottom = 6;
            this.DockPadding.Right = 6;
            this.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            
            this.Name   = "frmAdr";
            this.Text   = "Adressen";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.frmAdr_Closing);
            
            this.pnlAdr.ResumeLayout(false);
            this.fraAnschrift.ResumeLayout(false);
            this.fraSonstiges.ResumeLayout(false);
            this.fraKomm.ResumeLayout(false);
            this.fraAdr.ResumeLayout(false);
            this.pnlListe.ResumeLayout(false);
            this.ResumeLayout(false);

        } // InitializeComponent
        /// <summary>
        /// Only prompts when vChanged is set: Yes saves and then closes, No closes without saving,
        /// and Cancel sets e.Cancel so the form stays open.
        /// </summary>
        private void frmAdr_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if(vChanged) {
                const MessageBoxButtons style  = MessageBoxButtons.YesNoCancel;
                const MessageBoxIcon    icon   = MessageBoxIcon.Warning;
                const MessageBoxDefaultButton
                                        defaultButton
                                               = MessageBoxDefaultButton.Button1;
                DialogResult result = MessageBox.Show(this, "Änderungen speichern ?", 
                                                      "Speichern...", style, icon, 
                                                      defaultButton);
                if(result == DialogResult.Yes)
                    this.btnSave_Click(this, new EventArgs());
                else if(result == DialogResult.Cancel)
                    e.Cancel = true;                    
            }
        }
        /// <summary>
        /// Reads the count, adds that many blank rows after the fixed rows, then deserializes and
        /// displays one address per row; clsAdrBinder limits which types the formatter may create.
        /// </summary>
        private void DoLoad()
        {
            clsAdr                       tmpAdr;

            // load file into grid
            string                       File      = Environment.CurrentDirectory
                                                   + "\\tblAdr.dat";
              BinaryFormatter            binFormat = new BinaryFormatter();
            binFormat.Binder = new clsAdrBinder();
            FileStream                   fStream   = null;
            try {
                int                      Count;  
                fStream   = new FileStream(File, 
                                           FileMode.Open);
                // A missing file, or a first object that is not an int, throws here and lands in
                // the catch with no rows added.
                Count = (int)binFormat.Deserialize(fStream);
                grdList.AddRows(Count, grdList.FixedRowCount);
                for(int i = 0;i < Count;i++) { // for
                    tmpAdr = (clsAdr)binFormat.Deserialize(fStream);
                    tmpAdr.Display(this.grdList, grdList.FixedRowCount + i);
                } // for
                fStream.Close();
                vChanged = false;
            }
            catch {
                // A load that breaks off closes the file and drops the rows it could not fill,
                // so a later save counts only the addresses it writes.
                if(fStream != null)
                    fStream.Close();
                // Walks backwards from the row before the last one, so RemoveAt never shifts a row
                // not yet checked and the final row, rowLast, is never looked at.
                for(int i = grdList.Rows.Count - 2;i >= grdList.FixedRowCount;i--)
                    if(grdList.Rows[i].Tag == null)
                        grdList.Rows.RemoveAt(i);
            }
        }
        /// <summary>
        /// Writes the count first and then every tagged row, the layout DoLoad expects.
        /// </summary>
        private void btnSave_Click(object sender, System.EventArgs e)
        {
            // save current content to file
            clsAdr                       tmpAdr;
            // Excludes the fixed rows and rowLast: one title row, three addresses and rowLast give
            // 5 - 1 - 1 = 3.
            int                          RowCount
                                         = grdList.Rows.Count 
                                         - grdList.FixedRowCount - 1;
            string                       File      = Environment.CurrentDirectory + "\\tblAdr.dat";
            BinaryFormatter              binFormat = new BinaryFormatter();
            FileStream                   fStream   = new FileStream(File, FileMode.OpenOrCreate);
            binFormat.Serialize(fStream, RowCount);
            // Rows whose Tag is null, such as the title row, are skipped, so only address objects
            // follow the count.
            for(int i = 0;i < grdList.Rows.Count;i++) {
                if(grdList.Rows[i].Tag != null) {
                    tmpAdr = grdList.Rows[i].Tag as clsAdr;
                    binFormat.Serialize(fStream, tmpAdr);
                }
            }
            fStream.Close();
            vChanged = false;
        }

        /// <summary>
        /// Never sets e.Cancel, so focus always moves on; a text box left empty changes nothing,
        /// while the date picker always counts as a change.
        /// </summary>
        private void txt_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            bool bValid = false;
            // Compares exact types, so only a plain TextBox or DateTimePicker sender is handled.
            if(sender.GetType() == typeof(TextBox)) {
                if(((TextBox)sender).Text != "")
                    bValid = true;
            } else if(sender.GetType() == typeof(DateTimePicker))
                bValid = true;
            
            if(bValid) {
                int Row;
                // No address selected: a row is added at rowLast's position, filled from the panel
                // and selected alone.
                if(vCurrAdr == null) {
                    // 1st row
                    Row = grdList.Rows["rowLast"].Row;
                    grdList.AddRows(1, Row);
                    vCurrAdr = new clsAdr();
                    vCurrAdr.Modify(this);
                    vCurrAdr.Display(this.grdList, Row);
                    grdList.Selection.Clear();
                    grdList.Rows[Row].Selected = true;
                } else if(grdList.Selection.Rows.Count > 0 ) {
                    Row = grdList.Selection.Rows[0].Row;
                    this.vCurrAdr.Modify(this);
                    this.vCurrAdr.Display(grdList, Row);
                }
                vChanged = true;
            }
        }
        private void mnuListe_Popup(object sender, System.EventArgs e)
        { // mnuListe_Popup
            bool bIsEmpty = false;
            mnuCopy.Enabled = mnuCut.Enabled = mnuEdit.Enabled = 
                mnuDelete.Enabled = (!bIsEmpty);
            
            // GetDataObject may return null; the null-conditional then yields null, which is not
            // equal to true, so Paste is disabled.
            mnuPaste.Enabled = 
                Clipboard.GetDataObject()?.GetDataPresent(typeof(clsAdr)) == true;

        } // mnuListe_Popup
        // ---------------------------------------------
        private void mnuCut_Click(object sender, System.EventArgs e)
        { // mnuCut_Click
            // Copy runs first so the address is on the clipboard before its row is removed.
            this.mnuCopy_Click(sender, e);
            this.mnuDelete_Click(sender, e);
        } // mnuCut_Click
        private void mnuCopy_Click(object sender, System.EventArgs e)
        { // mnuCopy_Click
            // Puts a clone on the clipboard rather than vCurrAdr itself; nothing is copied while
            // no address is selected.
            if(vCurrAdr != null)
                Clipboard.SetDataObject(new DataObject(vCurrAdr.Clone()));
        } // mnuCopy_Click
        private void mnuPaste_Click(object sender, System.EventArgs e)
        { // mnuPaste_Click
            // Does nothing unless the clipboard holds a clsAdr.
            if(Clipboard.GetDataObject()?.GetDataPresent(typeof(clsAdr)) == true) {
                ICloneable  CloneObj;
                clsAdr      tmpAdr;
                int         Row = grdList.Rows["rowLast"].Row;
                // What GetData returns is cloned again before it goes on the new row at rowLast's
                // position.
                CloneObj = (ICloneable)Clipboard.GetDataObject().GetData(typeof(clsAdr));
                tmpAdr = (clsAdr)CloneObj.Clone();
                
                grdList.AddRows(1, Row);
                tmpAdr.Display(grdList, Row);
                
                grdList.Selection.Rows.Clear();
                grdList.Rows[Row].Selected = true;
                vChanged = true;
            }
        } // mnuPaste_Click
        private void mnuDelete_Click(object sender, System.EventArgs e)
        { // mnuDelete_Click
            // rowLast is never removed, so the grid always keeps its insertion row.
            if(grdList.Selection.Rows.Count > 0 && grdList.Selection.Rows[0].Name != "rowLast")
                grdList.Rows.Remove(grdList.Selection.Rows[0]);
            grdList.Selection.Clear();
            // Reselects the first row after the fixed rows, which is rowLast when no addresses
            // remain.
            grdList.Rows[grdList.FixedRowCount].Selected = true;
            vChanged = true;
        } // mnuDelete_Click
        private void mnuNew_Click(object sender, System.EventArgs e)
        { // mnuNew_Click
            // Selecting rowLast clears vCurrAdr through grdList_AfterSelectionChange, so the next
            // edit in the panel adds a new address.
            grdList.Selection.Clear();
            grdList.Rows["rowLast"].Selected = true;
            this.txtVorname.Focus();
        } // mnuNew_Click
        private void mnuEdit_Click(object sender, System.EventArgs e)
        { // mnuEdit_Click
            this.txtVorname.Focus();
        } // mnuEdit_Click
        private void grdList_BeforeColumnSort(object sender, ppsGrid.BeforeColumnSortEventArgs e)
        { // grdList_BeforeColumnSort
            // Removes the last row, normally rowLast, so it is not sorted in among the addresses.
            this.grdList.Rows.RemoveAt(grdList.Rows.Count-1);
        } // grdList_BeforeColumnSort
        private void grdList_AfterColumnSort(object sender, ppsGrid.AfterColumnSortEventArgs e)
        { // grdList_AfterColumnSort
            // Appends a new last row and names it rowLast, since its name is what paste, delete
            // and row moves look for.
            this.grdList.AddRows(1);
            this.grdList.Rows[grdList.Rows.Count-1].Name ="rowLast";
            grdList.Selection.Clear();
            grdList.Rows[grdList.FixedRowCount].Selected = true;
        } // grdList_AfterColumnSort
        private void grdList_BeforeRowMove(object sender, ppsGrid.BeforeRowMoveEventArgs e)
        { // grdList_BeforeRowMove
            // Cancels any move of rowLast so it stays at the end.
            e.Cancel = (this.grdList.Rows[e.Row].Name == "rowLast");
        } // grdList_BeforeRowMove
        private void grdList_AfterSelectionChange(object sender, ppsGrid.AfterSelectionChangeEventArgs e)
        {
            // A row without a Tag shows a new empty clsAdr in the panel and leaves vCurrAdr null.
            vCurrAdr = (clsAdr)grdList.Rows[e.Row].Tag;
            if(vCurrAdr == null)
                new clsAdr().Display(this);
            else
                vCurrAdr.Display(this);
        }

        // ---------------------------------------------
        private sealed class clsAdrBinder : SerializationBinder
        { // clsAdrBinder
            /// <summary>
            /// Allows types from clsAdr's own assembly, and from the core library only primitives,
            /// string, DateTime and decimal; the int count written first is such a primitive.
            /// </summary>
            public override Type BindToType(string assemblyName, string typeName)
            {
                Type tmpType = Type.GetType(typeName + ", " + assemblyName);
                if(tmpType != null) {
                    if(tmpType.Assembly == typeof(clsAdr).Assembly)
                        return tmpType;
                    if(tmpType.Assembly == typeof(object).Assembly
                       && (tmpType.IsPrimitive || tmpType == typeof(string)
                           || tmpType == typeof(DateTime) || tmpType == typeof(decimal)))
                        return tmpType;
                }
                // Any other type, or a name that cannot be resolved, stops deserialization, which
                // DoLoad's catch handles.
                throw new SerializationException("Typ nicht erlaubt: " + typeName);
            }
        } // clsAdrBinder

    } // frmAdr
}
