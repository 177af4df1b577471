/*
 * Reads values and subkey names from, and deletes key trees under, a subkey that callers locate
 * with a base key and a path. Each method opens the subkey itself and closes it in a finally
 * block, and turns a missing path into a null, an empty string or an empty array.
 */
using System;
using Microsoft.Win32;
using System.Security.Permissions;

namespace ILOG.Diagrammer.Internal
{
  /// <summary>
  /// This class is internal to Diagrammer. Do not use.
  /// </summary>
  /// 
  /// <exclude/>
  /// 
  internal sealed class RegistryUtil
  {
    public static String GetDefaultRegistryValue(RegistryKey key, String path) {
      // An empty value name reads the key's default value.
      return GetRegistryValueAsString(key, path, "");
    }

    [RegistryPermissionAttribute(SecurityAction.Assert, Unrestricted=true)]
    public static Object GetRegistryValue(RegistryKey key,
                                          String path,
                                          String value) {
      // Only the opened subkey is closed below; the caller's base key stays open.
      key = key.OpenSubKey(path);
      if(key != null)
        try {
          return key.GetValue(value);
        } finally {
          key.Close();
        }
      return null;
    }

    public static String GetRegistryValueAsString(RegistryKey key,
                                                  String path,
                                                  String value) {
      Object ret = GetRegistryValue(key, path, value);
      // Null means either the path or the value was missing, and both become "".
      return ret == null ? "" : ret.ToString();
    }

    [RegistryPermissionAttribute(SecurityAction.Assert, Unrestricted=true)]
    public static string[] GetRegistrySubKeyNames(RegistryKey key,
                                                  String path) {
      RegistryKey subkey = key.OpenSubKey(path);
      if(subkey != null)
        try {
          return subkey.GetSubKeyNames();
        } finally {
          subkey.Close();
        }
      // A missing path yields an empty array, so callers can iterate without a null check.
      return new string[0];
    }

    [RegistryPermissionAttribute(SecurityAction.Assert, Unrestricted=true)]
    public static void RemoveKey(RegistryKey key,
                                 String path,
                                 String subkey) {
      // Opened writable because DeleteSubKeyTree needs write access; every failure is swallowed,
      // so callers cannot tell whether the tree was removed.
      key = key.OpenSubKey(path, true);
      if(key != null)
        try { key.DeleteSubKeyTree(subkey); } catch(Exception) { }
        finally { key.Close(); }
    }
  }
}
