/*
 * Holds a site's connection string plus primary and secondary SQL login and password values in
 * memory behind the IVirtualSiteDBConnectionSettings interface. Only the string accessors do work:
 * GetString and SetString map five fixed key names onto private fields, while every other getter
 * and setter, and CreateKey, throws NotImplementedException. The constructor fills only the
 * connection string, so the login and password entries read back as null until SetString stores
 * them. Nothing is read from or written to the Windows registry despite the RegistryValueKind
 * parameter; all state lives in this instance.
 */
#nullable enable

using Obrotro.Fma.Sdk.Utilities;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Obrotro.Fma.Sdk.ServiceCommon.VirtualSite
{
    public sealed class VirtualSiteDBConnectionSettings : IVirtualSiteDBConnectionSettings
    {
        /// <summary>
        /// Key names accepted by GetString and SetString; matching is ordinal and ignores case, so
        /// "connectionstring" selects the same field as "ConnectionString".
        /// </summary>
        private const string ConnectionStringKey = "ConnectionString";
        private const string SqlLoginKey = "SqlLogin";
        private const string SqlPasswordKey = "SqlPassword";
        private const string SqlSecondaryLoginKey = "SqlSecondaryLogin";
        private const string SqlSecondaryPasswordKey = "SqlSecondaryPassword";

        /// <summary>
        /// Backing values for the five keys; each starts null except _connectionString, which the
        /// constructor sets, and only SetString changes them afterwards.
        /// </summary>
        private string? _sqlLogin;
        private string? _sqlPassword;
        private string? _sqlSecondaryLogin;
        private string? _sqlSecondaryPassword;
        private string? _connectionString;

        /// <summary>
        /// Stores the connection string as given; a null argument is kept and later returned by
        /// GetString for the ConnectionString key.
        /// </summary>
        public VirtualSiteDBConnectionSettings(string inConnectionString)
        {
            _connectionString = inConnectionString;
        }

        /// <summary>
        /// Numeric, boolean and binary reads are unsupported; the default and range arguments are
        /// only echoed into the exception message.
        /// </summary>
        public int GetInt(string name, int defaultValue, int? minValue, int? maxValue) =>
            throw new NotImplementedException(string.Format(CultureInfo.InvariantCulture,
                "VirtualSiteDBConnectionSettings.GetInt({0},{1}) is not implemented", name, defaultValue));

        public long GetLong(string name, long defaultValue, long? minValue, long? maxValue) =>
            throw new NotImplementedException(string.Format(CultureInfo.InvariantCulture,
                "VirtualSiteDBConnectionSettings.GetLong({0},{1}) is not implemented", name, defaultValue));

        public bool GetBool(string name, bool defaultValue) =>
            throw new NotImplementedException(string.Format(CultureInfo.InvariantCulture,
                "VirtualSiteDBConnectionSettings.GetBool({0},{1}) is not implemented", name, defaultValue));

        /// <summary>
        /// Returns the stored field for a recognised key, which may be null; defaultValue is never
        /// returned and only appears in exception text. For example GetString("SqlLogin", "x") on a
        /// freshly constructed instance yields null, not "x".
        /// </summary>
        public string? GetString(string name, string? defaultValue)
        {
            // A null name fails on this instance call before reaching the null-tolerant comparer
            // calls below.
            if (name.Equals(ConnectionStringKey, StringComparison.OrdinalIgnoreCase))
            {
                return _connectionString;
            }
            else if (name.Equals(SqlLoginKey, StringComparison.OrdinalIgnoreCase))
            {
                return _sqlLogin;
            }
            else if (name.Equals(SqlPasswordKey, StringComparison.OrdinalIgnoreCase))
            {
                return _sqlPassword;
            }
            else if (StringComparer.OrdinalIgnoreCase.Equals(SqlSecondaryLoginKey, name))
            {
                return _sqlSecondaryLogin;
            }
            else if (StringComparer.OrdinalIgnoreCase.Equals(SqlSecondaryPasswordKey, name))
            {
                return _sqlSecondaryPassword;
            }
            else
            {
                // Any other key throws ArgumentOutOfRangeException, unlike SetString, which throws
                // NotImplementedException for unknown keys; the message names just the
                // ConnectionString key.
                throw new ArgumentOutOfRangeException(string.Format(CultureInfo.InvariantCulture,
                    "VirtualSiteDBConnectionSettings.GetString({0},{1}) only supports {2}).", name, defaultValue, ConnectionStringKey));
            }
        }

        public byte[]? GetBinary(string name, byte[]? defaultValue) =>
            throw new NotImplementedException(string.Format(CultureInfo.InvariantCulture,
                "VirtualSiteDBConnectionSettings.GetBinary({0},{1}) is not implemented", name, defaultValue));

        public T? GetValue<T>(string caller, string name, T? defaultValue) =>
            throw new NotImplementedException(string.Format(CultureInfo.InvariantCulture,
                "VirtualSiteDBConnectionSettings.GetValue<T>({0},{1},{2}) is not implemented", caller, name, defaultValue));

        /// <summary>
        /// Typed setters are unsupported and throw regardless of name or value.
        /// </summary>
        public void SetInt(string name, object value) =>
            throw new NotImplementedException(string.Format(CultureInfo.InvariantCulture,
                "VirtualSiteDBConnectionSettings.SetInt({0},{1}) is not implemented", name, value));

        public void SetLong(string name, object value) =>
            throw new NotImplementedException(string.Format(CultureInfo.InvariantCulture,
                "VirtualSiteDBConnectionSettings.SetLong({0},{1}) is not implemented", name, value));

        public void SetBool(string name, object value) =>
            throw new NotImplementedException(string.Format(CultureInfo.InvariantCulture,
                "VirtualSiteDBConnectionSettings.SetBool({0},{1}) is not implemented", name, value));

        /// <summary>
        /// Overwrites the field for a recognised key with value.ToString(); value must be non-null
        /// because ToString is called on it directly, and a non-string value is stored in string
        /// form, e.g. an int 42 becomes "42". Unknown keys throw without changing any field.
        /// </summary>
        public void SetString(string name, object? value)
        {
            // A null name is accepted by the comparer and simply matches none of the keys, ending
            // in the NotImplementedException branch.
            if (StringComparer.OrdinalIgnoreCase.Equals(ConnectionStringKey, name))
            {
                _connectionString = value!.ToString();
            }
            else if (StringComparer.OrdinalIgnoreCase.Equals(SqlLoginKey, name))
            {
                _sqlLogin = value!.ToString();
            }
            else if (StringComparer.OrdinalIgnoreCase.Equals(SqlPasswordKey, name))
            {
                _sqlPassword = value!.ToString();
            }
            else if (StringComparer.OrdinalIgnoreCase.Equals(SqlSecondaryLoginKey, name))
            {
                _sqlSecondaryLogin = value!.ToString();
            }
            else if (StringComparer.OrdinalIgnoreCase.Equals(SqlSecondaryPasswordKey, name))
            {
                _sqlSecondaryPassword = value!.ToString();
            }
            else
            {
                throw new NotImplementedException(string.Format(CultureInfo.InvariantCulture,
                    "VirtualSiteDBConnectionSettings.SetString({0},{1}) is not implemented", name, value));
            }
        }

        /// <summary>
        /// Binary writes, generic writes and key creation are unsupported; SetValue uses its
        /// RegistryValueKind only in the message.
        /// </summary>
        public void SetBinary(string name, byte[]? value) =>
            throw new NotImplementedException(string.Format(CultureInfo.InvariantCulture,
                "VirtualSiteDBConnectionSettings.SetBinary({0}, {1}) is not implemented", name, value));

        public void SetValue(string caller, string name, object value, RegistryValueKind kind) =>
            throw new NotImplementedException(string.Format(CultureInfo.InvariantCulture,
                "VirtualSiteDBConnectionSettings.SetValue({0},{1},{2},{3}) is not implemented", caller, name, value, kind));

        /// <summary>
        /// Reports no keys: a new empty list is returned on each access, even though GetString
        /// answers five names.
        /// </summary>
        public IEnumerable<string> Keys => new List<string>();

        public void CreateKey(string name) =>
            throw new NotImplementedException(string.Format(CultureInfo.InvariantCulture,
                "VirtualSiteDBConnectionSettings.CreateKey({0}) is not implemented", name));
    }
}
