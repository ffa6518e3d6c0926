using System;

namespace grdDemo.frm
{
	/// <summary>
	/// Small grid of random figures that frmCtrlControl shows and edits inside a cell. Each cell
	/// holds its own GridInGrid, and myValue copies the figures in and out.
	/// </summary>
	public class GridInGrid : ppsGrid.Grid
	{
		private static Random vRnd=new Random();

		public GridInGrid()
		{
			PreferredColWidth=40;
			PreferredRowHeight=18;
			AddCols(3);
			AddRows(4);
			for (int c=0;c<Cols.Count;c++)
				for (int r=0;r<Rows.Count;r++)
					this[c,r].Value=vRnd.Next(100);
		}

		/// <summary>
		/// Get returns a new GridInGrid with this grid's figures, so that no two cells share one;
		/// set copies the given grid's figures into this one.
		/// </summary>
		public GridInGrid myValue
		{
			get
			{
				GridInGrid copy=new GridInGrid();
				copy.myValue=this;
				return copy;
			}
			set
			{
				for (int c=0;c<Cols.Count;c++)
					for (int r=0;r<Rows.Count;r++)
						this[c,r].Value=value[c,r].Value;
			}
		}
	}
}
