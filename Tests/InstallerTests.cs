/*
 * Runs the installer's Main with iis, a verb, and pairs of name and directory, with IIS_METABASE
 * pointing at an XML file in a fresh temp directory. It then reads that file's Key elements to
 * check the application that was made or removed.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Stimulsoft.Install;
using Xunit;

namespace Tests
{
	public class InstallerTests : IDisposable
	{
		private string dir = Ui.TempDir();

		public InstallerTests()
		{
			Environment.SetEnvironmentVariable("IIS_METABASE", Path.Combine(dir, "metabase.xml"));
		}

		public void Dispose()
		{
			Environment.SetEnvironmentVariable("IIS_METABASE", null);
		}

		/// <summary>
		/// Null when no key has the path; SingleOrDefault throws if two keys have it, so the
		/// doubled install below would fail here. Name "" gives the root.
		/// </summary>
		private XElement Key(string name)
		{
			return XDocument.Load(Path.Combine(dir, "metabase.xml")).Root.Elements("Key")
				.SingleOrDefault(key => (string)key.Attribute("Path") == "IIS://localhost/W3SVC/1/Root" + name);
		}

		private string Value(string name, string property)
		{
			return Key(name).Elements("Property").Single(p => (string)p.Attribute("Name") == property).Value;
		}

		[Fact]
		public void IisInstallMakesAnApplicationAndUninstallRemovesIt()
		{
			Ui.RunMain(typeof(Start), "iis", "install", "Reports", dir);
			Ui.RunMain(typeof(Start), "iis", "install", "Reports", dir);

			Assert.Equal(dir, Value("/Reports", "Path"));
			Assert.Equal("default.aspx", Value("/Reports", "DefaultDoc"));
			Assert.Equal("/LM/W3SVC/1/Root/Reports", Value("/Reports", "AppRoot"));
			Assert.Equal("Reports", Value("/Reports", "AppFriendlyName"));

			Ui.RunMain(typeof(Start), "iis", "uninstall", "Reports", dir);

			Assert.Null(Key("/Reports"));
			Assert.NotNull(Key(""));
		}

		[Fact]
		public void UnpairedLastNameIsLeftOut()
		{
			// "Second" has no directory after it, so only First is installed.
			Ui.RunMain(typeof(Start), "iis", "install", "First", dir, "Second");

			Assert.NotNull(Key("/First"));
			Assert.Null(Key("/Second"));
		}
	}
}
