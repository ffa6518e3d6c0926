using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using grdDemo.frm;
using ppsGrid;
using Xunit;

namespace grdDemo.Tests
{
	/// <summary>The grid's rules that the demos rest on: outline clicks, sorting, sizing, moving, hit tests and scrolling.</summary>
	public class GridTests
	{
		static string Name(Grid grid, GridRow row)
		{
			// An empty cell reads as "" so the name comparison never sees null.
			return (string)grid["colName", row.Row].Value ?? "";
		}

		[Fact]
		public void TitleClicksSortUpThenDownAndChildrenStayUnderTheirParents()
		{
			frmOutlineRow frm = Ui.Open<frmOutlineRow>();
			Grid grid = Ui.Get<Grid>(frm, "grid");
			// Parents are captured before any sort so each later check proves sorting never moves
			// a row to another parent.
			var parents = grid.Rows.Cast<GridRow>().ToDictionary(r => r, r => r.Outline.Parent);
			var directions = new List<eSortDirection>();
			grid.AfterColumnSort += (s, e) => directions.Add(e.Direction);
			Point title = Ui.Find(grid, eHitTestType.FixedCell, grid.Cols["colName"].Column, 0);
			// Sign 1 checks ascending order after the first click and -1 descending after the
			// second, since the product of sign and compare must never be positive.
			foreach (int sign in new[] { 1, -1 })
			{
				Ui.Click(grid, title);
				// Only top-level rows are compared, because children stay under their parents
				// instead of joining the top-level order.
				List<GridRow> top = grid.Rows.Cast<GridRow>().Where(r => !r.Fixed && r.Outline.Level == 0).ToList();
				for (int i = 1; i < top.Count; i++)
					Assert.True(sign * string.Compare(Name(grid, top[i - 1]), Name(grid, top[i]), StringComparison.CurrentCulture) <= 0);
				foreach (GridRow row in grid.Rows)
					Assert.Same(parents[row], row.Outline.Parent);
			}
			Assert.Equal(new[] { eSortDirection.Ascending, eSortDirection.Descending }, directions.ToArray());
			frm.Dispose();
		}

		[Fact]
		public void ValuesOfOneTypeSortByTheirOrderAndEmptyComesFirst()
		{
			frmOutlineRow frm = Ui.Open<frmOutlineRow>();
			Grid grid = Ui.Get<Grid>(frm, "grid");
			int first = grid.FixedRowCount;
			// One empty row is inserted at the first scrollable position; ascending sort must put
			// it first.
			grid.AddRows(1, first);
			grid.Cols["colData"].Sort(eSortDirection.Ascending);
			List<object> values = grid.Rows.Cast<GridRow>().Where(r => !r.Fixed && r.Outline.Level == 0).Select(r => grid["colData", r.Row].Value).ToList();
			Assert.Null(values[0]);
			// Starts at 2 because values[0] is the null; only neighbours of the same type are
			// compared, since mixed types share no order.
			for (int i = 2; i < values.Count; i++)
				if (values[i - 1].GetType() == values[i].GetType())
					Assert.True(((IComparable)values[i - 1]).CompareTo(values[i]) <= 0);
			frm.Dispose();
		}

		[Fact]
		public void MarkerClicksOpenAndCloseWithFirstTimeOnce()
		{
			frmOutlineRow frm = Ui.Open<frmOutlineRow>();
			Grid grid = Ui.Get<Grid>(frm, "grid");
			GridRow row = grid.Rows.Cast<GridRow>().FirstOrDefault(r => r.Outline.HasChild && r.Outline.Level == 0 && r.Row < grid.FixedRowCount + 10);
			if (row == null)
			{
				row = grid.Rows[grid.FixedRowCount];
				row.Outline.AddChilds(2);
			}
			var events = new List<string>();
			grid.BeforeExpand += (s, e) => events.Add("expand " + e.FirstTime + " " + e.Column + "." + e.Row);
			grid.AfterCollapse += (s, e) => events.Add("collapse " + e.Row);
			Point marker = Ui.Find(grid, eHitTestType.OutlineMarker, grid.Cols["colName"].Column, row.Row);
			// The child counts as shown only when the point one row height below the marker hits
			// the first child.
			Func<bool> childShown = () => grid.HitTest(new Point(marker.X, marker.Y + row.Height)).Row == row.Outline.FirstChild.Row;
			Assert.False(childShown());
			Ui.Click(grid, marker);
			Assert.True(row.Outline.IsOpen && childShown());
			Ui.Click(grid, marker);
			Assert.False(row.Outline.IsOpen || childShown());
			Ui.Click(grid, marker);
			// FirstTime is true only on the first expand.
			Assert.Equal(new[] { "expand True 1." + row.Row, "collapse " + row.Row, "expand False 1." + row.Row }, events);
			frm.Dispose();
		}

		[Fact]
		public void DraggingATitleBorderSizesTheColumnWithinItsLimits()
		{
			frmPicAlign frm = Ui.Open<frmPicAlign>();
			Grid grid = Ui.Get<Grid>(frm, "grid");
			int old = grid.Cols[1].Width, before = -1, after = -1;
			grid.BeforeColumnSize += (s, e) => before = e.Column;
			grid.AfterColumnSize += (s, e) => after = e.OldWidth;
			Point border = Ui.Find(grid, eHitTestType.ColumnBorder, 1, 0);
			Ui.Drag(grid, border, new Point(border.X - 30, border.Y));
			Assert.Equal(old - 30, grid.Cols[1].Width);
			Assert.Equal(new[] { 1, old }, new[] { before, after });
			// The border moved, so it is found again; a 300-pixel drag stops at the 180 limit.
			Ui.Drag(grid, Ui.Find(grid, eHitTestType.ColumnBorder, 1, 0), new Point(border.X + 300, border.Y));
			Assert.Equal(180, grid.Cols[1].Width);
			frm.Dispose();
		}

		[Fact]
		public void DraggingTitleAndNumberCellsMovesColumnsAndRowsWithTheirChildren()
		{
			frmOutlineRow frm = Ui.Open<frmOutlineRow>();
			Grid grid = Ui.Get<Grid>(frm, "grid");
			GridCol stadt = grid.Cols["colStadt"];
			Ui.Drag(grid, Ui.Find(grid, eHitTestType.FixedCell, 2, 0), Ui.Find(grid, eHitTestType.FixedCell, 1, 0));
			Assert.Equal(1, stadt.Column);
			Assert.Equal("Stadt", grid[1, 0].Value);

			GridRow target = grid.TopRow, moved = target.Outline.NextRow;
			int first = target.Row, from = moved.Row;
			// Gives the moved row children so the block being moved holds more than one row.
			if (!moved.Outline.HasChild) moved.Outline.AddChilds(2);
			var block = new List<GridRow> { moved };
			for (int i = from + 1; i < grid.Rows.Count && grid.Rows[i].Outline.Level > 0; i++) block.Add(grid.Rows[i]);
			int before = -1, after = -1;
			grid.AfterRowMove += (s, e) => { before = e.RowBefore; after = e.RowAfter; };
			Ui.Drag(grid, Ui.Find(grid, eHitTestType.FixedCell, 0, from), Ui.Find(grid, eHitTestType.FixedCell, 0, first));
			Assert.Equal(new[] { from, first }, new[] { before, after });
			Assert.Equal(block, grid.Rows.Cast<GridRow>().Skip(first).Take(block.Count).ToList());
			// The block takes the target's old index and pushes the target down by its size; with
			// first 2 and three rows moved, the target ends at 5.
			Assert.Equal(first + block.Count, target.Row);
			frm.Dispose();
		}

		[Fact]
		public void AddressListKeepsItsEmptyRowLast()
		{
			Ui.InNewFolder(() =>
			{
				frmAdr frm = Ui.Open<frmAdr>();
				Grid grid = Ui.Get<Grid>(frm, "grdList");
				DemoTests.Enter(frm, "Anna", "Zander");
				Ui.Call(frm, "mnuNew_Click", null, EventArgs.Empty);
				DemoTests.Enter(frm, "Bert", "Acker");
				// Dragging the empty row onto row 1 must leave it at index 3.
				Ui.Drag(grid, Ui.Find(grid, eHitTestType.FixedCell, 0, 3), Ui.Find(grid, eHitTestType.FixedCell, 0, 1));
				Assert.Equal("rowLast", grid.Rows[3].Name);
				Point title = Ui.Find(grid, eHitTestType.FixedCell, grid.Cols["colNachname"].Column, 0);
				foreach (string[] order in new[] { new[] { "Acker", "Zander" }, new[] { "Zander", "Acker" } })
				{
					Ui.Click(grid, title);
					Assert.Equal(order, new[] { grid["colNachname", 1].Value, grid["colNachname", 2].Value });
					Assert.Equal("rowLast", grid.Rows[3].Name);
					Assert.Null(grid.Rows[3].Tag);
				}
				Ui.Call(frm, "mnuCopy_Click", null, EventArgs.Empty);
				Ui.Call(frm, "mnuPaste_Click", null, EventArgs.Empty);
				Assert.Equal("Zander", grid["colNachname", 3].Value);
				// The pasted row must not share its Tag with its source.
				Assert.NotSame(grid.Rows[1].Tag, grid.Rows[3].Tag);
				Assert.Equal("rowLast", grid.Rows[4].Name);
				frm.Dispose();
			});
		}

		[Fact]
		public void MouseDownShowsTheHitTestAndTheWheelScrollsUnderFixedRows()
		{
			frmOutlineRow frm = Ui.Open<frmOutlineRow>();
			Grid grid = Ui.Get<Grid>(frm, "grid");
			grid.AddRows(60);
			GridRow top = grid.TopRow;
			Point cell = Ui.Find(grid, eHitTestType.Cell, 2, top.Row);
			Ui.Click(grid, cell);
			Assert.Equal("Cell:  2 " + top.Row, Ui.Get<TextBox>(frm, "txtHitTest").Text);
			Assert.Equal(new Point(2, top.Row), grid.FocusCell);
			Assert.Same(top, grid.Selection.Rows.Single());
			Ui.Call(grid, "OnMouseWheel", new MouseEventArgs(MouseButtons.None, 0, cell.X, cell.Y, -120));
			Assert.True(grid.TopRow.Row > top.Row);
			// After the wheel scrolls, the top pixels still hit fixed row 0.
			Assert.Equal(0, grid.HitTest(new Point(cell.X, 2)).Row);
			frm.Dispose();
		}
	}
}
