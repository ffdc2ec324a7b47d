/*
 * Holds a plug-in's System.Type in a public field set by the constructor.
 */
using System;

using melretix;

namespace melretix.Application.PlugIns
{
	public class PlugInStub
	{
		public System.Type PlugInType;

		public PlugInStub(System.Type plugInType)
		{
			PlugInType = plugInType;
		}
	}
}
