/*
 * Plain data holders: a toolbox tab name with its items, each item an assembly and type string,
 * set only through the constructors.
 */
using System;

namespace Stimulsoft.Install
{
	/// <summary>
	/// Summary description for VsToolBox.
	/// </summary>
	public class VsToolBoxItem
	{
		public string Assembly;
		public string Type;

		public VsToolBoxItem(string assembly, string type)
		{
			this.Assembly = assembly;
			this.Type = type;
		}
	}

	public class VsToolBoxTab
	{
		public string Name;
		public VsToolBoxItem[] Items;
		public VsToolBoxTab(string name, VsToolBoxItem[] items)
		{
			this.Name = name;
			this.Items = items;
		}
	}
}
