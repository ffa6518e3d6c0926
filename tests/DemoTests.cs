using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using grdDemo.frm;
using ppsGrid;
using Xunit;

namespace grdDemo.Tests
{
	/// <summary>One test for each job of the demos, through the forms as the program builds them.</summary>
	public class DemoTests
	{
		[Fact]
		public void EachButtonOfTheStartWindowOpensItsDemo()
		{
			frmMain main = new frmMain();
			main.Show();
			Application.DoEvents();
			string[] buttons = { "btnFonts", "btnGrid", "btnPicAlign", "btnSweeper", "btnExplorer", "btnOutlineRow", "btnCtrlControl", "btnAdr" };
			Type[] forms = { typeof(frmFonts), typeof(frmGrid), typeof(frmPicAlign), typeof(frmSweeper), typeof(frmExplorer), typeof(frmOutlineRow), typeof(frmCtrlControl), typeof(frmAdr) };
			for (int i = 0; i < buttons.Length; i++)
			{
				Ui.Get<Button>(main, buttons[i]).PerformClick();
				Form frm = Application.OpenForms.Cast<Form>().Last(f => f.GetType() == forms[i]);
				Assert.True(frm.Visible);
				// Init() filled the demo's grid: some cell holds a value or, in the sweeper, a tag.
				Grid grid = Ui.Get<Grid>(frm, frm is frmExplorer ? "grdDir" : frm is frmAdr ? "grdList" : "grid");
				bool filled = false;
				for (int r = 0; r < grid.Rows.Count; r++)
					for (int c = 0; c < grid.Cols.Count; c++)
						filled |= grid[c, r].Value != null || grid[c, r].Tag != null;
				Assert.True(filled, forms[i].Name);
				frm.Dispose();
			}
			main.Dispose();
		}

		[Fact]
		public void FontsAreSortedByNameDescending()
		{
			frmFonts frm = Ui.Open<frmFonts>();
			Grid grid = Ui.Get<Grid>(frm, "grid");
			Assert.True(grid.Rows.Count > 8);
			for (int r = grid.FixedRowCount + 1; r < grid.Rows.Count; r++)
				Assert.True(string.Compare((string)grid["colName", r - 1].Value ?? "", (string)grid["colName", r].Value ?? "", StringComparison.CurrentCulture) >= 0);
			frm.Dispose();
		}

		[Fact]
		public void RegionsOpenWithTheirOwnCountries()
		{
			frmGrid frm = Ui.Open<frmGrid>();
			Grid grid = Ui.Get<Grid>(frm, "grid");
			// row 6 and column 6 lie outside the table and get no marker
			Assert.False(grid.Rows[6].Outline.HasChild);
			Assert.False(grid.Cols[6].Outline.HasChild);
			Ui.Click(grid, Ui.Find(grid, eHitTestType.OutlineMarker, 1, 2));
			grid.Rows[7].Outline.OpenChild();
			string[] names = Enumerable.Range(1, 11).Select(r => (string)grid[1, r].Value).ToArray();
			Assert.Equal(new[] { "Region/Datum", "Europa", "Deutschland", "Frankreich", "Italien", "Spanien", "Afrika", "Kenia", "Südafrika", "Ghana", "Ägypten" }, names);
			Assert.Equal(1, grid.Rows[8].Outline.Level);
			frm.Dispose();
		}

		[Fact]
		public void PicturesSitAtTheirCellsAlignment()
		{
			frmPicAlign frm = Ui.Open<frmPicAlign>();
			Grid grid = Ui.Get<Grid>(frm, "grid");
			Bitmap bmp = new Bitmap(grid.Width, grid.Height);
			grid.DrawToBitmap(bmp, new Rectangle(0, 0, bmp.Width, bmp.Height));
			Color red = ((Bitmap)Ui.Get<PictureBox>(frm, "picBox").Image).GetPixel(0, 0);
			// the top left corner of the picture in each of the nine cells, from the cell's own corner
			var left = new Dictionary<Point, int>();
			var top = new Dictionary<Point, int>();
			for (int y = 0; y < bmp.Height; y++)
				for (int x = 0; x < bmp.Width; x++)
				{
					if (bmp.GetPixel(x, y).ToArgb() != red.ToArgb()) continue;
					GridHitTestInfo hit = grid.HitTest(new Point(x, y));
					Point cell = new Point(hit.Column, hit.Row);
					if (hit.Type != eHitTestType.Cell || left.ContainsKey(cell)) continue;
					int cx = x, cy = y;
					while (grid.HitTest(new Point(cx - 1, y)).Column == hit.Column) cx--;
					while (grid.HitTest(new Point(x, cy - 1)).Row == hit.Row) cy--;
					left[cell] = x - cx;
					top[cell] = y - cy;
				}
			Assert.Equal(9, left.Count);
			for (int i = 1; i <= 3; i++)
			{
				Assert.True(left[new Point(1, i)] < left[new Point(2, i)] && left[new Point(2, i)] < left[new Point(3, i)]);
				Assert.True(top[new Point(i, 1)] < top[new Point(i, 2)] && top[new Point(i, 2)] < top[new Point(i, 3)]);
			}
			Assert.Equal("2.3", grid[2, 3].Value);
			frm.Dispose();
		}

		[Fact]
		public void SweeperOpensCountsFlagsAndExplodes()
		{
			frmSweeper frm = Ui.Open<frmSweeper>();
			Grid grid = Ui.Get<Grid>(frm, "grid");
			ImageList images = Ui.Get<ImageList>(frm, "imgList");
			// a wall of mines in column 10, nothing elsewhere
			for (int x = 0; x < 24; x++)
				for (int y = 0; y < 16; y++)
					grid[x, y].Tag = x == 10 ? "m" : "c";
			Ui.Click(grid, new Point(2 * 16 + 8, 5 * 16 + 8));
			Assert.Equal("e", grid[0, 0].Tag);
			Assert.Equal("b", grid[9, 5].Tag);
			Assert.Equal(((Bitmap)images.Images[3 + 3]).GetPixel(1, 1), ((Bitmap)grid[9, 5].Image).GetPixel(1, 1));
			Assert.Equal("c", grid[11, 5].Tag);

			Label mines = Ui.Get<Label>(frm, "labMines");
			Assert.Equal("64", mines.Text);
			Ui.Click(grid, new Point(20 * 16 + 8, 3 * 16 + 8), MouseButtons.Right);
			Assert.Equal("cd", grid[20, 3].Tag);
			Assert.Equal("63", mines.Text);
			Ui.Click(grid, new Point(20 * 16 + 8, 3 * 16 + 8), MouseButtons.Right);
			Assert.Equal("c", grid[20, 3].Tag);
			Assert.Equal("64", mines.Text);
			// a flagged mine does not go off when clicked
			Ui.Click(grid, new Point(10 * 16 + 8, 3 * 16 + 8), MouseButtons.Right);
			Ui.Click(grid, new Point(10 * 16 + 8, 3 * 16 + 8));
			Assert.True(Ui.Get<Timer>(frm, "tmeTime").Enabled);
			Assert.Equal("md", grid[10, 3].Tag);

			Ui.Click(grid, new Point(10 * 16 + 8, 7 * 16 + 8));
			Assert.False(Ui.Get<Timer>(frm, "tmeTime").Enabled);
			Assert.Equal(((Bitmap)images.Images[10]).GetPixel(1, 1), ((Bitmap)Ui.Get<Button>(frm, "btnSmilie").Image).GetPixel(1, 1));
			Color mine = ((Bitmap)images.Images[3]).GetPixel(1, 1);
			Assert.Equal(mine, ((Bitmap)grid[10, 0].Image).GetPixel(1, 1));
			Assert.Equal(mine, ((Bitmap)grid[10, 15].Image).GetPixel(1, 1));
			Ui.Get<Button>(frm, "btnSmilie").PerformClick();
			Assert.True(Ui.Get<Timer>(frm, "tmeTime").Enabled);
			Assert.Equal(new[] { "0", "64" }, new[] { Ui.Get<Label>(frm, "labTime").Text, mines.Text });
			Assert.Equal(64, Enumerable.Range(0, 24 * 16).Count(i => (string)grid[i % 24, i / 24].Tag == "m"));
			Assert.Equal(24 * 16 - 64, Enumerable.Range(0, 24 * 16).Count(i => (string)grid[i % 24, i / 24].Tag == "c"));
			frm.Dispose();
		}

		[Fact]
		public void ExplorerListsAndOpensAFolder()
		{
			string dir = Path.Combine(Path.GetTempPath(), "grdTest" + Guid.NewGuid().ToString("N").Substring(0, 8));
			Directory.CreateDirectory(Path.Combine(dir, "sub"));
			File.WriteAllBytes(Path.Combine(dir, "a.txt"), new byte[500]);
			File.WriteAllBytes(Path.Combine(dir, "b"), new byte[2047]);
			try
			{
				frmExplorer frm = Ui.Open<frmExplorer>();
				Grid tree = Ui.Get<Grid>(frm, "grdDir"), files = Ui.Get<Grid>(frm, "grdFile");
				// down the tree from the drive "/" to the test folder, as a user opens it
				GridRow row = tree.Rows[1];
				Assert.Equal("/", tree[0, 1].Value);
				foreach (string name in dir.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries))
				{
					row.Outline.OpenChild();
					row = tree.Cols["colDir"].Search(name, row.Row);
				}
				Assert.Equal(dir, row.Outline.FullPath(0, "/"));
				Ui.Call(frm, "grdDir_SelectionEnd", tree, new SelectionEndEventArgs(0, row.Row));
				Assert.Equal(4, files.Rows.Count);
				Assert.Equal(new object[] { "      sub", "Dateiordner" }, new[] { files["colName", 1].Value, files["colType", 1].Value });
				Assert.Equal(new object[] { "      a.txt", "1 kb", "txt-Datei" }, new[] { files["colName", 2].Value, files["colSize", 2].Value, files["colType", 2].Value });
				Assert.Equal(new object[] { "      b", "1 kb", null }, new[] { files["colName", 3].Value, files["colSize", 3].Value, files["colType", 3].Value });
				row.Outline.OpenChild();
				Assert.Equal("sub", row.Outline.FirstChild.Outline.FullPath(0, "/").Substring(dir.Length + 1));

				// a double click on a folder of the list opens that folder, not one of the same name
				// higher up the tree; one that is gone by then lists nothing and opens empty
				string top = dir.Split('/')[1], inner = Path.Combine(dir, "sub", top);
				GridRow sub = row.Outline.FirstChild;
				Directory.CreateDirectory(inner);
				sub.Outline.OpenChild();
				sub.Selected = true;
				Ui.Call(frm, "grdDir_SelectionEnd", tree, new SelectionEndEventArgs(0, sub.Row));
				Directory.Delete(inner);
				Point p = Ui.Find(files, eHitTestType.Cell, 0, 1);
				Ui.Call(files, "OnMouseDoubleClick", new MouseEventArgs(MouseButtons.Left, 2, p.X, p.Y, 0));
				GridRow gone = tree.Selection.Rows[0];
				Assert.Equal(inner, gone.Outline.FullPath(0, "/"));
				Assert.Equal(1, files.Rows.Count);
				gone.Outline.OpenChild();
				Assert.Null(gone.Outline.FirstChild);
				frm.Dispose();
			}
			finally
			{
				Directory.Delete(dir, true);
			}
		}

		[Fact]
		public void TrackBarEditIsCopiedToTheProgressBar()
		{
			frmCtrlControl frm = Ui.Open<frmCtrlControl>();
			Grid grid = Ui.Get<Grid>(frm, "grid");
			TrackBar edit = (TrackBar)grid.Cols["colTrackBar"].ControlEditInfo.Control;
			Ui.Click(grid, Ui.Find(grid, eHitTestType.Cell, grid.Cols["colTrackBar"].Column, 1));
			Assert.True(edit.Visible);
			edit.Value = (int)grid["colTrackBar", 1].Value == 77 ? 78 : 77;
			int value = edit.Value;
			Ui.Click(grid, Ui.Find(grid, eHitTestType.Cell, grid.Cols["colComboBox"].Column, 2));
			Assert.False(edit.Visible);
			Assert.Equal(value, grid["colTrackBar", 1].Value);
			Assert.Equal(value, grid["colProgressBar", 1].Value);
			frm.Dispose();
		}

		[Fact]
		public void AddressesAreSavedAndLoadedBack()
		{
			Ui.InNewFolder(() =>
			{
				frmAdr frm = Ui.Open<frmAdr>();
				Enter(frm, "Anna", "Berg");
				Ui.Call(frm, "mnuNew_Click", null, EventArgs.Empty);
				Enter(frm, "Carl", "Dorn");
				Ui.Call(frm, "btnSave_Click", null, EventArgs.Empty);
				frm.Dispose();

				frmAdr again = Ui.Open<frmAdr>();
				Grid grid = Ui.Get<Grid>(again, "grdList");
				Assert.Equal(4, grid.Rows.Count);
				Assert.Equal(new object[] { "Anna", "Berg", "Carl", "Dorn" }, new[] { grid["colVorname", 1].Value, grid["colNachname", 1].Value, grid["colVorname", 2].Value, grid["colNachname", 2].Value });
				Assert.Equal("rowLast", grid.Rows[3].Name);
				Assert.Equal("Anna", Ui.Get<TextBox>(again, "txtVorname").Text);
				// a delete on the empty last row keeps it and selects the first address alone
				grid.Selection.Clear();
				grid.Rows["rowLast"].Selected = true;
				Ui.Call(again, "mnuDelete_Click", null, EventArgs.Empty);
				Assert.Equal(new[] { grid.Rows[1] }, grid.Selection.Rows);
				again.Dispose();
			});
		}

		[Fact]
		public void AFileWithATypeTheBinderRefusesLoadsNoAddress()
		{
			Ui.InNewFolder(() =>
			{
				using (FileStream fs = new FileStream("tblAdr.dat", FileMode.Create))
				{
					// the count as a boxed enum of an assembly the binder refuses: unchecked it reads as 1
					new BinaryFormatter().Serialize(fs, DockStyle.Top);
					new BinaryFormatter().Serialize(fs, new clsAdr { Vorname = "Anna" });
				}
				frmAdr frm = Ui.Open<frmAdr>();
				Grid grid = Ui.Get<Grid>(frm, "grdList");
				Assert.DoesNotContain(grid.Rows.Cast<GridRow>(), r => r.Tag != null);
				frm.Dispose();
			});
		}

		[Fact]
		public void AFileThatBreaksOffKeepsTheAddressesBeforeTheBreak()
		{
			Ui.InNewFolder(() =>
			{
				using (FileStream fs = new FileStream("tblAdr.dat", FileMode.Create))
				{
					// the count promises two addresses, but the file ends after the first
					new BinaryFormatter().Serialize(fs, 2);
					new BinaryFormatter().Serialize(fs, new clsAdr { Vorname = "Anna" });
				}
				frmAdr frm = Ui.Open<frmAdr>();
				Ui.Call(frm, "btnSave_Click", null, EventArgs.Empty);
				frm.Dispose();

				frmAdr again = Ui.Open<frmAdr>();
				Grid grid = Ui.Get<Grid>(again, "grdList");
				Assert.Equal(3, grid.Rows.Count);
				Assert.Equal("Anna", grid["colVorname", 1].Value);
				again.Dispose();
			});
		}

		/// <summary>Types a first and last name and leaves the first name field.</summary>
		internal static void Enter(frmAdr frm, string first, string last)
		{
			TextBox vorname = Ui.Get<TextBox>(frm, "txtVorname");
			vorname.Text = first;
			Ui.Get<TextBox>(frm, "txtNachname").Text = last;
			Ui.Call(frm, "txt_Validating", vorname, new System.ComponentModel.CancelEventArgs());
		}

		[Fact]
		public void OutlineColumnsAgreeWithTheTree()
		{
			frmOutlineRow frm = Ui.Open<frmOutlineRow>();
			Grid grid = Ui.Get<Grid>(frm, "grid");
			Assert.True(grid.Rows.Count > 3);
			for (int r = grid.FixedRowCount; r < grid.Rows.Count; r++)
			{
				GridRow row = grid.Rows[r], parent = row.Outline.Parent;
				Assert.Equal(row.Outline.Level, grid["colLevel", r].Value);
				Assert.Equal(parent == null ? 0 : parent.Outline.Level + 1, row.Outline.Level);
				Assert.Equal(parent == null ? null : grid["colName", parent.Row].Value, grid["colParent", r].Value);
				string path = parent == null ? "" : (string)grid["colPath", parent.Row].Value + ".";
				Assert.Equal(path + grid["colStadt", r].Value, grid["colPath", r].Value);
			}
			frm.Dispose();
		}
	}
}
