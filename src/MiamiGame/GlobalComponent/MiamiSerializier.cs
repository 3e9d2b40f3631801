/*
 * Converts objects to and from JSON text with FullSerializer, making a new fsSerializer on each
 * call. The fsResult values are not checked, and deserialization starts from default(T).
 */
using System;
using FullSerializer;
using UnityEngine;


namespace MiamiGame.GlobalComponent
{
    public class MiamiSerializier
    {
        public static string JSONSerialize(object obj)
        {
            fsSerializer serializer = new fsSerializer();     
            fsData data;
            serializer.TrySerialize(obj, out data);
            return data.ToString();
        }

        public static object JSONDeserialize(string str)
        {
            // Deserializes as System.Object, so FullSerializer picks the runtime type from the
            // data.
            return JSONDeserialize<System.Object>(str);
        }

        public static T JSONDeserialize<T>(string str)
        {
            fsData data = fsJsonParser.Parse(str);
            fsSerializer deserializer = new fsSerializer();
            T rez = default(T);
            deserializer.TryDeserialize(data, ref rez);
            
            return rez;
        }
    }
}
