using System.IO;

sealed class PayloadDecoder
{
	public static MemoryStream Decode(Stream input)
	{
		BinaryReader binaryReader = new BinaryReader(input);
		binaryReader.ReadBoolean();
		bool compressed = binaryReader.ReadBoolean();
		int headerLength = binaryReader.ReadUInt16();
		byte[] header = new byte[headerLength];
		binaryReader.Read(header, 0, headerLength);
		byte[] key = new byte[4];
		binaryReader.Read(key, 0, 4);
		for (int i = 0; i < headerLength; i++)
		{
			header[i] = (byte)(header[i] ^ key[i % 4]);
		}
		new BinaryReader(new MemoryStream(header, false)).ReadString();
		MemoryStream memoryStream = new MemoryStream();
		if (compressed)
		{
			DeflateDecompressor.CopyStream(binaryReader.BaseStream, memoryStream);
		}
		else
		{
			CopyStream(binaryReader.BaseStream, memoryStream);
		}
		memoryStream.Position = 0L;
		return memoryStream;
	}
	private static void CopyStream(Stream source, Stream destination)
	{
		byte[] array = new byte[4096];
		while (true)
		{
			int num = source.Read(array, 0, array.Length);
			if (num <= 0)
			{
				break;
			}
			destination.Write(array, 0, num);
		}
	}
}
