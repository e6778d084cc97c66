using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace CommonUtility
{
    public class ListDeepCopy
    {
        /// <summary>A copy of the list that shares nothing with it, lists inside its items included.</summary>
        public List<T> Clone<T>(List<T> list)
        {
            using (var stream = new MemoryStream())
            {
                var formatter = new BinaryFormatter();
                formatter.Serialize(stream, list);
                stream.Position = 0;
                return (List<T>)formatter.Deserialize(stream);
            }
        }
    }
}
