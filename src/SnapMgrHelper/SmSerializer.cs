using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO.Compression;
using System.Text;
using GaldaLor.SnapManager;

namespace SnapMgrHelper
{
    /// <summary>
    /// Provides support for serializing and de-serializing objects to/from XML.
    /// 
    /// Note: Supporting methods are provided for serializing and de-serializing 
    /// objects to/from streams and files.
    /// </summary>
    public class SmSerializer
    {
        #region serialize
        /// <summary>
        /// Serializes given object to a file
        /// </summary>
        /// <typeparam name="T">
        /// object type to be serialized
        /// </typeparam>
        /// <param name="obj">
        /// An instance of type T 
        /// </param>
        /// <param name="strPath">
        /// Path of the file where the serialized output is to be saved
        /// </param>
        public static void Serialize<T>(T obj, String strPath)
        {
            try
            {
                FileStream fStream = new FileStream(strPath, FileMode.OpenOrCreate);
                fStream.SetLength(0);
                XmlSerializer xsSmSerialInfo = new XmlSerializer(typeof(T));
                xsSmSerialInfo.Serialize(fStream, obj);
                fStream.Close();
                fStream.Dispose();
            }
            catch (Exception exp)
            {
                LogManager.LogEx("Serialization error, InnerException: ", exp.InnerException);
                SmExceptionHandler.ProcessSmError(string.Format("An error occured while serializing object of type: {0}", typeof(T).ToString()), exp);
            }
            catch
            {
                SmExceptionHandler.ProcessSmError(string.Format("An error occured while serializing object of type: {0}", typeof(T).ToString()));
            }
            finally
            {
            }
        }

        /// <summary>
        /// Serializes given object to a string.
        /// </summary>
        /// <typeparam name="T">
        /// object type to be serialized
        /// </typeparam>
        /// <param name="obj">
        /// An instance of type T 
        /// </param>
        /// <returns>
        /// serialized string
        /// </returns>
        public static string Serialize<T>(T obj)
        {
            try
            {
                XmlSerializer xsSmSerialInfo = new XmlSerializer(typeof(T));
                StringWriter xmlWriter = new StringWriter();
                xsSmSerialInfo.Serialize(xmlWriter, obj);
                return xmlWriter.ToString();
            }
            catch (Exception exp)
            {
                LogManager.LogEx("Serialization error, InnerException: ", exp.InnerException);
                SmExceptionHandler.ProcessSmError(string.Format("An error occured while serializing object of type: {0} to string", typeof(T).ToString()), exp);
                return string.Empty;
            }
            catch
            {
                SmExceptionHandler.ProcessSmError(string.Format("An error occured while serializing object of type: {0} to string", typeof(T).ToString()));
                return string.Empty;
            }
            finally
            {
            }
        }

        public static string WriteObject<T>(T obj)
        {
            try
            {
                System.Runtime.Serialization.DataContractSerializer ser = new
                            System.Runtime.Serialization.DataContractSerializer(typeof(T));
                StringBuilder sb = new StringBuilder();
                using (System.Xml.XmlWriter writer = System.Xml.XmlWriter.Create(sb))
                {
                    ser.WriteObject(writer, obj);
                    writer.Close();

                    return sb.ToString();
                }
            }
            catch (Exception exp)
            {
                SmExceptionHandler.ProcessSmError(string.Format("An error occured while writing object of type: {0} to string", typeof(T).ToString()), exp);
                return string.Empty;
            }
            catch
            {
                SmExceptionHandler.ProcessSmError(string.Format("An unknown error occured while writing object of type: {0} to string", typeof(T).ToString()));
                return string.Empty;
            }
        }
        #endregion

        #region DeSerialize
        public static T ReadObject<T>(string strObj)
        {
            T obj = default(T);
            try
            {
                using (StringReader stringReader = new StringReader(strObj))
                {
                    System.Xml.XmlTextReader xmlReader = new
                        System.Xml.XmlTextReader(stringReader);
                    System.Runtime.Serialization.DataContractSerializer ser = new
                        System.Runtime.Serialization.DataContractSerializer(typeof(T));

                    obj = (T)ser.ReadObject(xmlReader, true);
                    xmlReader.Close();
                }
            }
            catch (Exception exp)
            {
                SmExceptionHandler.ProcessSmError(string.Format("An error occured while reading object of type: {0}", typeof(T).ToString()), exp);
            }
            catch
            {
                SmExceptionHandler.ProcessSmError(string.Format("An unknown error occured while reading object of type: {0}", typeof(T).ToString()));
            }

            return obj;
        }
        /// <summary>
        /// De serializes from a stream and converts into an object of given type, T
        /// </summary>
        /// <typeparam name="T">
        /// Input object type
        /// </typeparam>
        /// <param name="strPath">
        /// Path of the file to read the serialized data from.
        /// </param>
        /// <returns>
        /// De-serialized object
        /// </returns>
        public static T DeSerialize<T>(String strPath)
        {
            T obj;
            try
            {
                FileStream fStream = new FileStream(strPath, FileMode.Open, FileAccess.Read);
                XmlSerializer xsSmSerialInfo = new XmlSerializer(typeof(T));

                obj = (T)xsSmSerialInfo.Deserialize(fStream);
                fStream.Close();
                fStream.Dispose();

                return obj;
            }
            catch (Exception exp)
            {
                LogManager.LogEx("DeSerialization error, InnerException: ", exp.InnerException);
                SmExceptionHandler.ProcessSmError(string.Format("An error occured while de-serializing object of type: {0}", typeof(T).ToString()), exp);
                return default(T);
            }
            catch
            {
                SmExceptionHandler.ProcessSmError(string.Format("An error occured while de-serializing object of type: {0}", typeof(T).ToString()));
                return default(T);
            }
            finally
            {
            }
        }

        /// <summary>
        /// Deserializes XML into an object of the spcified type
        /// </summary>
        /// <typeparam name="T">
        /// Type of the object represented by XML
        /// </typeparam>
        /// <param name="strXml">
        /// serialized object as XML string
        /// </param>
        /// <returns>
        /// Deserialized original object
        /// </returns>
        public static T DeSerializeStr<T>(String strXml)
        {
            try
            {
                XmlSerializer ser = new XmlSerializer(typeof(T));

                using (TextReader sr = new StringReader(strXml))
                {
                    return (T)ser.Deserialize(sr);
                }
            }
            catch (Exception exp)
            {
                LogManager.LogEx("DeSerialization error, InnerException: ", exp.InnerException);
                SmExceptionHandler.ProcessSmError(string.Format("An error occured while de-serializing object of type: {0}", typeof(T).ToString()), exp);
                return default(T);
            }
            catch
            {
                SmExceptionHandler.ProcessSmError(string.Format("An error occured while de-serializing object of type: {0}", typeof(T).ToString()));
                return default(T);
            }
            finally
            {
            }
        }
        #endregion

        #region Serialize/DeSerialize to Binary
        public static string SerializeBinary<T>(T obj)
        {
            try
            {
                //Use the BinaryFormatter which serializes the object to Binary
                BinaryFormatter serializer = new BinaryFormatter();
                MemoryStream memStream = new MemoryStream();
                serializer.Serialize(memStream, obj);

                //Convert memory Stream to Base64 String
                //using GZip Stream to compress the Base64String
                string stringObj = string.Empty;
                using (MemoryStream compressedStream = new MemoryStream())
                {
                    using (GZipStream compressStream = new GZipStream(compressedStream,
                        CompressionMode.Compress))
                    {
                        compressStream.Write(memStream.ToArray(), 0, (int)memStream.Length);
                        compressStream.Close();
                        stringObj = System.Convert.ToBase64String(compressedStream.ToArray());
                    }
                }

                return stringObj;
            }
            catch (Exception exp)
            {
                LogManager.LogEx("Binary serialization error, InnerException: ", exp.InnerException);
                SmExceptionHandler.ProcessSmError(string.Format("An error occured during binary serialization of object of type: {0}", typeof(T).ToString()), exp);
                return string.Empty;
            }
            finally
            {
            }
        }

        public static T DeSerializeBinary<T>(string strObj)
        {
            T obj = default(T);
            try
            {
                //Convert Object to ByteArray and 
                //use Base64.FromBase64String as we store the
                //serialized object as Base64String
                byte[] byteStream = System.Convert.FromBase64String(strObj);
                BinaryFormatter deserializer = new BinaryFormatter();
                deserializer.Binder = new SmTypeBinder();
                MemoryStream memStream = new MemoryStream();

                //Convert the Compressed stream to byte array for deserialize as GZip
                //stream will detect the uncompression with the header information
                using (MemoryStream compressedStream = new MemoryStream(byteStream))
                {
                    using (GZipStream compressStream = new GZipStream(compressedStream,
                        CompressionMode.Decompress))
                    {
                        //Read the compressed Bytes - This will uncompress the bytes
                        byte[] byteRead = new byte[4096];
                        int i32NumBytesRead = 0;
                        do
                        {
                            i32NumBytesRead = compressStream.Read(byteRead, 0, 4096);
                            if (i32NumBytesRead > 0)
                            {
                                // Write the Uncompressed Bytes
                                memStream.Write(byteRead, 0, i32NumBytesRead);
                            }
                        } while (i32NumBytesRead > 0);
                        
                        // Reset the Memory Stream Position
                        memStream.Position = 0;
                        obj = (T)deserializer.Deserialize(memStream);

                        return obj;
                    }
                }
            }
            catch (Exception exp)
            {
                LogManager.LogEx("Binary DeSerialization error, InnerException: ", exp.InnerException);
                SmExceptionHandler.ProcessSmError(string.Format("An error occured during binary de-serialization object of type: {0}", typeof(T).ToString()), exp);
                return default(T);
            }
            finally
            {
            }
        }
        #endregion

        /// <summary>
        /// Admits only this program's own types and lists of them, which SerializeBinary writes;
        /// any other type named in the data is refused before an object of it is created.
        /// </summary>
        private sealed class SmTypeBinder : SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                Type type = Type.GetType(typeName + ", " + assemblyName);
                Type held = (type != null && type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>)) ? type.GetGenericArguments()[0] : type;
                if (held == null || held.Assembly != typeof(SmSerializer).Assembly)
                    throw new SerializationException(string.Format("The type {0} is not expected in binary serialized data.", typeName));
                return type;
            }
        }
    }
}
