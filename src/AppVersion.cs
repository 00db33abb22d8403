using System;
using System.Globalization;
using System.Reflection;

namespace Calmera.Aweg.Client
{
    /// <summary>
    /// Version information of the client, read from its assembly.
    /// </summary>
    internal static class AppVersion
    {
        internal static string Company
        {
            get { return ((AssemblyCompanyAttribute)Attribute.GetCustomAttribute(Assembly.GetExecutingAssembly(), typeof(AssemblyCompanyAttribute))).Company; }
        }
    }

    /// <summary>
    /// The language of the client: the one chosen in the settings, else the current culture.
    /// </summary>
    internal static class AppLanguage
    {
        internal static CultureInfo AppCultureInfo
        {
            get
            {
                if (!string.IsNullOrEmpty(Settings.Localization))
                    return new CultureInfo(Settings.Localization);
                return CultureInfo.CurrentCulture;
            }
        }
    }
}
