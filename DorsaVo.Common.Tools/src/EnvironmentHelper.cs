using System;
using System.IO;
using DorsaVo.Common.Interface;

namespace DorsaVo.Common.Tools
{
  /// <summary>
  /// <para>Purpose: Environment helper.</para>
  /// <para>Notes:   .</para>
  /// </summary>
  public static class EnvironmentHelper
  {
    /// <summary>
    /// State key of the company name the licence is issued to.
    /// </summary>
    public const string LicenseCompanyName = "Common.State.LicenseCompanyName";

    public static string MachineName
    {
      // Each of these properties reads the override file on every access, so the result can change
      // while the process runs.
      get { return GetStringEnvironmentProperty("MachineName", Environment.MachineName); }
    }

    public static string UserDomainName
    {
      get { return GetStringEnvironmentProperty("UserDomainName", Environment.UserDomainName); }
    }

    public static string UserName
    {
      get { return GetStringEnvironmentProperty("UserName", Environment.UserName); }
    }

    public static string GetBrimetoSpecialFolderName(Environment.SpecialFolder specialFolder)
    {
      // Get the path to the Brimeto folder in the specified special folder.
      string root = Environment.GetFolderPath(specialFolder);
      return PathHelper.CombinePaths(root, @"Brimeto");
    }

    private static string GetStringEnvironmentProperty(string shortFileName, string defaultValue)
    {
      string value = defaultValue;

      // There is only ever 1 value of {shortFileName} written to the file for
      // a given 'UsersSpecialLocationToken' & {shortFileName} pair.
      string filepath = PathHelper.CombinePaths(GetBrimetoSpecialFolderName(Environment.SpecialFolder.CommonApplicationData),
                                                @"DorsaVo\Trace\Settings\{0}.set");
      string UserNameFilePath = string.Format(filepath, shortFileName);

      // Only use value if file exists & the current user domain matches
      if (File.Exists(UserNameFilePath) && string.Compare(Environment.UserDomainName, "login.corp.example", true) == 0)
      {
        value = StringHelper.ReadFromFile(UserNameFilePath);
      }

      return value;
    }
  }
}
