/*
 * Describes a chart component type: its name, category, whether users can create it, and the
 * plug-in that provides it.
 */
using melretix.Application.PlugIns;
namespace melretix.Drawing.Charts.Components
{
	public class GraphComponentInfo
	{
		public string Name;
		public string Category;
		public PlugInInfo PlugInInfo;
		public bool UserCreatable;
		public GraphComponentInfo(string name,string category,bool userCreatable,PlugInInfo plugInInfo)
		{
			Name=name;
			Category=category;
			PlugInInfo=plugInInfo;
			UserCreatable=userCreatable;
		}
	}
}
