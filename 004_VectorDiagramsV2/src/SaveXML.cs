/*
 * Serializes any object to XML in the named file, using a serializer built for the object's
 * runtime type.
 */
using System;
using System.IO;
using System.Xml.Serialization;

namespace VectorDiagramsV2
{
    public class SaveXML
    {
        public static void SaveData(Object Info, string filename)
        {
            XmlSerializer xs = new XmlSerializer(Info.GetType());
            TextWriter tw = new StreamWriter(filename);
            xs.Serialize(tw, Info);
            tw.Close();
        }
    }
}
