/*
 * Writes a named text element only when the value differs from the empty string, so empty fields
 * are left out.
 */
using System.Xml;

namespace Util
{
    public static class XmlWriterUtil
    {
        public static void WriteElementStringIsNotEmpty(XmlWriter _xmlw, string _name, string _value)
        {
            if (_value != "")
            {
                _xmlw.WriteElementString(_name, _value);
            }
        }
    }
}
