using System.Drawing;
using System.Windows.Forms;

namespace melretix.Windows.Forms.CommandBar
{
	/// <summary>
	/// A tool bar that a CommandBarManager hosts as one of its bands.
	/// </summary>
	public class CommandBar : ToolBar
	{
		public CommandBar()
		{
			Dock = DockStyle.None;
			AutoSize = true;
		}
	}

	/// <summary>
	/// Hosts command bars side by side in a strip docked at the top, in the order of CommandBars;
	/// the strip is as high as its highest bar.
	/// </summary>
	public class CommandBarManager : Control
	{
		private CommandBarCollection _commandBars;

		public CommandBarManager()
		{
			Dock = DockStyle.Top;
			_commandBars = new CommandBarCollection(this);
		}

		public CommandBarCollection CommandBars
		{
			get { return _commandBars; }
		}

		internal void AddCommandBar()
		{
			AddCommandBar(_commandBars.Count - 1, -1);
		}

		/// <summary>
		/// Shows the bar last added to CommandBars at the given band position; a positive xSize is
		/// its width.
		/// </summary>
		internal void AddCommandBar(int position, int xSize)
		{
			CommandBar commandBar = _commandBars[_commandBars.Count - 1];
			if (xSize > 0)
				commandBar.Width = xSize;
			Controls.Add(commandBar);
			Controls.SetChildIndex(commandBar, position);
			PerformLayout();
		}

		internal void RemoveCommandBar(CommandBar commandBar)
		{
			Controls.Remove(commandBar);
			PerformLayout();
		}

		protected override void OnLayout(LayoutEventArgs levent)
		{
			int x = 0, height = 0;
			foreach (Control control in Controls)
			{
				control.Location = new Point(x, 0);
				x += control.Width;
				height = System.Math.Max(height, control.Height);
			}
			Height = height;
			base.OnLayout(levent);
		}
	}
}
