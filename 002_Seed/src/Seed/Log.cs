using System;
using System.IO;
using System.Text;
using System.Xml;
using UnityEngine;

namespace Seed
{
    /// <summary>
    /// Records the engine's log messages into an XML file, which Main.PostLog uploads when it
    /// holds an error or an exception.
    /// </summary>
    public class Log
    {
        private static Log instance = null;
        public static Log Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new Log();
                }
                return instance;
            }
        }

        public string FileName = "log.xml";

        public string FilePath
        {
            get { return Path.Combine(Application.persistentDataPath, FileName); }
        }

        private const string End = "</log>";
        private bool registered = false;

        public void RegisterLog()
        {
            if (registered)
                return;
            Application.logMessageReceived += OnLog;
            registered = true;
        }

        public void UnRegisterLog()
        {
            if (!registered)
                return;
            Application.logMessageReceived -= OnLog;
            registered = false;
        }

        /// <summary>
        /// Appends the entry before the closing tag, so the file stays one well-formed document
        /// without being read or rewritten whole.
        /// </summary>
        private void OnLog(string condition, string stackTrace, LogType type)
        {
            StringBuilder xml = new StringBuilder();
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.ConformanceLevel = ConformanceLevel.Fragment;
            settings.CheckCharacters = false;
            using (XmlWriter writer = XmlWriter.Create(xml, settings))
            {
                writer.WriteStartElement("entry");
                writer.WriteAttributeString("type", type.ToString());
                writer.WriteAttributeString("time", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                writer.WriteElementString("message", condition);
                if (type == LogType.Error || type == LogType.Exception)
                    writer.WriteElementString("stack", stackTrace);
                writer.WriteEndElement();
            }
            if (!File.Exists(FilePath))
                File.WriteAllText(FilePath, "<log>" + End);
            using (FileStream file = new FileStream(FilePath, FileMode.Open, FileAccess.Write))
            {
                file.Seek(-End.Length, SeekOrigin.End);
                byte[] bytes = Encoding.UTF8.GetBytes(xml.Append(End).ToString());
                file.Write(bytes, 0, bytes.Length);
            }
        }

        /// <summary>
        /// An upload is needed when the recorded log holds an error or an exception.
        /// </summary>
        public bool CheckNeedPost()
        {
            if (!File.Exists(FilePath))
                return false;
            XmlDocument saved = new XmlDocument();
            saved.Load(FilePath);
            return saved.SelectSingleNode("/log/entry[@type='Error' or @type='Exception']") != null;
        }
    }
}
