/*
 * Holds the build's configuration values as one lazily created instance. On first access to
 * Instance it reads the custom fields file, if there is one. Environment, CustomDeviceIdentifier
 * and CustomConnectUrl come from those fields when they are loaded, and fall back to the defaults
 * or null otherwise. The other values are fixed defaults, and ConnectUrl is built from them unless
 * a custom URL is set.
 */
using System.IO;
using Belsavel.Core.Protobuf;
using UnityEngine;

namespace Belsavel.Core.Initialization
{
    /// <summary>
    /// The build's configuration: environment, server names, versions. Custom fields (environment,
    /// device identifier, connect URL) override the build's values; they are kept in
    /// appConfigFields.pb in the persistent data folder, or set by the program at start.
    /// </summary>
    public class AppConfig
    {
        public const string kDefaultDomain = "gamestudio.example";
        private const string kCustomFieldsFileName = "/appConfigFields.pb";

        private static AppConfig _instance;

        /// <summary>
        /// Null until the file is loaded or a setter creates it through CustomFields; the getters
        /// test this to choose between custom and default values.
        /// </summary>
        private AppConfigFieldsMessage _customFields;

        public static AppConfig Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new AppConfig();
                    // Loads right after construction, so every caller of Instance sees the file's
                    // values from the very first access.
                    _instance.LoadCustomSerializedFields();
                }
                return _instance;
            }
        }

        public BuildEnvironment Environment
        {
            get { return _customFields != null ? _customFields.environment : AppConfigDefaults.DEFAULT_ENVIRONMENT; }
        }

        public string Domain
        {
            get { return kDefaultDomain; }
        }

        public string GameServerName
        {
            get { return AppConfigDefaults.DEFAULT_GAME_NAME; }
        }

        public string Version
        {
            get { return AppConfigDefaults.DEFAULT_VERSION; }
        }

        public string ContentVersion
        {
            get { return AppConfigDefaults.DEFAULT_CONTENT_VERSION; }
        }

        public int Points
        {
            get { return AppConfigDefaults.DEFAULT_POINTS; }
        }

        public string CustomDeviceIdentifier
        {
            get { return _customFields != null ? _customFields.customDeviceIdentifier : null; }
        }

        public string CustomConnectUrl
        {
            get { return _customFields != null ? _customFields.customConnectUrl : null; }
            // Goes through CustomFields, so setting a URL with no file loaded creates the fields
            // with the default environment. The value is held only in memory; nothing here writes
            // it to the file.
            set { CustomFields.customConnectUrl = value; }
        }

        /// <summary>
        /// The game server's address: the custom connect URL when one is set.
        /// </summary>
        public string ConnectUrl
        {
            get
            {
                // An empty custom URL counts as unset, the same as null.
                if (!string.IsNullOrEmpty(CustomConnectUrl))
                {
                    return CustomConnectUrl;
                }
                // Built as https, then GameServerName, a dot, Domain, a slash and the default
                // suffix.
                return "https://" + GameServerName + "." + Domain + "/" + AppConfigDefaults.DEFAULT_GAME_SUFFIX;
            }
        }

        /// <summary>
        /// Also true after CustomConnectUrl has been set, even when no file exists.
        /// </summary>
        public bool HasCustomSerializedFields()
        {
            return _customFields != null;
        }

        private AppConfigFieldsMessage CustomFields
        {
            get
            {
                if (_customFields == null)
                {
                    _customFields = new AppConfigFieldsMessage();
                    // Gives a fresh message the same environment that Environment reports without
                    // custom fields, so creating it does not change that value.
                    _customFields.environment = AppConfigDefaults.DEFAULT_ENVIRONMENT;
                }
                return _customFields;
            }
        }

        private void LoadCustomSerializedFields()
        {
            // The file name constant begins with a slash, so plain concatenation gives a path
            // inside the persistent data folder.
            string path = Application.persistentDataPath + kCustomFieldsFileName;
            if (File.Exists(path))
            {
                _customFields = ProtobufMessage.Deserialize<AppConfigFieldsMessage>(File.ReadAllBytes(path));
            }
        }
    }
}
