using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using ppsGrid;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace grdDemo.Tests
{
	/// <summary>
	/// Reaches the forms' private fields and handlers as the program's own code does, and works
	/// a grid's mouse as a user does.
	/// </summary>
	static class Ui
	{
		const BindingFlags All = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

		public static T Get<T>(object obj, string field)
		{
			return (T)obj.GetType().GetField(field, All).GetValue(obj);
		}

		public static object Call(object obj, string method, params object[] args)
		{
			return obj.GetType().GetMethod(method, All).Invoke(obj, args);
		}

		/// <summary>Creates the form, calls its Init() and shows it, as frmMain does.</summary>
		public static T Open<T>() where T : Form, new()
		{
			T frm = new T();
			Call(frm, "Init");
			frm.Show();
			Application.DoEvents();
			return frm;
		}

		/// <summary>Runs the body with a new, empty working folder, as frmAdr keeps tblAdr.dat there.</summary>
		public static void InNewFolder(Action body)
		{
			string old = Environment.CurrentDirectory;
			Environment.CurrentDirectory = System.IO.Directory.CreateDirectory(System.IO.Path.Combine(System.IO.Path.GetTempPath(), "grdTest" + Guid.NewGuid().ToString("N"))).FullName;
			try
			{
				body();
			}
			finally
			{
				System.IO.Directory.Delete(Environment.CurrentDirectory, true);
				Environment.CurrentDirectory = old;
			}
		}

		/// <summary>A point of the grid where HitTest tells the given kind, column and row.</summary>
		public static Point Find(Grid grid, eHitTestType type, int col, int row)
		{
			for (int y = 0; y < grid.ClientSize.Height; y += 2)
				for (int x = 0; x < grid.ClientSize.Width; x += 2)
				{
					GridHitTestInfo hit = grid.HitTest(new Point(x, y));
					if (hit.Type == type && hit.Column == col && hit.Row == row) return new Point(x, y);
				}
			throw new InvalidOperationException("not in view: " + type + " " + col + "." + row);
		}

		public static void Down(Grid grid, Point p, MouseButtons button = MouseButtons.Left)
		{
			Call(grid, "OnMouseDown", new MouseEventArgs(button, 1, p.X, p.Y, 0));
		}

		public static void Up(Grid grid, Point p, MouseButtons button = MouseButtons.Left)
		{
			Call(grid, "OnMouseUp", new MouseEventArgs(button, 1, p.X, p.Y, 0));
		}

		public static void Click(Grid grid, Point p, MouseButtons button = MouseButtons.Left)
		{
			Down(grid, p, button);
			Up(grid, p, button);
		}

		/// <summary>Presses at one point, moves to another and lets go there.</summary>
		public static void Drag(Grid grid, Point from, Point to)
		{
			Down(grid, from);
			Call(grid, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, to.X, to.Y, 0));
			Up(grid, to);
		}
	}
}
