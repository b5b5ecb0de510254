using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

using Garbebex.Apps.TrayFeeder.Model;
using Garbebex.Shared.Common.Xml;

namespace Garbebex.Apps.TrayFeeder.Controller
{
    /// <summary>
    /// Keeps the settings of TrayFeeder and stores them in the user's application data folder.
    /// </summary>
    public sealed class SettingsManager
    {
        private static readonly SettingsManager _instance = new SettingsManager();

        /// <summary>
        /// The settings in use
        /// </summary>
        public Settings Settings { get; private set; }

        private SettingsManager()
        {
        }

        public static SettingsManager Instance()
        {
            return _instance;
        }

        private static string DataFile
        {
            get
            {
                string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), Constants.APPDATASUBDIR);
                return Path.Combine(folder, Constants.DATAFILE);
            }
        }

        /// <summary>
        /// Reads the settings file, or takes the default settings when there is no file yet.
        /// </summary>
        public void LoadSettings()
        {
            if (File.Exists(DataFile))
            {
                Settings = XmlHelper.ConvertNodeToObject<Settings>(XmlHelper.LoadXmlDocument(DataFile).DocumentElement);
            }
            else
            {
                Settings = new Settings(Constants.DEFAULT_TIMER, Constants.DEFAULT_BALLOON, Constants.DEFAULT_NUMBER_OF_FEEDS, Constants.DEFAULT_PREVIEW, new List<Bookmark>());
            }
        }

        /// <summary>
        /// Writes the settings file.
        /// </summary>
        /// <returns>An empty string when the file was written, otherwise the error.</returns>
        public string SaveSettings()
        {
            try
            {
                Directory.CreateDirectory(Path.GetDirectoryName(DataFile));
                using (StreamWriter writer = new StreamWriter(DataFile))
                {
                    new XmlSerializer(typeof(Settings)).Serialize(writer, Settings);
                }
                return string.Empty;
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }
    }
}
