using System.Windows.Forms;
using melretix.Collections.Generic;

namespace melretix.Windows.Forms.Collections
{
	/// <summary>
	/// A list of menus; MenuBuilder keeps the menus it is building in one, as a stack.
	/// </summary>
	public class MenuCollection : GenericListCollectionBase<Menu>
	{
	}
}
