using System;
using System.Xml;
using Util;

namespace twitterapitest
{
    /// <summary>
    /// Notification and log settings of one list: balloon, sound, tray count, log, the number of
    /// statuses kept, and the tab icon. Saved inside the options file and the filter-settings file.
    /// </summary>
    public class NotifySoundOption
    {
        public bool baloon;
        public string notify_sound;
        public bool log;
        public bool notify_icon_count;
        public int list_log_count;
        public int image_index;

        public NotifySoundOption()
        {
            Reset();
        }

        public void Reset()
        {
            baloon = true;
            notify_sound = "";
            log = false;
            notify_icon_count = false;
            list_log_count = 500;
            image_index = -1;
        }

        public void Copy(NotifySoundOption _source)
        {
            baloon = _source.baloon;
            notify_sound = _source.notify_sound;
            log = _source.log;
            notify_icon_count = _source.notify_icon_count;
            list_log_count = _source.list_log_count;
            image_index = _source.image_index;
        }

        /// <summary>
        /// Called with the reader on the block's start tag. Reads up to the block's end tag and
        /// leaves the reader there, so the caller's next Read() moves on to the next element.
        /// </summary>
        public void Load(XmlReader xmlReader, string _block_name)
        {
            if (xmlReader.IsEmptyElement) { return; }

            while (xmlReader.Read())
            {
                if (XmlReaderUtil.IsEndElement(xmlReader, _block_name)) { break; }

                if (xmlReader.NodeType == XmlNodeType.Element)
                {
                    switch (xmlReader.Name)
                    {
                        case "baloon": baloon = XmlReaderUtil.ReadAsBoolean(xmlReader, false); break;
                        case "soundfile": notify_sound = XmlReaderUtil.ReadAsString(xmlReader, ""); break;
                        case "log": log = XmlReaderUtil.ReadAsBoolean(xmlReader, false); break;
                        case "notify_icon_count": notify_icon_count = XmlReaderUtil.ReadAsBoolean(xmlReader, false); break;
                        case "list_log_count": list_log_count = XmlReaderUtil.ReadAsInt(xmlReader, list_log_count); break;
                        case "image_index": image_index = XmlReaderUtil.ReadAsInt(xmlReader, -1); break;
                    }
                }
            }
        }

        public void Save(XmlWriter xmlWriter, string _block_name)
        {
            xmlWriter.WriteStartElement(_block_name);
            xmlWriter.WriteElementString("baloon", (baloon ? "true" : "false"));
            XmlWriterUtil.WriteElementStringIsNotEmpty(xmlWriter, "soundfile", notify_sound);
            xmlWriter.WriteElementString("log", (log ? "true" : "false"));
            xmlWriter.WriteElementString("notify_icon_count", (notify_icon_count ? "true" : "false"));
            xmlWriter.WriteElementString("list_log_count", list_log_count.ToString());
            xmlWriter.WriteElementString("image_index", image_index.ToString());
            xmlWriter.WriteEndElement();
        }
    }
}
