/*
 * Reads its command line and either opens a link, creates or removes IIS virtual directories, or
 * installs or removes a Visual Studio toolbox tab. For the toolbox path, Main scans each named
 * assembly for component types, collects ComponentInfo records and passes them to
 * ToolBoxCreator.UpdateTab. UpdateTab starts each registered Visual Studio version's automation
 * object through VisualStudioHelper and edits its toolbox. VisualStudioHelper caches the detected
 * versions in a static field on first read. Most errors are swallowed or shown in a message box
 * rather than rethrown.
 */
using System;
using Stimulsoft.Install.IIS;
using System.Collections;
using System.Reflection;
using System.IO;
using System.Windows.Forms;
using EnvDTE;

namespace Stimulsoft.Install
{
	public enum ToolboxTabAction
	{
		Install, Uninstall,
	}


	/// <summary>
	/// Holds a type name and an assembly name, later joined into the "type, assembly" string added
	/// to the toolbox.
	/// </summary>
	public class ComponentInfo
	{
		private string typeFullName;
		private string assemblyNameOrPath;

		public string TypeFullName 
		{
			get
			{
				return typeFullName;
			}
		}

		public string AssemblyNameOrPath 
		{
			get 
			{
				return assemblyNameOrPath;
			}
		}

		public ComponentInfo(string typeFullName, string assemblyNameOrPath) 
		{
			this.typeFullName = typeFullName;
			this.assemblyNameOrPath = assemblyNameOrPath;
		}
	}



	// Summary description for Start.
	public class Start
	{
		/// <summary>
		/// Walks the base-type chain starting at exType itself and returns true if typeForFinding
		/// appears on it. The walk stops at object, so passing typeof(object) as typeForFinding
		/// returns false, and interfaces are never matched.
		/// </summary>
		public static bool FindType(Type exType, Type typeForFinding)
		{
			while(exType != typeof(object))
			{
				if(exType == typeForFinding) return true;
				if(exType.BaseType == null) return false;
				exType = exType.BaseType;
			}
			return false;
		}

		/// <summary>
		/// Single-threaded apartment for the Windows Forms dialogs and the COM automation objects
		/// used below.
		/// </summary>
		[STAThread]
		static void Main(string[] args)
		{
			#region Open Html

			// Code for opening Html
			if (args.Length == 2 && args[0].ToLower() == "html") 
			{
				try 
				{
					System.Diagnostics.Process.Start(args[1]);
				} 
				catch{}
				// A failure to open the link is ignored, and the program exits after this branch.
				return;
			}
			#endregion

			#region IIS Setup
			// Connection to the IIS
			if (args.Length >= 4 && args[0].ToLower() == "iis") 
			{

				IISAction action = IISAction.Install;
				if(args[1].ToLower() == "uninstall") action = IISAction.Uninstall;

				// Arguments after the action come in name/path pairs, so for "iis install a C:\a"
				// ct is 2. A trailing name without a path makes args[ct+1] throw
				// IndexOutOfRangeException, which is caught silently and skips that name.
				for(int ct = 2; ct < args.Length; ct += 2)
				{
					try
					{
						string vDirectory = args[ct];
						string vDirectoryPath = args[ct+1];

						// An existing directory of that name is removed first, so install replaces
						// it. A missing directory on uninstall does nothing.
						if (VirtualDirectory.IsInstanceExist(vDirectory))
						{
							VirtualDirectory.DeleteInstance(vDirectory);
						}

						if(action == IISAction.Install)
						{
							VirtualDirectory.CreateInstance(vDirectory, vDirectoryPath);
						}

					}
					catch (IndexOutOfRangeException)
					{
					}
					catch (Exception e)
					{
						MessageBox.Show(e.Message);
					}
				}

				return;
			}
							
			#endregion

			// The arguments are a tab name, an action, then zero or more assembly file names. Any
			// action other than "uninstall" means install.
			if (args.Length >= 3) 
			{				
				string tabName = args[0];				
				ToolboxTabAction action = ToolboxTabAction.Install;
				if(args[1].ToLower() == "uninstall") action = ToolboxTabAction.Uninstall;

				// Re-checks for a running devenv after each OK. Cancel continues the setup with
				// Visual Studio still open.
				while (VisualStudioHelper.IsOpen) 
				{
					DialogResult r = MessageBox.Show(
						"Setup has found that MS Visual Studio .Net is running.\nPlease close it and click the OK (recommended) button to continue the installation process.\nTo skip this operation click Cancel.",
						"Setup Wizard", 
						MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
					
					if (r != DialogResult.OK) 
					{
						break;
					}
				}

				try 
				{					
					if (action == ToolboxTabAction.Install) 
					{
						ArrayList cmp = new ArrayList();
						for (int ct = 2; ct < args.Length; ct++) 
						{
							// Resolves each file in the bin folder beside the executable's folder,
							// so an exe in X\Setup loads X\Setup\..\bin\name.
							string path = Path.GetDirectoryName(Application.ExecutablePath) + @"\..\bin\" + args[ct];

							Assembly asm = Assembly.LoadFrom(path);
							if (asm != null) 
							{
								Type [] types = asm.GetTypes();

								foreach (Type exType in types) 
								{
									if (!exType.IsAbstract) 
									{
										if (exType.IsPublic) 
										{
											// Only public, non-abstract types deriving from
											// Component or from the web Control class are
											// candidates.
											if (FindType(exType, typeof(System.ComponentModel.Component)) ||
												FindType(exType, typeof(System.Web.UI.Control))) 
											{
												System.ComponentModel.ToolboxItemAttribute [] attributes = exType.GetCustomAttributes(typeof(System.ComponentModel.ToolboxItemAttribute), true) as System.ComponentModel.ToolboxItemAttribute[];
												// Keeps types with no ToolboxItem attribute, the
												// default one, or one naming WebControlToolboxItem.
												// Types with any other attribute, such as one
												// turning the item off, are skipped.
												if (attributes == null || attributes.Length <= 0 || attributes[0].IsDefaultAttribute() ||
													attributes[0].ToolboxItemType == typeof(System.Web.UI.Design.WebControlToolboxItem)) 
												{
													// Stores the assembly's display name rather than its
													// file path.
													cmp.Add(new ComponentInfo(exType.ToString(), asm.FullName));
												}
											}
										}
									}
								}
							}
						}
						ToolBoxCreator creator = new ToolBoxCreator();
						creator.UpdateTab(tabName, cmp, action);
					} 
					else
					{
						// Uninstall passes no list, and UpdateTab reads the list only when
						// installing.
						ToolBoxCreator creator = new ToolBoxCreator();
						creator.UpdateTab(tabName, null, action);
					}
				} 
				catch (Exception e) 
				{
					MessageBox.Show(e.Message);
				}
			}
		}
	}



	class VisualStudioHelper 
	{
		private static System.Collections.Specialized.StringCollection versions = null;

		/// <summary>
		/// Enumerates all processes on every read and matches the name devenv exactly.
		/// </summary>
		public static bool IsOpen 
		{
			get 
			{
				foreach (System.Diagnostics.Process p in System.Diagnostics.Process.GetProcesses()) 
				{
					if (p.ProcessName == "devenv") 
					{
						return true;
					}
				}
				return false;
			}
		}

		/// <summary>
		/// Returns null when the ProgID is not registered. Otherwise it creates a new automation
		/// instance of that version.
		/// </summary>
		public static EnvDTE.DTE GetEnvDTEObject(string progId) 
		{
			Type t = Type.GetTypeFromProgID(progId, false);
			if (t != null) 
			{
				return Activator.CreateInstance(t) as EnvDTE.DTE;
			}
			return null;
		}

		private static System.Collections.Specialized.StringCollection GetVersions() 
		{
			System.Collections.Specialized.StringCollection c = new System.Collections.Specialized.StringCollection();
			// Each added string is also the ProgID suffix UpdateTab uses, so "7" gives
			// "VisualStudio.DTE.7".
			if (IsRegKeyExists(@"SOFTWARE\Microsoft\VisualStudio\7.0")) 
			{
				c.Add("7");
			}
			if (IsRegKeyExists(@"SOFTWARE\Microsoft\VisualStudio\7.1")) 
			{
				c.Add("7.1");
			}
			return c;
		}

		/// <summary>
		/// Any registry error counts as the key being absent.
		/// </summary>
		private static bool IsRegKeyExists(string key) 
		{
			try 
			{
				using (Microsoft.Win32.RegistryKey rk = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(key))
				{
					return rk != null;
				}
			} 
			catch 
			{
				return false;
			}
		}

		public static bool IsExist 
		{
			get 
			{
				return Versions.Count != 0;
			}
		}

		/// <summary>
		/// Computed on first read and reused afterwards, without locking.
		/// </summary>
		public static System.Collections.Specialized.StringCollection Versions 
		{
			get 
			{
				if (versions == null) 
				{
					versions = GetVersions();
				}
				return versions;
			}
		}
	}


	public class ToolBoxCreator 
	{ 
		private EnvDTE.ToolBox GetToolBox(DTE dte) 
		{ 
			dte.ExecuteCommand("View.PropertiesWindow", "");
			EnvDTE.Window w = dte.Windows.Item(EnvDTE.Constants.vsWindowKindToolbox);
			return w.Object as EnvDTE.ToolBox;
		}

		/// <summary>
		/// Toolbox tabs are indexed from 1, hence the loop bounds. Names are compared ignoring
		/// case, and null is returned when tabs is null or no tab matches.
		/// </summary>
		private EnvDTE.ToolBoxTab FindTab(EnvDTE.ToolBoxTabs tabs, string name) 
		{
			if (tabs != null) 
			{ 
				for (int i = 1; i < tabs.Count + 1; i++) 
				{ 
					EnvDTE.ToolBoxTab tab = tabs.Item(i); 
					if (tab.Name.ToUpper() == name.ToUpper()) 
					{				
						return tab; 
					}
				}
			} 
			return null; 
		} 

		/// <summary>
		/// A tab counts as empty when at most its first item remains, the one item DeleteItems
		/// keeps.
		/// </summary>
		private void DeleteTabIfEmpty(EnvDTE.ToolBoxTab tab) 
		{ 
			if (tab != null) 
			{ 
				if (tab.ToolBoxItems.Count <= 1) 
				{ 
					tab.Delete(); 
				}
			}
		}

		/// <summary>
		/// For each version, this finds or adds the tab, clears all items after the first, then
		/// either deletes the emptied tab or adds each component. Every exception is swallowed, so
		/// a failure shows nothing.
		/// </summary>
		public void UpdateTab(string tabName, ArrayList components, ToolboxTabAction action) 
		{
			try 
			{
				if (VisualStudioHelper.IsExist) 
				{
					// The progress form exists only on install, and infoForm is used only inside
					// install branches.
					InfoForm infoForm = null;
					if (VisualStudioHelper.Versions.Count > 0) 
					{
						if (action == ToolboxTabAction.Install) 
						{
							infoForm = new InfoForm();
							infoForm.BackColor = System.Drawing.SystemColors.ControlLight;
							infoForm.Show();
					
						}
					}
			
					foreach (string ver in VisualStudioHelper.Versions) 
					{
						if (action == ToolboxTabAction.Install)
						{
							if (ver == "7") 
							{
								infoForm.labelInfo.Text = "Registration of components in VisualStudio.Net 2002 Toolbox:";
							} 
							else if (ver == "7.1") 
							{
								infoForm.labelInfo.Text = "Registration of components in VisualStudio.Net 2003 Toolbox:";
							}
						
							infoForm.labelComp.Text = "";
						
							infoForm.progressBar.Value = 0;
							// The progress bar is reset per version and advances one step per
							// component.
							infoForm.progressBar.Maximum = components.Count;
							infoForm.Invalidate();
							System.Windows.Forms.Application.DoEvents();
						}
													
						DTE dte = VisualStudioHelper.GetEnvDTEObject("VisualStudio.DTE." + ver);
						if (dte != null) 
						{
							EnvDTE.ToolBox tb = GetToolBox(dte);

							EnvDTE.ToolBoxTab newTab = FindTab(tb.ToolBoxTabs, tabName); 
							// On uninstall, if the tab is missing, editing is skipped and the
							// instance is quit.
							if (newTab != null || action != ToolboxTabAction.Uninstall)
							{
								if (newTab == null) 
								{ 
									if (action == ToolboxTabAction.Uninstall)
									{
										continue;
									}
									newTab = tb.ToolBoxTabs.Add(tabName);
								}

								newTab.Activate();
								DeleteItems(newTab); 
								

								if (action == ToolboxTabAction.Uninstall) 
								{
									DeleteTabIfEmpty(newTab);
								} 
								else 
								{
									// Selects the kept first item before new items are added.
									newTab.ToolBoxItems.Item(1).Select();

									foreach (ComponentInfo exComponent in components) 
									{
										try 
										{
											// Shows the text after the last dot, so "A.B.Report"
											// shows "Report".
											infoForm.labelComp.Text = exComponent.TypeFullName.Substring(exComponent.TypeFullName.LastIndexOf(".") + 1);
											infoForm.labelComp.Invalidate();
											infoForm.progressBar.Value += 1;
											infoForm.progressBar.Invalidate();
											System.Windows.Forms.Application.DoEvents();
											// A component whose Add fails is skipped without
											// stopping the others.
											string parameter = exComponent.TypeFullName + ", " + exComponent.AssemblyNameOrPath;
											newTab.ToolBoxItems.Add("", parameter, EnvDTE.vsToolBoxItemFormat.vsToolBoxItemFormatDotNETComponent);
										} 
										catch 
										{
										}
									}
								}
							}
							// Each instance started for a version is closed once its tab has been
							// edited.
							dte.Quit();
						}

					}
					if (infoForm != null) 
					{
						infoForm.Close();
						infoForm.Dispose();
						infoForm = null;
					}
				}
			} 
			catch 
			{
			}
		}

		/// <summary>
		/// Deletes the item at index 2 until only item 1 remains, so a tab with 4 items takes 3
		/// deletions.
		/// </summary>
		private void DeleteItems(EnvDTE.ToolBoxTab tab) 
		{
			while (tab.ToolBoxItems.Count > 1) 
			{
				tab.ToolBoxItems.Item(2).Delete();
			}
		}		
	}	
}
