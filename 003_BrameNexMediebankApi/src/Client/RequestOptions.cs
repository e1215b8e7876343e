using System.Collections.Generic;
using System.IO;

namespace BrameNex.Mediebank.Client
{
    /// <summary>
    /// The parts of one request, filled in by the API classes and sent by ApiClient.
    /// </summary>
    public class RequestOptions
    {
        public Dictionary<string, string> PathParameters { get; set; } = new Dictionary<string, string>();

        public Multimap<string, string> QueryParameters { get; set; } = new Multimap<string, string>();

        public Multimap<string, string> HeaderParameters { get; set; } = new Multimap<string, string>();

        public Dictionary<string, string> FormParameters { get; set; } = new Dictionary<string, string>();

        public Multimap<string, Stream> FileParameters { get; set; } = new Multimap<string, Stream>();

        public string Operation { get; set; }

        public int OperationIndex { get; set; }
    }

    /// <summary>
    /// A dictionary that holds a list of values under each key.
    /// </summary>
    public class Multimap<TKey, TValue> : Dictionary<TKey, IList<TValue>>
    {
        public void Add(TKey key, TValue value)
        {
            if (!TryGetValue(key, out IList<TValue> list))
                base.Add(key, list = new List<TValue>());
            list.Add(value);
        }

        public void Add(Multimap<TKey, TValue> other)
        {
            foreach (var pair in other)
                foreach (TValue value in pair.Value)
                    Add(pair.Key, value);
        }
    }
}
