using System;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;

internal sealed class ResourceTables
{
    private delegate String NameProvider();

    private class ArrayStore
    {
        private static readonly NameProvider nameProvider;
        internal static readonly ArrayStore Instance;

        internal Int32[] Ints;
        internal Int64[] Longs;
        internal Single[] Floats;
        internal Double[] Doubles;

        static ArrayStore()
        {
            nameProvider = new NameProvider(DecodeResourceName);
            Instance = new ArrayStore();
        }

        private ArrayStore()
        {
            Stream stream = PayloadDecoder.Decode(Assembly.GetExecutingAssembly().GetManifestResourceStream(nameProvider()));
            ReadByteToInt(stream);
        }

        private void ReadByteToInt(Stream stream)
        {
            Int32 count;
            BinaryReader binaryReader = new BinaryReader(stream);
            count = binaryReader.ReadInt32() ^ 511586949;
            if (count > 0)
            {
                Int32[] numArray = new Int32[count];
                Ints = numArray;
                while (--count >= 0) numArray[count] = binaryReader.ReadInt32() ^ 620349949;
            }
            count = binaryReader.ReadInt32() ^ 2129841943;
            if (count > 0)
            {
                Longs = new Int64[count];
                while (--count >= 0) Longs[count] = binaryReader.ReadInt64() ^ 1482463903;
            }
            count = binaryReader.ReadInt32() ^ 1366530932;
            if (count > 0)
            {
                Floats = new Single[count];
                while (--count >= 0) Floats[count] = binaryReader.ReadSingle();
            }
            count = binaryReader.ReadInt32() ^ 1556127202;
            if (count > 0)
            {
                Doubles = new Double[count];
                while (--count >= 0) Doubles[count] = binaryReader.ReadDouble();
            }
        }

        internal static Array Deserialize(Byte[] data)
        {
            MemoryStream memoryStream = new MemoryStream(data);
            BinaryFormatter binaryFormatter = new BinaryFormatter();
            Stream stream = PayloadDecoder.Decode(memoryStream);
            try
            {
                Array result = (Array) binaryFormatter.Deserialize(stream);
                return result;
            }
            finally
            {
                if (stream != null) ((IDisposable) stream).Dispose();
            }
        }
    }

    public static Int32 GetInt(Int32 index) => ArrayStore.Instance.Ints[index];

    public static Int64 GetLong(Int32 index) => ArrayStore.Instance.Longs[index];

    public static Single GetFloat(Int32 index) => ArrayStore.Instance.Floats[index];

    public static Double GetDouble(Int32 index) => ArrayStore.Instance.Doubles[index];

    public static Array GetArray(Byte[] data) => ArrayStore.Deserialize(data);

    public static String DecodeResourceName()
    {
        Char[] chars = "\u0016\u0008\u000C#".ToCharArray();
        for (Int32 upper = chars.Length - 1; upper >= 0; upper--)
        {
            chars[upper] = (Char)(chars[upper] ^ 103);
        }
        return new String(chars);
    }
}

/// <summary>The constant pool under the names Walker calls it by.</summary>
internal static class ResourceArrays
{
    public static Int32 GetInt32(Int32 index) => ResourceTables.GetInt(index);

    public static Single GetSingle(Int32 index) => ResourceTables.GetFloat(index);

    public static Double GetDouble(Int32 index) => ResourceTables.GetDouble(index);
}
