using System;
using System.IO;
using System.Reflection;
using System.Threading;

internal sealed class AssemblyResolver
{
    private static Assembly loadedAssembly;
    private static readonly Object syncRoot;
    private static Int32 registered;
    private static String[] assemblyNames;
    private static NameDecoder keyDecoder;

    static AssemblyResolver()
    {
        syncRoot = new Object();
        keyDecoder = new NameDecoder(DecodeKey);
    }

    public static void RegisterResolver()
    {
        if (registered == 0)
        {
            try
            {
                Monitor.Enter(syncRoot);
                if (registered == 0)
                {
                    AppDomain.CurrentDomain.ResourceResolve += new ResolveEventHandler(OnResourceResolve);
                    registered = 1;
                }
            }
            finally
            {
                Monitor.Exit(syncRoot);
            }
        }
    }

    public static String DecodeKey(Int32 param0)
    {
        Char[] chars = "XxLr".ToCharArray();
        for (Int32 upper = chars.Length - 1; upper >= 0; upper--)
        {
            chars[upper] = (Char)(chars[upper] ^ '\x6c' ^ param0);
        }
        return new String(chars);
    }

    public static Assembly OnResourceResolve(Object o, ResolveEventArgs resolveEventArgs)
    {
        return FindAssembly(resolveEventArgs.Name);
    }

    private static Assembly FindAssembly(String name)
    {
        if (assemblyNames != null)
        {
            Int32 index = 0;
            while (index < assemblyNames.Length)
            {
                if (name == assemblyNames[index])
                {
                    return loadedAssembly;
                }
                index++;
            }
            return null;
        }
        lock (syncRoot)
        {
            try
            {
                if (assemblyNames == null)
                {
                    Stream resource = typeof(AssemblyResolver).Assembly.GetManifestResourceStream(keyDecoder(112));
                    if (resource != null)
                    {
                        loadedAssembly = LoadAssembly(resource);
                    }
                }
            }
            catch
            {
            }
        }
        if (assemblyNames == null)
        {
            return null;
        }
        String[] resources = assemblyNames;
        for (Int32 i = 0; i < resources.Length; i++)
        {
            String s = resources[i];
            if (name == s)
            {
                return loadedAssembly;
            }
        }
        return null;
    }

    private static Assembly LoadAssembly(Stream stream)
    {
        BinaryReader binaryReader = new BinaryReader(PayloadDecoder.Decode(stream));
        Int32 count = binaryReader.ReadInt32() ^ 125135690;
        String[] resources = new String[count];
        for (Int32 i = 0; i < count; i++)
        {
            String encoded = binaryReader.ReadString();
            Char[] chars = new Char[encoded.Length];
            for (Int32 j = 0; j < chars.Length; j++)
            {
                chars[j] = (Char)(encoded[j] ^ 3933);
            }
            resources[i] = new String(chars);
        }
        assemblyNames = resources;
        Int32 length = binaryReader.ReadInt32() ^ 308818179;
        Byte[] buffer = new Byte[length];
        binaryReader.Read(buffer, 0, length);
        return Assembly.Load(buffer);
    }

    private delegate String NameDecoder(Int32 key);
}
