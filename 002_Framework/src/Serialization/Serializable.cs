/*
 * Lets an object write itself into SerializationInfo under a name, and read itself back.
 */
using System.Runtime.Serialization;

namespace Framework.Serialization
{
	public interface Serializable
	{
		void Serialize(SerializationInfo info, string name);
		void DeSerialize(SerializationInfo info, string name);
	}
}
