/*
 * Reads and writes registry data below the "Software" key of a chosen hive, and reads hardware
 * identifiers from WMI and the device map. Each registry method first maps a RegistryHive to a
 * root key through GetRoot, then opens RegisterPath beneath it, then opens the caller's relative
 * key path. The only shared state is the static RegisterPath, so every registry path a caller
 * passes is taken as relative to Software. WriteObjectProperties turns each property of an object
 * into a separate SetValue call, and FindValueData or GetValueStrings can read those values back
 * as strings.
 */
#region Using

using System;
using System.Collections.Generic;
using System.Reflection;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using System.Management;
using System.Security.Cryptography;
using Microsoft.Win32;

#endregion

namespace RegistryAccess
{
    partial class RegistryHelper
    {
        //-----------------------------------------------------------------------------
        #region Variables
		#region 私有成员
		private static string RegisterPath = "Software";
		#endregion
        #endregion

        //-----------------------------------------------------------------------------
        #region Public Function
        //=============================================================================
        /// <summary>
        /// 获取硬件信息
        /// </summary>
        /// <param name="type">硬件类型</param>
        /// <param name="key">硬件属性Key</param>
        /// <returns></returns>
        public static string QueryWmiProperty(string type, string key)
        {
            // Stays empty when no instance has a non-empty value for the property, or when
            // anything in the query throws.
            string result = "";
            try
            {
                // Instances are walked in the order WMI returns them, and the first one with a
                // usable value wins. On a machine with two processors, GetProcessorId returns the
                // first processor's ProcessorId.
                using (ManagementClass cimobject = new ManagementClass(type))
                using (ManagementObjectCollection moc = cimobject.GetInstances())
                foreach (ManagementObject mo in moc)
                {
                    // Null values and values whose string form is empty are skipped, so a later
                    // instance can still supply the result.
                    if (mo.Properties[key] != null && mo.Properties[key].Value != null && !string.IsNullOrEmpty(mo.Properties[key].Value.ToString()))
                    {
                        result = mo.Properties[key].Value.ToString();
                        // The matching object is disposed here because the break leaves the loop
                        // before the Dispose call below runs.
                        mo.Dispose();
                        break;
                    }
                    mo.Dispose();
                }
            }catch{}
            // The catch-all swallows every failure, such as an unknown WMI class, so callers
            // cannot tell an error apart from a missing property.
            return result;
        }
        /// <summary>
        /// 获取硬件CPUID
        /// </summary>
        /// <returns></returns>
        public static string GetProcessorId()
        {
            // Win32_Processor 中 ProcessorId
            return QueryWmiProperty("Win32_Processor", "ProcessorId");
        }
        /// <summary>
        /// 读取本机硬件设备表中磁盘的序列号
        /// </summary>
        /// <returns></returns>
        public static string ReadDiskSerialNumber()
        {
            // The hardware device map lives directly under LocalMachine (not below "Software\",
            // where FindValueData looks); when any part of the path or the value is missing an
            // empty string is returned.
            using (RegistryKey hkeyDisk = Registry.LocalMachine.OpenSubKey(@"HARDWARE\DEVICEMAP\Scsi\Scsi Port 1\Scsi Bus 0\Target Id 0\Logical Unit Id 0"))
                return hkeyDisk?.GetValue(@"SerialNumber")?.ToString() ?? string.Empty;
        }
        /// <summary>
        /// 判断字符是否为数字或大写字母
        /// </summary>
        /// <param name="c">字符</param>
        /// <returns></returns>
        public static bool IsUpperAlphaNumeric(char c)
        {
            // Only the ASCII ranges count, so 'a', '-' and full-width digits all return false.
            if (c >= '0' && c <= '9')
            {
                return true;
            }
            else if (c >= 'A' && c <= 'Z')
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        //-----------------------------------------------------------------------------
        /// <summary>
        /// 值写入
        /// </summary>
        /// <param name="rootKey">注册表根键</param>
        /// <param name="strKey">路径</param>
        /// <param name="name">键名</param>
        /// <param name="value">新值</param>
        public void SetValue(RegistryHive rootKey, string strKey, string name, string value)
        {
            // HKEY_LOCAL_MACHINE\\SOFTWARE\\
            RegistryKey hkeyRoot = GetRoot(rootKey);
            // Software is opened writable because CreateSubKey needs write access. CreateSubKey
            // opens strKey, or creates it along with any missing levels of a backslash path. If
            // GetRoot gives null or Software is missing, the null-conditional chain skips the
            // write without raising an error.
            using (RegistryKey hkeyRegister = hkeyRoot?.OpenSubKey(RegisterPath, true))
            using (RegistryKey hkeySub = hkeyRegister?.CreateSubKey(strKey))
            // HKEY_LOCAL_MACHINE\\SOFTWARE\\app_name\\keyName
            hkeySub?.SetValue(name, value);
        }
        /// <summary>
        /// 读取键
        /// </summary>
        /// <param name="rootKey">注册表根键</param>
        /// <param name="keyName">路径</param>
        /// <param name="name">值</param>
        /// <returns></returns>
        public static string FindValueData(RegistryHive rootKey, string keyName, string name)
        {
            //实例化key中的值。
            string val = null;
            //取得Key的根值。
            RegistryKey hkeyRoot = GetRoot(rootKey);
            // OpenSubKey returns null when "Software\" is missing under the hive, and the null
            // flows through the null-conditional call, so an empty string is returned.
            using (RegistryKey hkeyRegister = hkeyRoot.OpenSubKey(RegisterPath))

            using (RegistryKey hkeySub = hkeyRegister?.OpenSubKey(keyName))
            // HKEY_LOCAL_MACHINE\\SOFTWARE\\app_name\\keyName
            if (hkeySub != null && hkeySub.GetValueNames().Any(key => key == name))// 若含该键值
            {// 返回该键值
                // The name is matched exactly and case-sensitively before GetValue runs. A value
                // stored as "Port" is therefore not found when "port" is asked for, and an empty
                // string comes back even though ValueDataExists would return true. Data that is
                // not a string is returned in its ToString form.
                val = hkeySub.GetValue(name).ToString();// 取指定键名的值
            }
            //返回读取的键中某个值。
            return val ?? string.Empty;
        }

        //-----------------------------------------------------------------------------
        /// <summary>
        /// 删除键值
        /// </summary>
        /// <param name="rootKey">注册表根键</param>
        /// <param name="strKeyname">路径</param>
        /// <param name="name">键名</param>
        public void DeleteValue(RegistryHive rootKey, string strKeyname, string name)
        {
            // Both keys are opened writable because DeleteValue needs write access on the key that
            // holds the value.
            RegistryKey hkeyRoot = GetRoot(rootKey);
            RegistryKey hkeyRegister = hkeyRoot.OpenSubKey(RegisterPath, true);
            RegistryKey hkey = hkeyRegister?.OpenSubKey(strKeyname, true);
            // Because of this guard, a missing key or value does nothing, even though DeleteValue
            // is called with throwOnMissing set to true.
            if (hkey != null && hkey.GetValue(name) != null)
            {
                hkey.DeleteValue(name, true);
            }
        }
        /// <summary>
        /// 删除键
        /// </summary>
        /// <param name="rootKey">注册表根键</param>
        /// <param name="strKey">路径</param>
        public void DeleteSubKeyTree(RegistryHive rootKey, string strKey)
        {
            RegistryKey hkeyRoot = GetRoot(rootKey);
            // Software is opened writable because DeleteSubKeyTree needs write access on the
            // parent key.
            RegistryKey subKey = hkeyRoot.OpenSubKey(RegisterPath, true);
            if (subKey != null)
            {
                // Removes strKey along with all of its subkeys and values. If strKey does not
                // exist, DeleteSubKeyTree throws ArgumentException.
                subKey.DeleteSubKeyTree(strKey);
            }
        }
        /// <summary>
        /// 判断KEY是否存在
        /// </summary>
        /// <param name="rootKey">注册表根键</param>
        /// <param name="strKey">路径</param>
        /// <returns></returns>
        public bool SubKeyExists(RegistryHive rootKey, string strKey)
        {
            RegistryKey hkeyRoot = GetRoot(rootKey);
            // A read-only open is enough here, because the method only checks that the key exists.
            RegistryKey hkeyRegister = hkeyRoot.OpenSubKey(RegisterPath);
            // hkeyRegister is null when RegisterPath is missing, and the null-conditional call
            // then gives a null subKey, so false is returned.
            RegistryKey subKey = hkeyRegister?.OpenSubKey(strKey);
            if (subKey != null)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        //-----------------------------------------------------------------------------
        /// <summary>
        /// 判断某个键值是否存在
        /// </summary>
        /// <param name="rootKey">注册表根键</param>
        /// <param name="strKeyname">键</param>
        /// <param name="name">值</param>
        /// <returns></returns>
        public bool ValueDataExists(RegistryHive rootKey, string strKeyname, string name)
        {
            RegistryKey hkeyRoot = GetRoot(rootKey);
            RegistryKey hkeyRegister = hkeyRoot.OpenSubKey(RegisterPath);
            RegistryKey subKey = hkeyRegister?.OpenSubKey(strKeyname);
            if (subKey != null)
            {
                // Value names compare case-insensitively, as registry names do.
                return subKey.GetValueNames().Any(key => string.Equals(key, name, StringComparison.OrdinalIgnoreCase));
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// 读取某个KEY中所有键值
        /// </summary>
        /// <param name="rootKey">注册表根键</param>
        /// <param name="strKeyname">路径</param>
        /// <returns></returns>
        public string[] GetValueStrings(RegistryHive rootKey, string strKeyname)
        {
            //取得Key的根值。
            RegistryKey hkeyRoot = GetRoot(rootKey);
            // Uses the same Software-relative path as FindValueData, opened read-only.
            RegistryKey hkeyRegister = hkeyRoot.OpenSubKey(RegisterPath);
            RegistryKey hkey = hkeyRegister?.OpenSubKey(strKeyname);
            // hkey is null when strKeyname is missing, and then an empty array is returned.
            string[] strValueName = hkey?.GetValueNames() ?? new string[0];
            if (strValueName.Length == 0)
            {
                return strValueName;
            }
            else
            {
                // The results line up by index with the order of GetValueNames, and the names
                // themselves are not returned. Each value is turned into its ToString form: a
                // DWORD 5 gives "5", while a multi-string value gives "System.String[]".
                string[] strValue = new string[strValueName.Length];
                int i = 0;
                foreach (string keyName in strValueName)
                {
                    strValue[i] = hkey.GetValue(keyName).ToString();
                    i++;
                }
                return strValue;
            }
        }

        //-----------------------------------------------------------------------------
        /// <summary>
        /// 把Object中的所有字段写入到注册表中，Key不存在则自动创建，属性是空对象时跳出不记录。
        /// 获得Key以后，把Object中的每个Property内容依次写入到PropertyName，形成完整的数据项。
        /// </summary>
        /// <param name="rootKey">注册表根键</param>
        /// <param name="strKey">Key名称</param>
        /// <param name="Val">对象值</param>
        public void WriteObjectProperties(RegistryHive rootKey, string strKey, object Val)
        {
            // 如果不为空，则试图写入
            if (Val != null)
            {
                // Type.GetProperties with no arguments returns every public property of the
                // runtime type, so a property declared on a derived class is also written.
                Type objType = Val.GetType();                                       // 用于确定对象类型
                PropertyInfo[] properties = objType.GetProperties();                // 取得Object中的所有属性

                string strPropertyName;
                object objPropertyValue;
                // 依次写入Object中的每一个字段
                foreach (PropertyInfo propertyInfo in properties)
                {
                    if (propertyInfo != null)
                    {
                                                                                    // 取得属性名
                        strPropertyName = propertyInfo.Name;
                                                                                    // 取得属性值
                        objPropertyValue = propertyInfo.GetValue(Val, null);
                        // A null property is skipped, so any value already stored under that name
                        // stays as it was. For example, { Name = "A", Port = 80, Tag = null }
                        // writes Name = "A" and Port = "80" under Software\strKey and leaves Tag
                        // alone. Each written property goes through SetValue, which opens the keys
                        // again.
                        if (objPropertyValue == null)
                        {
                            continue;
                        }
                        // 把数据项写入注册表
                        SetValue(rootKey, strKey, strPropertyName, objPropertyValue.ToString());
                    }
                }
            }
        }

		#endregion

        //=============================================================================
		#region Private Function
		//=============================================================================
        /// <summary>
        /// 取得根节点
        /// </summary>
        /// <param name="rootKey">注册表根键</param>
        /// <returns></returns>
        private static RegistryKey GetRoot(RegistryHive rootKey)
        {

            // rk stays null for hives not listed below, such as PerformanceData. SetValue then
            // writes nothing, and the other methods dereference the null root.
            RegistryKey rk=null;
            switch (rootKey)
            {
                case RegistryHive.ClassesRoot:
                    rk = Microsoft.Win32.Registry.ClassesRoot;
                    break;
                case RegistryHive.CurrentUser:
                    rk = Microsoft.Win32.Registry.CurrentUser;
                    break;
                case RegistryHive.LocalMachine:
                    rk = Microsoft.Win32.Registry.LocalMachine;
                    break;
                case RegistryHive.Users:
                    rk = Microsoft.Win32.Registry.Users;
                    break;
                case RegistryHive.CurrentConfig:
                    rk = Microsoft.Win32.Registry.CurrentConfig;
                    break;
            }
            return rk;
        }
		#endregion
    }
}
