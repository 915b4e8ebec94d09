/*
 * Reads Visual Studio project-type and package registrations from the registry under the
 * current-user and local-machine hives. It produces one entry for each version subkey that has at
 * least one usable project type and one matching package. For each version, the Projects subkey is
 * scanned first, and the package GUIDs gathered there then drive the lookups in the Packages
 * subkey, so packages that no project type names are never read. Keys are opened read-only and
 * disposed through using blocks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Win32;

namespace vsslndepvis
{
    static class RegistryHelper
    {
        /// <summary>
        /// One version subkey: its name, its full registry path, and the project types and packages
        /// found under it.
        /// </summary>
        internal class RegProductInfo
        {
            internal string Version;
            internal string RegKeyName;
            internal RegPackageInfo[] Packages;
            internal RegProjectInfo[] Projects;
        }

        /// <summary>
        /// One entry under Projects. The key's default value becomes Project, the Package value
        /// becomes PackageGuid, and the subkey name becomes ProjectTypeGuid.
        /// </summary>
        internal class RegProjectInfo
        {
            internal string Project;
            internal string PackageGuid;
            /// <summary>
            /// Holds PossibleProjectExtensions if present, else DefaultProjectExtension, else an
            /// empty string.
            /// </summary>
            internal string PossibleProjectExtensions;
            internal string ProjectTypeGuid;
        }


        internal class RegPackageInfo
        {
            internal string Package;
            internal string PackageGuid;
        }


        internal class RegPackageProjectInfo
        {
            RegProductInfo[] Products;
        }

        internal static RegProductInfo[] GetPackages()
        {
            List<RegProductInfo> list = new List<RegProductInfo>();
            // The current user is scanned before the local machine, so a version registered in
            // both hives yields two entries in the result, with the current-user entry first.
            foreach (RegistryKey rootKey in new RegistryKey[] { Registry.CurrentUser, Registry.LocalMachine })
            {
                using (var vs = rootKey.OpenSubKey("Software\\Microsoft\\VisualStudio", false))
                {
                    if (vs != null)
                    {
                        foreach (var productVersion in vs.GetSubKeyNames()) //10.0
                        {
                            using (var subKey = vs.OpenSubKey(productVersion, false))//10.0 
                            {
                                if (subKey != null)
                                {
                                    // Project types are collected for each version, because the
                                    // package lookups below only use GUIDs found in this list.
                                    List<RegProjectInfo> projectList = new List<RegProjectInfo>();
                                    using (var projectsKey = subKey.OpenSubKey("Projects", false))//10.0/projects
                                    {
                                        if (projectsKey != null)
                                        {
                                            //{FAE04EC1-301F-11D3-BF4B-00C04F79EFBC}
                                            foreach (var projectName in projectsKey.GetSubKeyNames())//10.0/projects/{FAE04EC1-301F-11D3-BF4B-00C04F79EFBC}
                                            {
                                                using (var projectKey = projectsKey.OpenSubKey(projectName, false))
                                                {
                                                    // GetValue(null) reads the key's unnamed default
                                                    // value. Entries missing either that value or
                                                    // Package are skipped.
                                                    object vDefault = projectKey.GetValue(null);
                                                    object vPackage = projectKey.GetValue("Package");
                                                    object vPossibleProjectExtensions = projectKey.GetValue("PossibleProjectExtensions");
                                                    object vDefaultProjectExtensions = projectKey.GetValue("DefaultProjectExtension");
                                                    if (vDefault != null && vPackage != null)
                                                        projectList.Add(new RegProjectInfo()
                                                        {
                                                            Project = vDefault.ToString(),
                                                            PackageGuid = vPackage.ToString(),
                                                            ProjectTypeGuid=projectName,
                                                            PossibleProjectExtensions = vPossibleProjectExtensions != null ? vPossibleProjectExtensions.ToString() : (vDefaultProjectExtensions != null ? vDefaultProjectExtensions.ToString() : ""),
                                                        }
                                                        );
                                                }
                                            }
                                        }
                                    }
                                    //all package guids and package content
                                    List<RegPackageInfo> packageList = new List<RegPackageInfo>();
                                    using (var packagesKey = subKey.OpenSubKey("Packages", false))
                                    {
                                        if (packagesKey != null)
                                        {
                                            // Distinct keeps a package key from being opened twice
                                            // when several project types share one package. A
                                            // missing package key, or one without a default value,
                                            // adds nothing.
                                            foreach (var packageGuid in projectList.Select(p => p.PackageGuid).Distinct())
                                            {
                                                using (var packageKey = packagesKey.OpenSubKey(packageGuid))
                                                {
                                                    object vDefault = packageKey != null ? packageKey.GetValue(null) : null;
                                                    if (vDefault != null) packageList.Add(new RegPackageInfo() { PackageGuid = packageGuid, Package = vDefault.ToString() });
                                                }
                                            }
                                        }
                                    }
                                    // A version with no usable project types or no matching
                                    // packages is left out of the result.
                                    if(packageList.Count>0 && projectList.Count>0) list.Add(new RegProductInfo() { Version = productVersion, RegKeyName = subKey.Name, Packages = packageList.ToArray(), Projects = projectList.ToArray() });
                                }
                            }
                        }
                    }
                }
            }
            return list.ToArray();
        }
    }
}
