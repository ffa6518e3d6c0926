/*
 * Shows a two-pane folder browser: the left grid is a tree of drives and folders, and the right
 * grid lists the folders and files of the folder picked in the tree. The constructor only builds
 * the controls, so Init must run afterwards to write the header texts and add one tree row per
 * logical drive, each with a drive-type picture. Tree rows get their subfolder rows only on first
 * expansion. Selecting or double-clicking a tree row clears the list and refills it with folders
 * first, then files, each sorted by name. Each list row keeps its DirectoryInfo or FileInfo in
 * Tag, which a double-click on the list uses to step into a subfolder.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.IO;

using ppsGrid;

#pragma warning disable 1591
namespace grdDemo.frm
{
	public class frmExplorer : System.Windows.Forms.Form
	{
		private System.Windows.Forms.ImageList imgList;
		private System.Windows.Forms.Splitter splitter1;
		private ppsGrid.Grid grdDir;
		private ppsGrid.Grid grdFile;
		private ppsGrid.GridCol colDir;
		private ppsGrid.GridCol colName;
		private ppsGrid.GridCol colSize;
		private ppsGrid.GridCol colType;
		private ppsGrid.GridCol colDate;
		private ppsGrid.GridRow rowTitle;
		private ppsGrid.GridRow rowDir;

		/// <summary>
		/// Win32 call that returns a numeric drive category for a root path; Init switches on it to
		/// choose each drive's picture.
		/// </summary>
		[DllImport("kernel32.dll", CharSet=CharSet.Auto)]
		public static extern int GetDriveType(string rootPathName);

		/// <summary>
		/// Height given to every row that Init, the expand handler or the Display methods fill.
		/// </summary>
		private int vRowHeight=16;
		#region Init
		/// <summary>
		/// Benötigte Designervariable.
		/// </summary>
		private System.ComponentModel.IContainer components;
        
		public frmExplorer()
		{
			InitializeComponent();
		}


		/// <summary>
		/// Row 0 of both grids is the fixed title row from the designer, so drive rows start at
		/// index 1 and drive i lands in row i+1.
		/// </summary>
		public void Init()
		{
			grdDir.Cells["colDir",0].Value="Ordner";
			grdFile.Cells["colName",0].Value="Name";
			grdFile.Cells["colDate",0].Value="Datum";
			grdFile.Cells["colSize",0].Value="Größe";
			grdFile.Cells["colType",0].Value="Typ";
			grdFile.Cells["colType",0].BackColorFixed=Color.Yellow;
	
			string[] Drives=Environment.GetLogicalDrives();
			grdDir.AddRows(Drives.Length);
			for (int i=0;i<Drives.Length;i++)
			{
				grdDir.Cells["colDir",i+1].Value=Drives[i];
				grdDir.Rows[i+1].Height=vRowHeight;
				grdDir.Rows[i+1].Tag=Drives[i];

				GridOutlineRow po=grdDir.Rows[i+1].Outline;
				switch (GetDriveType(Drives[i]))
				{
					case 3: //Festplatte
						po.PictureOpen=(Bitmap)imgList.Images[0];
						break;
					case 5: //CD-Laufwerk
						po.PictureOpen=(Bitmap)imgList.Images[3];
						break;
					case 2: //diskettenlaufwerk
						po.PictureOpen=(Bitmap)imgList.Images[4];
						break;
					case 4: // Laufwerk im Netz
						po.PictureOpen=(Bitmap)imgList.Images[5];
						break;						
					default:
						po.PictureOpen=(Bitmap)imgList.Images[0];
						break;
				}
				// The same picture is used whether the drive row is open, closed or has no
				// children.
				po.PictureNone=po.PictureClose=po.PictureOpen;

				// Reading a drive that is not ready throws; the empty catch leaves HasChild at the
				// grid's default and lets the loop go on with the remaining drives.
				try
				{
					DirectoryInfo di=new DirectoryInfo(Drives[i]);
					grdDir.Rows[i+1].Outline.HasChild=HasDirOrFile(di);
				}
				catch
				{
				}
			}
		}
		#endregion

		#region Vom Windows Form Designer generierter Code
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

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmExplorer));
			this.imgList = new System.Windows.Forms.ImageList(this.components);
			this.grdDir = new ppsGrid.Grid();
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.grdFile = new ppsGrid.Grid();
			this.colDir = new ppsGrid.GridCol();
			this.colName = new ppsGrid.GridCol();
			this.colSize = new ppsGrid.GridCol();
			this.colType = new ppsGrid.GridCol();
			this.colDate = new ppsGrid.GridCol();
			this.rowTitle = new ppsGrid.GridRow();
			this.rowDir = new ppsGrid.GridRow();
			this.SuspendLayout();
			// 
			// imgList
			// 
			this.imgList.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
			this.imgList.ImageSize = new System.Drawing.Size(16, 16);
			this.imgList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgList.ImageStream")));
			this.imgList.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// grdDir
			// 
			this.grdDir.BackColorColAlternate = System.Drawing.SystemColors.Info;
			this.grdDir.CellFrameType = ppsGrid.eCellFrameType.Flat;
			this.grdDir.Cols.AddRange(new ppsGrid.GridCol[] {
																this.colDir});
			this.grdDir.Dock = System.Windows.Forms.DockStyle.Left;
			this.grdDir.FixedColType = ppsGrid.eFixedColType.Outline;
			this.grdDir.FixedRowType = ppsGrid.eFixedRowType.InsideBorder;
			this.grdDir.HideSelection = ppsGrid.eHighlight.Show;
			this.grdDir.Location = new System.Drawing.Point(4, 4);
			this.grdDir.Name = "grdDir";
			this.grdDir.OutlinePictureClose = ((System.Drawing.Bitmap)(resources.GetObject("grdDir.OutlinePictureClose")));
			this.grdDir.OutlinePictureOpen = ((System.Drawing.Bitmap)(resources.GetObject("grdDir.OutlinePictureOpen")));
			this.grdDir.Rows.AddRange(new ppsGrid.GridRow[] {
																this.rowDir});
			this.grdDir.Size = new System.Drawing.Size(208, 125);
			this.grdDir.StringAlignVert = ppsGrid.eContentAlign.CenterVert;
			this.grdDir.TabIndex = 0;
			this.grdDir.CellDoubleClick += new ppsGrid.OnCellDoubleClick(this.grdDir_CellDoubleClick);
			this.grdDir.SelectionEnd += new ppsGrid.OnSelectionEnd(this.grdDir_SelectionEnd);
			this.grdDir.BeforeExpand += new ppsGrid.OnBeforeExpand(this.grdDir_BeforeExpand);
			// 
			// splitter1
			// 
			this.splitter1.Location = new System.Drawing.Point(212, 4);
			this.splitter1.Name = "splitter1";
			this.splitter1.Size = new System.Drawing.Size(8, 125);
			this.splitter1.TabIndex = 1;
			this.splitter1.TabStop = false;
			// 
			// grdFile
			// 
			this.grdFile.BackColorColAlternate = System.Drawing.SystemColors.Info;
			this.grdFile.CellFrameType = ppsGrid.eCellFrameType.Flat;
			this.grdFile.Cols.AddRange(new ppsGrid.GridCol[] {
																 this.colName,
																 this.colDate,
																 this.colSize,
																 this.colType});
			this.grdFile.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grdFile.HideSelection = ppsGrid.eHighlight.Show;
			this.grdFile.Location = new System.Drawing.Point(220, 4);
			this.grdFile.Name = "grdFile";
			this.grdFile.Rows.AddRange(new ppsGrid.GridRow[] {
																 this.rowTitle});
			this.grdFile.Scrollbar = ppsGrid.eScrollbar.Both;
			this.grdFile.Size = new System.Drawing.Size(344, 125);
			this.grdFile.StringAlignVert = ppsGrid.eContentAlign.CenterVert;
			this.grdFile.TabIndex = 2;
			this.grdFile.CellDoubleClick += new ppsGrid.OnCellDoubleClick(this.grdFile_CellDoubleClick);
			// 
			// colDir
			// 
			this.colDir.Name = "colDir";
			this.colDir.OutlineMode = true;
			this.colDir.WidthPercent = 100;
			this.colDir.WidthType = ppsGrid.eWidthType.ToFill;
			// 
			// colName
			// 
			this.colName.Name = "colName";
			// 
			// colSize
			// 
			this.colSize.Name = "colSize";
			// 
			// colType
			// 
			this.colType.Name = "colType";
			// 
			// colDate
			// 
			this.colDate.FormatString = "";
			this.colDate.Name = "colDate";
			// 
			// rowTitle
			// 
			this.rowTitle.Fixed = true;
			this.rowTitle.Name = "rowTitle";
			// 
			// rowDir
			// 
			this.rowDir.Fixed = true;
			this.rowDir.Name = "rowDir";
			// 
			// frmExplorer
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(568, 133);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.grdFile,
																		  this.splitter1,
																		  this.grdDir});
			this.DockPadding.All = 4;
			this.Name = "frmExplorer";
			this.Text = "Explorer";
			this.ResumeLayout(false);
		}
		#endregion
		
		#region Tools
		/// <summary>
		/// Reads the file list only when there are no subfolders, so a nonzero subfolder count
		/// settles the answer; exceptions from either read reach the caller.
		/// </summary>
		public bool HasDirOrFile(DirectoryInfo dir)
		{			
			int count=dir.GetDirectories().Length;
			if (count==0)
				count=dir.GetFiles().Length;			
			return (count>0);
		}

		/// <summary>
		/// Counts only subfolders, through ReadDirectory, so a folder that cannot be read reports
		/// none.
		/// </summary>
		public bool HasDir(DirectoryInfo dir)
		{			
			int count=ReadDirectory(dir).Length;					
			return (count>0);
		}
		
		/// <summary>
		/// Returns subfolders ordered by name, or none if the folder cannot be read.
		/// </summary>
		public FileSystemInfo[] ReadDirectory(DirectoryInfo dir)
		{
			try
			{
				FileSystemInfo[] fi=dir.GetDirectories();
				string[] Names=new string[fi.Length];
				for (int i=0;i<fi.Length;i++)
					Names[i]=fi[i].Name;
				// Array.Sort with a key array reorders fi in step with Names, so the entries come
				// out in name order.
				Array.Sort(Names, fi);
				return fi;
			}
			catch
			{
				return new FileSystemInfo[0];
			}
		}	

		/// <summary>
		/// Same name sort as ReadDirectory but for files, and without a catch, so errors from
		/// GetFiles reach the caller.
		/// </summary>
		public FileSystemInfo[] ReadFiles(DirectoryInfo dir)
		{
			FileSystemInfo[] fi=dir.GetFiles();
			string[] Names=new string[fi.Length];
			for (int i=0;i<fi.Length;i++)
				Names[i]=fi[i].Name;
			Array.Sort(Names, fi);
			return fi;
		}
		#endregion

		#region Event handler
		/// <summary>
		/// Children are added only on the first expansion. AddChilds inserts them directly below
		/// the expanded row, so the k-th subfolder fills row e.Row+k; expanding row 3 with two
		/// subfolders fills rows 4 and 5. HasDir on each child decides whether it shows an expand
		/// marker before its own folders are read.
		/// </summary>
		private void grdDir_BeforeExpand(object sender, BeforeExpandEventArgs e)
		{
			if (e.FirstTime) 
			{
				GridRow row=grdDir.Rows[e.Row];
				// The row's outline path, joined with backslashes, is taken as the folder's full
				// path.
				string FullPath=row.Outline.FullPath(0, @"\");
				DirectoryInfo dir=new DirectoryInfo(FullPath);
				FileSystemInfo[] fi;
				int i=1;
															
				fi=ReadDirectory(dir);
				grdDir.Rows[e.Row].Outline.AddChilds(fi.Length);
				foreach (DirectoryInfo di in fi)
				{
					row=grdDir.Rows[e.Row+i];
					row.Height=vRowHeight;
					grdDir.Cells[0,row.Row].Value=di.Name;
					row.Outline.HasChild=HasDir(di);
					row.Outline.PictureNone=(Bitmap)imgList.Images[1];
					row.Outline.PictureClose=(Bitmap)imgList.Images[1];					
					row.Outline.PictureOpen=(Bitmap)imgList.Images[2];					
					i++;
				}
			}	
		}

		/// <summary>
		/// Clears every non-fixed list row, then appends one row per subfolder and one per file,
		/// counting up from FixedRowCount so folders come before files. If ReadFiles throws, the
		/// catch ends the refill with only the folders shown.
		/// </summary>
		private void grdDir_SelectionEnd(object sender, SelectionEndEventArgs e)
		{
			GridRow row=grdDir.Rows[e.Row];
			string FullPath=row.Outline.FullPath(0, @"\");			
			
			try
			{
				DirectoryInfo dir=new DirectoryInfo(FullPath);
				FileSystemInfo[] fi;
				int i=grdFile.FixedRowCount;
				//alte entfernen
				while (grdFile.Rows.Count>i)
					grdFile.Rows.RemoveAt(i);
				
				i=grdFile.FixedRowCount;
				fi=ReadDirectory(dir);
				grdFile.AddRows(fi.Length);
				foreach (DirectoryInfo di in fi)
				{
					DisplayDir(di, i++);
				}

				//nun die Dateinen zeigen
				fi=ReadFiles(dir);
				grdFile.AddRows(fi.Length);
				foreach (FileInfo fii in fi)
				{
					DisplayFile(fii, i++);
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Opens the row's children, then runs the selection handler directly so the list pane
		/// shows the same folder.
		/// </summary>
		private void grdDir_CellDoubleClick(object sender, CellClickEventArgs e)
		{
			GridRow row=grdDir.Rows[e.Row];
			if (row!=null) 
			{
				row.Outline.OpenChild();
				SelectionEndEventArgs se=new SelectionEndEventArgs(e.Column, e.Row);
				grdDir_SelectionEnd(sender, se);
			}
		}

		/// <summary>
		/// Only rows whose Tag is a DirectoryInfo are handled. The name cell carries the six-space
		/// prefix written by DisplayDir, hence the Trim before the tree column is searched. The
		/// found tree row becomes the only selection, and the list is refilled from its path the
		/// same way grdDir_SelectionEnd does it.
		/// </summary>
		private void grdFile_CellDoubleClick(object sender, CellClickEventArgs e)
		{
			GridRow row=grdFile.Rows[e.Row];
			if (row!=null)
				if (row.Tag.GetType()==typeof(DirectoryInfo)) 
				{
					string DirName=(string)grdFile.Cells["colName",row.Row].Value;
					// The listed folder is the selected row of the tree, and its subfolders follow it.
					row=grdDir.Cols["colDir"].Search(DirName.Trim(), grdDir.Selection.Rows[0].Row);
					if (row!=null) 
					{
						grdDir.Selection.Clear();
						row.Selected=true;
						string FullPath=row.Outline.FullPath(0, @"\");			
			
						DirectoryInfo dir=new DirectoryInfo(FullPath);
						FileSystemInfo[] fi;
						int i=grdFile.FixedRowCount;
						//alte entfernen
						while (grdFile.Rows.Count>i)
							grdFile.Rows.RemoveAt(i);
						
						fi=ReadDirectory(dir);
						grdFile.AddRows(fi.Length);
						foreach (DirectoryInfo di in fi)
						{
							DisplayDir(di, i++);
						}

						//nun die Dateinen zeigen
						// ReadFiles lets read errors through: a folder that cannot be read shows no files.
						try
						{
							fi=ReadFiles(dir);
							grdFile.AddRows(fi.Length);
							foreach (FileInfo fii in fi)
							{
								DisplayFile(fii, i++);
							}
						}
						catch
						{
						}
					}
				}
		}
		#endregion

		#region Write files into grid
		/// <summary>
		/// Folder rows leave the size cell empty and show the creation time; Tag holds the
		/// DirectoryInfo that grdFile_CellDoubleClick tests for.
		/// </summary>
		public void DisplayDir(DirectoryInfo di, int rw)
		{
			grdFile.Rows[rw].Height=vRowHeight;
			grdFile.Cells["colName",rw].Value="      "+di.Name;			
			grdFile.Cells["colSize",rw].Value=null;
			grdFile.Cells["colDate",rw].Value=di.CreationTime;
			grdFile.Rows[rw].Tag=di;
			grdFile.Cells["colType",rw].Value="Dateiordner";
			grdFile.Cells["colName",rw].Image=(Bitmap)imgList.Images[1];
		}

		/// <summary>
		/// Size is whole kilobytes by integer division, raised to at least 1: 500 bytes shows as 1
		/// kb and 3000 bytes as 2 kb. The type is the extension without its dot plus a suffix, so
		/// .txt gives txt-Datei; a file without an extension leaves the type cell unset.
		/// </summary>
		public void DisplayFile(FileInfo fi, int rw)
		{
			GridRow row=grdFile.Rows[rw];
			string strExt=fi.Extension;
			long Size=fi.Length/1024;
			if (Size<1)
				Size=1;
			grdFile["colName",rw].Value="      "+fi.Name;
			grdFile["colSize",rw].Value=Size.ToString()+" kb";
			grdFile["colDate",rw].Value=fi.CreationTime;
			if (strExt.Length>0) 
				grdFile["colType",rw].Value=strExt.Substring(1)+"-Datei";
			grdFile["colName",rw].Image=(Bitmap)imgList.Images[6];
			row.Height=vRowHeight;
			row.Tag=fi;
		}
		#endregion
	}
}
