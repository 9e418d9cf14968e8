using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.ServiceModel;
using System.Windows.Forms;
using System.Xml.Linq;

using PelsaVik.ShiftSimulator.Utils.Config.Properties;

namespace PelsaVik.ShiftSimulator.Utils.Config.Lib
{
    /// <summary>
    /// Reads and writes the configuration files of the simulator program installed in one folder:
    /// the program configuration file (service address and service binding) and the connections
    /// file (database list). Files are read on each call, so nothing is cached between steps.
    /// </summary>
    public class Configurator
    {
        public const string ProgramConfigFileName = "ShiftSimulator.exe.config";
        public const string ConnectionsFileName = "Connections.config";

        private const string cAddressKey = "IISAddress";
        private const string cConnectionElement = "connection";
        private const int cDefaultHttpPort = 80;

        public Configurator(string path)
        {
            ConfigurationDirectoryPath = path;
        }

        public string ConfigurationDirectoryPath { get; private set; }

        /// <summary>
        /// The service address ("host:port") stored in the program configuration file, or null.
        /// </summary>
        public string IISAddress
        {
            get { return (string)GetAddressElement(LoadProgramConfig()).Attribute("value"); }
        }

        public bool IsPathValid(string path, ref string message)
        {
            if (!Directory.Exists(path))
            {
                message = Resources.IDS_CANNOT_FIND_DIRECTORY;
                return false;
            }
            if (!HasConfigFiles(path))
            {
                message = Resources.IDS_CANNOT_FIND_CONFIG_FILES;
                return false;
            }
            return true;
        }

        public string GetInstallPath()
        {
            return HasConfigFiles(ConfigurationDirectoryPath) ? ConfigurationDirectoryPath : null;
        }

        /// <summary>
        /// The port of the service address, or the HTTP default when the address names none.
        /// </summary>
        public int GetWebSitePort()
        {
            Uri uri;
            return Uri.TryCreate(Uri.UriSchemeHttp + Uri.SchemeDelimiter + IISAddress, UriKind.Absolute, out uri) ? uri.Port : cDefaultHttpPort;
        }

        public List<FilesConfiguration.DatabaseContextConfiguration> GetConfigurationList()
        {
            return XDocument.Load(ConnectionsPath).Root.Elements(cConnectionElement)
                .Select(element => new FilesConfiguration.DatabaseContextConfiguration
                {
                    DatabaseDescription = GetText(element, "DatabaseDescription"),
                    Server = GetText(element, "Server"),
                    Database = GetText(element, "Database"),
                    FailoverServer = GetText(element, "FailoverServer"),
                    DatabaseContext = GetText(element, "DatabaseContext"),
                    Color = (int?)element.Attribute("Color") ?? 0,
                    IsTrustedConnection = (bool?)element.Attribute("IsTrustedConnection") ?? false,
                    IsActiveDirectoryAuthentication = (bool?)element.Attribute("IsActiveDirectoryAuthentication") ?? false
                }).ToList();
        }

        /// <summary>
        /// Turns a one-based colour number into an index of ContextProperty.Colors; a number out
        /// of range gives the last colour, number 16.
        /// </summary>
        public static int GetColorIndex(int colorNumber)
        {
            int count = ContextProperty.Colors.Length;
            return colorNumber >= 1 && colorNumber <= count ? colorNumber - 1 : count - 1;
        }

        /// <summary>
        /// The security mode of the service binding; None when the file sets none.
        /// </summary>
        public WebHttpSecurityMode GetWCFServiceSecurityModeFromWSHttpBinding()
        {
            string mode = (string)GetSecurityElement(LoadProgramConfig()).Attribute("mode");
            return mode == null ? WebHttpSecurityMode.None : (WebHttpSecurityMode)Enum.Parse(typeof(WebHttpSecurityMode), mode);
        }

        /// <summary>
        /// Replaces the connections of the connections file with the list, and sets the address
        /// and the security mode in the program configuration file, keeping the rest of both.
        /// </summary>
        public bool SaveConfiguration(List<FilesConfiguration.DatabaseContextConfiguration> configurations, string address, WebHttpSecurityMode mode, bool showMessage)
        {
            bool result;
            try
            {
                XDocument connections = XDocument.Load(ConnectionsPath);
                connections.Root.Elements(cConnectionElement).Remove();
                connections.Root.Add(configurations.Select(context => new XElement(cConnectionElement,
                    new XAttribute("DatabaseDescription", context.DatabaseDescription),
                    new XAttribute("Server", context.Server),
                    new XAttribute("Database", context.Database),
                    new XAttribute("FailoverServer", context.FailoverServer ?? string.Empty),
                    new XAttribute("DatabaseContext", context.DatabaseContext ?? string.Empty),
                    new XAttribute("Color", context.Color),
                    new XAttribute("IsTrustedConnection", context.IsTrustedConnection),
                    new XAttribute("IsActiveDirectoryAuthentication", context.IsActiveDirectoryAuthentication))));

                XDocument program = LoadProgramConfig();
                GetAddressElement(program).SetAttributeValue("value", address);
                GetSecurityElement(program).SetAttributeValue("mode", mode);

                connections.Save(ConnectionsPath);
                program.Save(ProgramConfigPath);
                result = true;
            }
            catch (Exception ex)
            {
                ErrorHandling.WriteToLogFile(ex);
                result = false;
            }

            if (showMessage)
            {
                var caption = (AssemblyDescriptionAttribute)Assembly.GetEntryAssembly().GetCustomAttributes(typeof(AssemblyDescriptionAttribute), true).First();
                MessageBox.Show(result ? Resources.IDS_SAVE_SUCCESS : Resources.IDS_SAVE_IS_NOT_SUCCESS,
                    caption.Description,
                    MessageBoxButtons.OK,
                    result ? MessageBoxIcon.Information : MessageBoxIcon.Error);
            }
            return result;
        }

        private string ProgramConfigPath
        {
            get { return Path.Combine(ConfigurationDirectoryPath, ProgramConfigFileName); }
        }

        private string ConnectionsPath
        {
            get { return Path.Combine(ConfigurationDirectoryPath, ConnectionsFileName); }
        }

        private static bool HasConfigFiles(string path)
        {
            return File.Exists(Path.Combine(path, ProgramConfigFileName)) && File.Exists(Path.Combine(path, ConnectionsFileName));
        }

        private XDocument LoadProgramConfig()
        {
            return XDocument.Load(ProgramConfigPath, LoadOptions.PreserveWhitespace);
        }

        private static string GetText(XElement element, string name)
        {
            return (string)element.Attribute(name) ?? string.Empty;
        }

        /// <summary>
        /// The appSettings entry that holds the service address, added when missing.
        /// </summary>
        private static XElement GetAddressElement(XDocument document)
        {
            XElement appSettings = GetOrAddElement(document.Root, "appSettings");
            XElement setting = appSettings.Elements("add").FirstOrDefault(element => (string)element.Attribute("key") == cAddressKey);
            if (setting == null)
            {
                setting = new XElement("add", new XAttribute("key", cAddressKey));
                appSettings.Add(setting);
            }
            return setting;
        }

        /// <summary>
        /// The security element of the service binding, added when missing.
        /// </summary>
        private static XElement GetSecurityElement(XDocument document)
        {
            return GetOrAddElement(document.Root, "system.serviceModel", "bindings", "wsHttpBinding", "binding", "security");
        }

        private static XElement GetOrAddElement(XElement parent, params string[] path)
        {
            foreach (string name in path)
            {
                XElement child = parent.Element(name);
                if (child == null)
                {
                    child = new XElement(name);
                    parent.Add(child);
                }
                parent = child;
            }
            return parent;
        }
    }
}
