// Stand-in for the framework's System.DirectoryServices, which the installer references in its
// place: IIS and its ADSI provider can't be had here. It keeps an IIS metabase in one XML file,
// named by the setting IIS_METABASE (an environment variable), else metabase.xml beside the
// program. The default web site's root, IIS://localhost/W3SVC/1/Root, is there from the start.
// It has only the members that the installer calls. An entry is a Component so that it can be
// disposed; it holds no handle, since each call reads or writes the file whole.
namespace System.DirectoryServices
{
	using System.Collections;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.IO;
	using System.Linq;
	using System.Runtime.InteropServices;
	using System.Xml.Linq;

	public class DirectoryEntry : Component
	{
		private const string RootPath = "IIS://localhost/W3SVC/1/Root";

		internal string path;
		private string schemaClassName;
		internal Dictionary<string, object> values;

		public DirectoryEntry(string path)
		{
			this.path = path;
		}

		internal DirectoryEntry(string path, string schemaClassName)
		{
			this.path = path;
			this.schemaClassName = schemaClassName;
			values = new Dictionary<string, object>();
		}

		public string Name
		{
			get { return path.Substring(path.LastIndexOf('/') + 1); }
		}

		public string SchemaClassName
		{
			get { Bind(); return schemaClassName; }
		}

		public DirectoryEntry Parent
		{
			get { return new DirectoryEntry(path.Substring(0, path.LastIndexOf('/'))); }
		}

		public DirectoryEntries Children
		{
			get { return new DirectoryEntries(path); }
		}

		public PropertyCollection Properties
		{
			get { Bind(); return new PropertyCollection(values); }
		}

		/// <summary>
		/// Binds to the entry: a path that isn't in the metabase fails.
		/// </summary>
		public object NativeObject
		{
			get { Bind(); return new IIsNativeObject(this); }
		}

		/// <summary>
		/// Writes the entry and its values to the metabase.
		/// </summary>
		public void CommitChanges()
		{
			XDocument doc = Load();
			XElement key = Find(doc, path);
			if (key == null) doc.Root.Add(key = new XElement("Key", new XAttribute("Path", path), new XAttribute("Class", schemaClassName)));
			key.RemoveNodes();
			foreach (KeyValuePair<string, object> pair in values)
			{
				key.Add(new XElement("Property", new XAttribute("Name", pair.Key), new XAttribute("Type", pair.Value.GetType().FullName), pair.Value));
			}
			doc.Save(FileName);
		}

		/// <summary>
		/// AppCreate2 makes the entry an application, AppDelete unmakes it.
		/// </summary>
		public object Invoke(string methodName, params object[] args)
		{
			Bind();
			if (methodName == "AppCreate2")
			{
				values["AppRoot"] = "/LM" + path.Substring("IIS://localhost".Length);
				values["AppIsolated"] = args[0];
			}
			else if (methodName == "AppDelete")
			{
				values.Remove("AppRoot");
				values.Remove("AppIsolated");
				values.Remove("AppFriendlyName");
			}
			else throw new COMException("Unknown method " + methodName);
			CommitChanges();
			return null;
		}

		private void Bind()
		{
			if (values != null) return;
			XElement key = Find(Load(), path);
			if (key == null) throw new COMException("The path is not in the metabase: " + path);
			schemaClassName = (string)key.Attribute("Class");
			values = key.Elements("Property").ToDictionary(p => (string)p.Attribute("Name"),
				p => Convert.ChangeType(p.Value, Type.GetType((string)p.Attribute("Type"))));
		}

		internal static string FileName
		{
			get { return Environment.GetEnvironmentVariable("IIS_METABASE") ?? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "metabase.xml"); }
		}

		internal static XDocument Load()
		{
			if (File.Exists(FileName)) return XDocument.Load(FileName);
			return new XDocument(new XElement("Metabase", new XElement("Key", new XAttribute("Path", RootPath), new XAttribute("Class", "IIsWebVirtualDir"))));
		}

		internal static XElement Find(XDocument doc, string path)
		{
			return doc.Root.Elements("Key").FirstOrDefault(k => string.Equals((string)k.Attribute("Path"), path, StringComparison.OrdinalIgnoreCase));
		}
	}

	/// <summary>
	/// The entries right below a path.
	/// </summary>
	public class DirectoryEntries : IEnumerable
	{
		private string path;

		internal DirectoryEntries(string path)
		{
			this.path = path;
		}

		/// <summary>
		/// A new entry, written by its CommitChanges.
		/// </summary>
		public DirectoryEntry Add(string name, string schemaClassName)
		{
			return new DirectoryEntry(path + "/" + name, schemaClassName);
		}

		/// <summary>
		/// Removes the entry and those below it.
		/// </summary>
		public void Remove(DirectoryEntry entry)
		{
			XDocument doc = DirectoryEntry.Load();
			doc.Root.Elements("Key").Where(k => IsBelow((string)k.Attribute("Path"), entry.path, false)).Remove();
			doc.Save(DirectoryEntry.FileName);
		}

		public IEnumerator GetEnumerator()
		{
			return DirectoryEntry.Load().Root.Elements("Key").Select(k => (string)k.Attribute("Path"))
				.Where(p => IsBelow(p, path, true)).Select(p => new DirectoryEntry(p)).ToList().GetEnumerator();
		}

		private static bool IsBelow(string keyPath, string path, bool childOnly)
		{
			if (!childOnly && string.Equals(keyPath, path, StringComparison.OrdinalIgnoreCase)) return true;
			if (!keyPath.StartsWith(path + "/", StringComparison.OrdinalIgnoreCase)) return false;
			return !childOnly || keyPath.IndexOf('/', path.Length + 1) < 0;
		}
	}

	public class PropertyCollection
	{
		private Dictionary<string, object> values;

		internal PropertyCollection(Dictionary<string, object> values)
		{
			this.values = values;
		}

		public PropertyValueCollection this[string propertyName]
		{
			get { return new PropertyValueCollection(values, propertyName); }
		}
	}

	/// <summary>
	/// The value of one property; index 0, the only one here, reads null where it isn't set.
	/// </summary>
	public class PropertyValueCollection
	{
		private Dictionary<string, object> values;
		private string name;

		internal PropertyValueCollection(Dictionary<string, object> values, string name)
		{
			this.values = values;
			this.name = name;
		}

		public object this[int index]
		{
			get { object value; values.TryGetValue(name, out value); return value; }
			set { values[name] = value; }
		}
	}

	/// <summary>
	/// The native object of an entry: its settings as properties over the entry's values, which
	/// its CommitChanges writes.
	/// </summary>
	internal class IIsNativeObject
	{
		private DirectoryEntry entry;

		internal IIsNativeObject(DirectoryEntry entry)
		{
			this.entry = entry;
		}

		public string Name
		{
			get { return (string)Get("Name", entry.Name); }
			set { entry.values["Name"] = value; }
		}

		public string Path
		{
			get { return (string)Get("Path", null); }
			set { entry.values["Path"] = value; }
		}

		public bool AuthBasic
		{
			get { return (bool)Get("AuthBasic", false); }
			set { entry.values["AuthBasic"] = value; }
		}

		public bool AuthNTLM
		{
			get { return (bool)Get("AuthNTLM", false); }
			set { entry.values["AuthNTLM"] = value; }
		}

		public bool AuthAnonymous
		{
			get { return (bool)Get("AuthAnonymous", false); }
			set { entry.values["AuthAnonymous"] = value; }
		}

		private object Get(string name, object defaultValue)
		{
			object value;
			return entry.values.TryGetValue(name, out value) ? value : defaultValue;
		}
	}
}
