/*
 * Static helpers that turn a serializable object into bytes with BinaryFormatter and rebuild an
 * object from a SqlBinary value holding such bytes. Each method works in its own MemoryStream,
 * closed in finally.
 */
namespace Admin
{
    using System;
    using System.Data.SqlTypes;
    using System.IO;
    using System.Runtime.Serialization.Formatters.Binary;
    
    public class SerializationHelper
    {
        /// <summary>
        /// Private so the class is used only through its static methods.
        /// </summary>
        private SerializationHelper()
        {

        }

        public static byte[] ObjectToByteArray(Object objectToConvert)
        {
            MemoryStream memoryStream = new MemoryStream();

            try        
            {
                BinaryFormatter binaryFormatter = new BinaryFormatter();    
                // The whole object graph must be serializable; otherwise a SerializationException
                // reaches the caller.
                binaryFormatter.Serialize(memoryStream, objectToConvert);
                memoryStream.Seek(0, System.IO.SeekOrigin.Begin);
                return memoryStream.ToArray();
            }
            catch(System.Runtime.Serialization.SerializationException e)
            {
                throw e;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally            
            {
                memoryStream.Close();
            }
        }

        public static Object ByteArrayToObject(SqlBinary sqlBinary)
        {
            MemoryStream memoryStream = new MemoryStream();
            
            try
            {
                // A SQL NULL gives back null instead of throwing.
                byte[] content = sqlBinary.IsNull ? null : sqlBinary.Value;
                if (content == null)
                {
                    return null;
                }

                memoryStream.Write(content, 0, content.Length);
                memoryStream.Seek(0, System.IO.SeekOrigin.Begin);
                BinaryFormatter binaryFormatter = new BinaryFormatter();  
                // The caller must cast the result to the type that was serialized.
                Object objectToConvert = binaryFormatter.Deserialize(memoryStream);
                return objectToConvert;
            }
            catch (System.Runtime.Serialization.SerializationException ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                memoryStream.Close();
            }
        }
    }
}
