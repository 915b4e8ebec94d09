/*
 * Writes a test version key into the current user's registry, with one project type pointing at
 * one package, then checks that RegistryHelper reads it back, that the main window lists it, and
 * that the unsupported-projects report drops the entries that type now covers. The key is deleted
 * in finally, whatever the outcome.
 */
using System.Linq;
using Microsoft.Win32;
using Xunit;

namespace vsslndepvis.Tests
{
    public class RegistryTests
    {
        /// <summary>
        /// A test-only version name, kept apart from real version keys.
        /// </summary>
        private const string VersionKey = @"Software\Microsoft\VisualStudio\99.0Test";
        private const string CsType = "{FAE04EC0-301F-11D3-BF4B-00C04F79EFBC}";
        private const string CsPackage = "{FAE04EC1-301F-11D3-BF4B-00C04F79EFBC}";

        [Fact]
        public void ProjectTypes_ReadFromRegistryAndNoLongerUnsupported()
        {
            using (var version = Registry.CurrentUser.CreateSubKey(VersionKey))
            {
                // The type's default value is its display name, Package points at the package key,
                // and PossibleProjectExtensions holds the extension it claims.
                using (var type = version.CreateSubKey(@"Projects\" + CsType))
                {
                    type.SetValue("", "Visual C#");
                    type.SetValue("Package", CsPackage);
                    type.SetValue("PossibleProjectExtensions", "csproj");
                }
                using (var package = version.CreateSubKey(@"Packages\" + CsPackage))
                    package.SetValue("", "Visual C# Project Package, Version=1");
            }
            try
            {
                // Mono's file-backed registry gives key names in lower case.
                var product = RegistryHelper.GetPackages().Single(p => p.Version.ToLower() == "99.0test");
                Assert.Equal("Visual C# Project Package, Version=1", product.Packages.Single().Package);
                var project = product.Projects.Single();
                Assert.Equal("Visual C#", project.Project);
                Assert.Equal("csproj", project.PossibleProjectExtensions);
                Assert.Equal(CsPackage, project.PackageGuid);

                Ui.Run(form =>
                {
                    // The link handler, invoked by name, writes the registry contents into the
                    // item pane, with packages and projects indented under their version.
                    form.Call("linkLabel2_LinkClicked", form, new System.Windows.Forms.LinkLabelLinkClickedEventArgs(null));
                    string text = form.Get<System.Windows.Forms.RichTextBox>("edItemAnalysis").Text;
                    Assert.Contains("Version 99.0test", text);
                    Assert.Contains("  Package Visual C# Project Package", text);
                    Assert.Contains("    Project Visual C# (csproj)", text);
                });

                var c = Sample.Report(new ListUnsupportedProjectsAnalyzer(), Sample.Analyzed());
                // App and Core use csproj and drop out; Util, the solution folders, Db and
                // Solution Items remain.
                Assert.Equal(new[] { "Apps", "Db", "Libs", "Solution Items", "Util" }, c.Column(0));
            }
            finally
            {
                Registry.CurrentUser.DeleteSubKeyTree(VersionKey);
            }
        }
    }
}
