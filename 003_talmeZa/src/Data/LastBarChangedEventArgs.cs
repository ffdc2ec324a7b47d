/*
 * Event data that carries the one bar reported as updated.
 */
namespace talmeZa.Data
{
	public class LastBarChangedEventArgs
	{
		Bar _updated_bar;

		public LastBarChangedEventArgs(Bar updatedBar)
		{
			_updated_bar = updatedBar;
		}

		public Bar UpdatedBar
		{
			get { return _updated_bar; }
		}
	}
}
