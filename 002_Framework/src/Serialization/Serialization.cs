/*
 * Writes an object graph to a file and reads it back, using the binary formatter by default or the
 * SOAP formatter. All four public methods delegate to two private helpers that take the formatter
 * as a parameter.
 */
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.Serialization.Formatters.Soap;

namespace Framework.Serialization {
	public class Serialization {
		public static void Serialize (object o, string fileName)
		{
			Serialize (o, fileName, new BinaryFormatter ());
		}

		public static object DeSerialize (string fileName)
		{
			return DeSerialize (fileName, new BinaryFormatter ());
		}

		public static void SoapSerialize(object o, string fileName)
		{
			Serialize (o, fileName, new SoapFormatter());
		}

		public static object SoapDeSerialize (string fileName)
		{
			return DeSerialize (fileName, new SoapFormatter ());
		}

		private static void Serialize (object o, string fileName, IFormatter formatter)
		{
			// The graph is fully serialized into memory first, so a formatter failure throws
			// before the target file is created or truncated.
			using(MemoryStream stream = new MemoryStream())
			{
				formatter.Serialize (stream, o);
				using(Stream output = new FileStream(fileName, FileMode.Create))
				{
					stream.WriteTo (output);
				}
			}
		}

		private static object DeSerialize (string fileName, IFormatter formatter)
		{
			using(Stream input = new FileStream (fileName, FileMode.Open))
			{
				return formatter.Deserialize (input);
			}
		}
	}
}
