/*
 * Reads values from an XmlReader that the caller positions, returning a default the caller
 * supplies when nothing usable is found. SeekStartElement moves forward to a named start element,
 * and the ReadAs methods then consume that element's content. IsEndElement only inspects the
 * current node, so a loop can stop at a closing tag.
 */
using System;
using System.Xml;

namespace Util
{
    public static class XmlReaderUtil
    {
        /// <summary>
        /// Consumes every node it passes over; a false result means the reader reached the end of
        /// input.
        /// </summary>
        public static bool SeekStartElement(XmlReader _xmlr, String _name)
        {
            while (_xmlr.Read())
            {
                if (_xmlr.NodeType == XmlNodeType.Element && _xmlr.Name == _name)
                {
                    return true;
                }
            }

            return false;
        }

        public static bool IsEndElement(XmlReader _xmlr, String _name)
        {
            if (_xmlr.NodeType == XmlNodeType.EndElement && _xmlr.Name == _name)
            {
                return true;
            }

            return false;
        }

        public static string ReadAsString(XmlReader _xmlr, string _default)
        {
            if (_xmlr.IsEmptyElement == false)
            {
                return _xmlr.ReadString().Trim();
            }
            return _default;
        }

        /// <summary>
        /// Read() steps onto the child node; a non-text child or non-numeric text falls back to
        /// _default.
        /// </summary>
        public static int ReadAsInt(XmlReader _xmlr, Int32 _default)
        {
            if (_xmlr.Read() == true)
            {
                Int32 r;
                if (Int32.TryParse(_xmlr.Value, out r) == true)
                {
                    return r;
                }
            }
            return _default;
        }

        /// <summary>
        /// Only the opposite of _default is recognised, case-insensitively: with a default of true,
        /// "FALSE" gives false, while "no" or "" gives true.
        /// </summary>
        public static bool ReadAsBoolean(XmlReader _xmlr, bool _default)
        {
            if (_xmlr.Read() == true)
            {
                if (_default == true)
                {
                    if (_xmlr.Value.ToLower() == "false")
                    {
                        return false;
                    }
                }
                else
                {
                    if (_xmlr.Value.ToLower() == "true")
                    {
                        return true;
                    }
                }
            }
            return _default;
        }
    }
}
