using System;
using System.DirectoryServices;
using System.Collections;
using System.Reflection;
using System.IO;

namespace Stimulsoft.Install.IIS
{
	/// <summary>
	/// Type of IIS action.
	/// </summary>
	public enum IISAction
	{
		/// <summary>
		/// Installation.
		/// </summary>
		Install,
		/// <summary>
		/// Uninstallation.
		/// </summary>
		Uninstall
	}


	/// <summary>
	/// Represents an ADSI object.
	/// </summary>
	public abstract class AdsiObject
	{
		// Private variables
		protected DirectoryEntry m_DirectoryEntry = null;

		private object m_NativeObject = null;
		private Type m_NativeObjectType = null;


		
		// Public methods

		public AdsiObject(string path) 
		{
			// The native ADSI object is fetched once here so that later property reads and writes
			// go through late binding; binding fails at construction if the path does not exist.
			m_DirectoryEntry = new DirectoryEntry(path);
			m_NativeObject = m_DirectoryEntry.NativeObject;
			m_NativeObjectType = m_NativeObject.GetType();
		}

		protected void SetProperty(string name, object value) 
		{
			// Properties are set on the native COM object by name, so a misspelled name fails only
			// at run time with a reflection exception.
			m_NativeObjectType.InvokeMember(name, 
				BindingFlags.SetProperty, null, 
				m_NativeObject, new object[] {value});
		}

		protected object GetProperty(string name) 
		{
			return m_NativeObjectType.InvokeMember(name, 
				BindingFlags.GetProperty, null, 
				m_NativeObject, null);
		}

		public void CommitChanges() 
		{
			m_DirectoryEntry.CommitChanges();
		}
	}



	/// <summary>
	/// Represents a Web site virtual directory.
	/// </summary>
	public class VirtualDirectory : AdsiObject 
	{
		// Const fields
		private const string m_SchemaClassName = "IIsWebVirtualDir";

		
		// Constructors.
		private VirtualDirectory(string path) : base(path) {}

		
		/// <summary>
		/// Retrieves all virtual directories in the default Web site and returns them as an array.
		/// </summary>
		/// <returns>Array of virtual directories.</returns>
		public static VirtualDirectory[] GetInstances() 
		{
			ArrayList directoryList = new ArrayList();
			using (DirectoryEntry masterDirectory = GetIIsRoot())
			{
				// Only direct children of the root of site 1 are scanned; nested virtual directories
				// are not found.
				foreach (DirectoryEntry entry in masterDirectory.Children) 
				{
					using (entry)
					{
						if (entry.SchemaClassName == m_SchemaClassName) 
						{
							directoryList.Add(GetInstance(entry.Name));
						}
					}
				}
			}

			return (VirtualDirectory[])directoryList.ToArray(typeof(VirtualDirectory));
		}

		/// <summary>
		/// Checks the existence of a virtual directory with the specified name in the default Web site.
		/// </summary>
		/// <param name="name">Virtual directory name.</param>
		/// <returns>True if a virtual directory with the specified name exists.</returns>
		public static bool IsInstanceExist(string name) 
		{
			using (DirectoryEntry masterDirectory = GetIIsRoot())
			{
				foreach (DirectoryEntry entry in masterDirectory.Children) 
				{
					using (entry)
					{
						if (entry.SchemaClassName == m_SchemaClassName && entry.Name == name) 
						{
							return true;
						}
					}
				}
			}

			return false;
		}

		/// <summary>
		/// Retrieves the virtual directory with the specified name from the default Web site.
		/// </summary>
		/// <param name="name">Virtual directory name.</param>
		/// <returns>Returns a virtual directory.</returns>
		public static VirtualDirectory GetInstance(string name) 
		{
			return new VirtualDirectory(GetAdsiPath(name));
		}

        /// <summary>
        /// Retrieves the virtual directory with the specified name from the specified machine.
        /// </summary>
        /// <param name="machineName"></param>
        /// <param name="name"></param>
        /// <returns>Returns a virtual directory.</returns>
        public static VirtualDirectory GetInstance(string machineName, string name)
        {
            return new VirtualDirectory(GetAdsiPath(machineName, name));
        }


        /// <summary>
		/// Creates a new virtual directory in the default Web site.
		/// </summary>
		/// <param name="name">The name of the virtual directory being created.</param>
		/// <param name="path">The path to the share directory in the file system.</param>
		/// <returns>Returns a virtual directory.</returns>
		public static VirtualDirectory CreateInstance(string name, string path) 
		{
			using (DirectoryEntry masterDirectory = GetIIsRoot())
			// The entry is committed empty first, since its properties cannot be filled until it
			// exists in the metabase.
			using (DirectoryEntry entry = masterDirectory.Children.Add(name, m_SchemaClassName))
			{
				entry.CommitChanges();
			
				entry.Properties["AccessExecute"][0] = true;
				entry.Properties["DefaultDoc"][0] = "default.aspx";
				entry.Properties["EnableDefaultDoc"][0] = true;
			
				// Relative paths are resolved against the current working directory of this process,
				// not the installer's folder.
				entry.Properties["Path"][0] = System.IO.Path.GetFullPath(path);
			
				entry.CommitChanges();
		
				// AppCreate2 turns the directory into an application; it runs after the path commit so
				// the application points at the committed folder.
				entry.Invoke("AppCreate2", new object[] {2});
				entry.Properties["AppFriendlyName"][0] = name;
			
				// A third commit stores the friendly name set after the application was created.
				entry.CommitChanges();
			}

			return GetInstance(name);
		}

		/// <summary>
		/// Removes the instance.
		/// </summary>
		/// <param name="name">The name.</param>
		public static void DeleteInstance(string name) 
		{
			GetInstance(name).Delete();
		}


		private static DirectoryEntry GetIIsRoot() 
		{
			return new DirectoryEntry(GetAdsiPath(null));
		}


		private static string GetAdsiPath(string name)
		{
			return GetAdsiPath("localhost", name);
		}

		private static string GetAdsiPath(string machineName, string name) 
		{
			if (name == null || name == string.Empty) 
			{
				return string.Format("IIS://{0}/W3SVC/1/Root", machineName);
			}
			else 
			{
				return string.Format("IIS://{0}/W3SVC/1/Root/{1}", machineName, name);
			}
		}



		// Public methods
		public void Delete() 
		{
			// The application is removed before the entry itself, so no application definition is
			// left behind in the metabase.
			m_DirectoryEntry.Invoke("AppDelete", new object[0]);
			m_DirectoryEntry.Parent.Children.Remove(m_DirectoryEntry);
		}


		// Public properties

		/// <summary>
		/// Gets or sets a value indicating the name of the virtual directory.
		/// </summary>
		/// <value>The name of the virtual directory.</value>
		public string Name 
		{
			get 
			{
				return (string) GetProperty("Name");
			}
			set 
			{
				SetProperty("Name", value);
			}
		}


		/// <summary>
		/// Gets or sets a value specifying the physical path of the virtual directory.
		/// </summary>
		/// <value>The physical path of the virtual directory.</value>
		/// <remarks>If the virtual directory is a file-system-based directory, you set the Path property to the full physical
		/// path that maps to the virtual directory. For example, "C:\InetPub\Ftproot". If the virtual directory is a file
		/// share, you set this property to the full UNC name of the file share, such as "\\ServerName\ShareName".</remarks>
		public string Path 
		{
			get 
			{
				return (string) GetProperty("Path");
			}
			set 
			{
				SetProperty("Path", value);
			}
		}

		
		/// <summary>
		/// Gets or sets a value that specifies how clients can produce credentials when they request access.
		/// </summary>
		/// <value>A logical flag value that specifies the types of authentication available from the WWW server.</value>
		public bool AuthBasic 
		{
			get 
			{
				return (bool) GetProperty("AuthBasic");
			}
			set 
			{
				SetProperty("AuthBasic", value);
			}
		}

		/// <summary>
		/// Gets or sets a value that specifies whether HTTP clients are authenticated by Windows secure server (NTLM).
		/// </summary>
		/// <value>A logical flag value that specifies whether HTTP clients are authenticated by Windows NTLM security.</value>
		public bool AuthNTLM 
		{
			get 
			{
				return (bool) GetProperty("AuthNTLM");
			}
			set 
			{
				SetProperty("AuthNTLM", value);
			}
		}

		
		/// <summary>
		/// Gets or sets a value that specifies whether anonymous users are allowed to access the virtual directory.
		/// </summary>
		/// <value>A logical value that specifies whether anonymous users are allowed to access the virtual directory.</value>
		/// <remarks>If this property is <see langword="true"/>, the application will use the computer's IUSR account to log onto
		/// the network by default.</remarks>
		public bool AuthAnonymous 
		{
			get 
			{
				return (bool) GetProperty("AuthAnonymous");
			}
			set 
			{
				SetProperty("AuthAnonymous", value);
			}
		}
	}
}
