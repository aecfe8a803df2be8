/*
 * Two subclasses of am fix a width and build their names from the base display name plus decoded
 * text. TypeResolver maps TypeNode names to runtime types, and StringDecoder XORs each character
 * of a string with a key. A static constructor hooks AssemblyResolve so that requests for this
 * assembly's own full name are answered with it.
 */
using System;
using System.Reflection;

internal sealed class NarrowTypeNameSource : am
{
	public NarrowTypeNameSource(ak node) : base(node)
	{
	}

	public override int Width
	{
		get
		{
			return 2;
		}
	}

	public override string DisplayName
	{
		get
		{
			return string.Concat(base.DisplayName, StringDecoder.Decode("", 60066));
		}
	}

	public override string FullName
	{
		get
		{
			return string.Concat(base.DisplayName, StringDecoder.Decode("", 58836), fef.GetText());
		}
	}
}

internal sealed class WideTypeNameSource : am
{
	public WideTypeNameSource(ak node) : base(node)
	{
	}

	public override int Width
	{
		get
		{
			return 4;
		}
	}

	public override string DisplayName
	{
		get
		{
			return string.Concat(base.DisplayName, StringDecoder.Decode("", 61809));
		}
	}

	public override string FullName
	{
		get
		{
			return string.Concat(base.DisplayName, StringDecoder.Decode("", 62760), fef.GetText());
		}
	}
}

internal sealed class TypeResolver
{
	static TypeResolver()
	{
		// The static constructor runs before the first use of ResolveType, so the handler is
		// always in place for those lookups.
		AppDomain.CurrentDomain.AssemblyResolve += TypeResolver.OnAssemblyResolve;
	}

	internal static Type ResolveType(TypeNode node)
	{
		Type type = Type.GetType(node.FullName);
		if (type == null)
		{
			type = Type.GetType(node.DisplayName);
			// When both lookups fail, the result is null only if DisplayName equals this one
			// decoded value; otherwise an exception is thrown.
			if (type == null && node.DisplayName != StringDecoder.Decode("", 63726))
			{
				throw new InvalidOperationException(string.Format(StringDecoder.Decode("", 61654), node.FullName));
			}
		}
		return type;
	}

	internal static Type[] ResolveTypes(TypeNode[] nodes)
	{
		Type[] array = new Type[nodes.Length];
		for (int i = 0; i < nodes.Length; i++)
		{
			array[i] = TypeResolver.ResolveType(nodes[i]);
		}
		return array;
	}

	private static Assembly OnAssemblyResolve(object sender, ResolveEventArgs e)
	{
		Assembly assembly = typeof(TypeResolver).Assembly;
		if (e.Name == assembly.FullName)
		{
			return assembly;
		}
		// Returning null leaves any other name to the other handlers or the normal load failure.
		return null;
	}
}

internal sealed class StringDecoder
{
	public static string Decode(string text, int key)
	{
		return StringDecoder.XorDecoder.Instance.XorString(text, key);
	}

	private sealed class XorDecoder
	{
		private XorDecoder()
		{
		}

		public string XorString(string text, int key)
		{
			char[] array = text.ToCharArray();
			for (int i = text.Length - 1; i >= 0; i--)
			{
				// The cast keeps only the low 16 bits of the XOR, and each character is
				// independent, so the backward loop order does not change the result.
				array[i] = (char)(array[i] ^ key);
			}
			return new string(array);
		}

		public static readonly XorDecoder Instance = new XorDecoder();
	}
}
