using System;
using System.Xml;
using System.IO;
using System.Xml.Serialization;
using System.Text;

namespace Garbebex.Shared.Common.Xml
{
	/// <summary>
	/// Summary description for XmlHelper.
	/// </summary>
	public static class XmlHelper
	{
        //------------------------------------------------------------------------------
        /// <summary>
		/// Load an xmldocument from a file.
        /// </summary>
		/// <param name="filename">The file name.</param>
		/// <returns></returns>
        //------------------------------------------------------------------------------
        public static XmlDocument LoadXmlDocument(string filename)
		{
            if (string.IsNullOrEmpty(filename))
            { throw new Base.ParameterNotSuppliedException("filename"); }

            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            try
			{
				doc.Load(filename);
			}
			catch(Exception e)
			{
				throw e;
			}
			return doc;
		}
		
		//------------------------------------------------------------------------------
        /// <summary>
		/// Deserialize an XmlNode to an object.
        /// </summary>
		/// <param name="node">The node.</param>
		/// <returns></returns>
        //------------------------------------------------------------------------------
		public static T ConvertNodeToObject<T>(XmlNode node) where T : class
		{	
			//Throws an exception if the node parameter is null
			if(node == null)
            { throw new Base.ParameterNotSuppliedException("node"); }
			
			//Copy the information to a memory stream.
			MemoryStream mStream = new MemoryStream();
			StreamWriter xWriter = new StreamWriter(mStream);
			xWriter.Write(node.OuterXml);
			xWriter.Flush();
			mStream.Position=0;
			
			//Instatiate an XmlSerializer that can deserialize the stream
			XmlSerializer xSerializer = new XmlSerializer(typeof(T));

			//Deserialize the stream
			T result = xSerializer.Deserialize(mStream) as T;
			return result;
		}

        //------------------------------------------------------------------------------
        /// <summary>
        /// Convert an UTF8 encoded byte array to an UTF8 encoded string.
        /// </summary>
        /// <param name="characters">The characters.</param>
        /// <returns></returns>
        //------------------------------------------------------------------------------
        public static string UTF8ByteArrayToString(byte[] characters)
        {
            lock (_locker)
            {
                if (characters == null)
                {
                    throw new Base.ParameterNotSuppliedException("characters");
                }

                UTF8Encoding encoding = new UTF8Encoding();
                string constructedString = encoding.GetString(characters);

                return (constructedString);
            }
        }

        //------------------------------------------------------------------------------
        /// <summary>
        /// Convert an UTF8 encoded string to an UTF8 encoded byte array.
        /// </summary>
        /// <param name="pXmlString">The p XML string.</param>
        /// <returns></returns>
        //------------------------------------------------------------------------------
        public static byte[] StringToUTF8ByteArray(string pXmlString)
        {
            lock (_locker)
            {
                if (string.IsNullOrEmpty(pXmlString))
                {
                    throw new Base.ParameterNotSuppliedException("xmlString");
                }

                UTF8Encoding encoding = new UTF8Encoding();
                return (encoding.GetBytes(pXmlString));
            }
        }
        //object for the locker
        private static object _locker = new object();
	}
}
