using System;
using System.IO;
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

        private XmlDocument doc = null;
        private bool registered = false;

        public void RegisterLog()
        {
            if (registered)
                return;
            doc = new XmlDocument();
            if (File.Exists(FilePath))
            {
                try { doc.Load(FilePath); }
                catch (XmlException) { doc = new XmlDocument(); }
            }
            if (doc.DocumentElement == null)
                doc.AppendChild(doc.CreateElement("log"));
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

        private void OnLog(string condition, string stackTrace, LogType type)
        {
            XmlElement entry = doc.CreateElement("entry");
            entry.SetAttribute("type", type.ToString());
            entry.SetAttribute("time", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            XmlElement message = doc.CreateElement("message");
            message.InnerText = condition;
            entry.AppendChild(message);
            if (type == LogType.Error || type == LogType.Exception)
            {
                XmlElement stack = doc.CreateElement("stack");
                stack.InnerText = stackTrace;
                entry.AppendChild(stack);
            }
            doc.DocumentElement.AppendChild(entry);
            doc.Save(FilePath);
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
