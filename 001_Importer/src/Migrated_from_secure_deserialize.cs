/*
 * Selects reflection members by exact type equality and turns textual type descriptions into
 * runtime types. ReflectionBinder is a custom Binder that holds a required return type and
 * optional generic arguments, and it picks the first candidate whose parameter types equal the
 * supplied types or argument types exactly. TypeSpec holds a type name with an assembly reference
 * and a Kind code. Its wrappers forward to an inner spec and add a suffix to the name.
 * TypeResolver passes a spec's names to Type.GetType, and StringTable produces every literal text
 * by XOR-ing characters with a key.
 */
using System;
using System.Reflection;

internal sealed class ReflectionBinder : Binder
{
    private Type returnType;

    /// <summary>
    /// Used only when hasGenericArguments is set. SelectMethod then closes each generic definition
    /// over these types.
    /// </summary>
    private Type[] genericArguments;

    private bool hasGenericArguments;

    public ReflectionBinder(Type returnType) => this.returnType = returnType;

    public ReflectionBinder(Type returnType, Type[] genericArguments)
    {
        this.returnType = returnType;
        this.genericArguments = genericArguments;
        // A null array and an empty array both leave the flag false, so only non-generic methods
        // can be chosen.
        hasGenericArguments = genericArguments != null && genericArguments.Length > 0;
    }

    /// <summary>
    /// Returns the first entry for which field.GetType() equals value.GetType(), or null if none
    /// does. The value must be non-null because GetType is called on it.
    /// </summary>
    public override FieldInfo BindToField(BindingFlags bindingAttr, FieldInfo[] match, object value, System.Globalization.CultureInfo culture)
    {
        for (int i = 0; i < match.Length; i++)
        {
            FieldInfo field = match[i];
            if (field.GetType().Equals(value.GetType()))
                return field;
        }

        return null;
    }

    /// <summary>
    /// The parameter types must equal the runtime types of args exactly. Unlike SelectMethod, this
    /// does not check the number of generic parameters and does not close a generic definition.
    /// state is always null and args are never reordered.
    /// </summary>
    public override MethodBase BindToMethod(BindingFlags bindingAttr, MethodBase[] match, ref object[] args, ParameterModifier[] modifiers, System.Globalization.CultureInfo culture, string[] names, out object state)
    {
        state = null;
        for (int i = 0; i < match.Length; i++)
        {
            MethodBase method = match[i];
            if (hasGenericArguments)
            {
                if (!method.IsGenericMethodDefinition)
                    continue;
            }
            else if (method.IsGenericMethodDefinition)
            {
                continue;
            }

            if (ParametersMatch(method.GetParameters(), args))
                return method;
        }

        return null;
    }

    /// <summary>
    /// The culture is ignored. Only InvalidCastException is turned into null, so a FormatException
    /// or OverflowException from Convert still propagates.
    /// </summary>
    public override object ChangeType(object value, Type type, System.Globalization.CultureInfo culture)
    {
        try
        {
            return Convert.ChangeType(value, type);
        }
        catch (InvalidCastException)
        {
            return null;
        }
    }

    /// <summary>
    /// Nothing to undo, since BindToMethod never reorders args.
    /// </summary>
    public override void ReorderArgumentArray(ref object[] args, object state)
    {
    }

    /// <summary>
    /// Example: with one generic argument of type int and returnType int, the method T M&lt;T&gt;()
    /// is closed to int M&lt;int&gt;() and its return type then matches. A generic definition with
    /// two type parameters is skipped before it is closed.
    /// </summary>
    public override MethodBase SelectMethod(BindingFlags bindingAttr, MethodBase[] match, Type[] types, ParameterModifier[] modifiers)
    {
        for (int i = 0; i < match.Length; i++)
        {
            MethodBase method = match[i];
            if (hasGenericArguments)
            {
                if (!method.IsGenericMethodDefinition || method.GetGenericArguments().Length != genericArguments.Length)
                    continue;
            }
            else if (method.IsGenericMethodDefinition)
            {
                continue;
            }

            MethodInfo methodInfo = method as MethodInfo;
            if (methodInfo != null)
            {
                if (hasGenericArguments)
                    method = methodInfo = methodInfo.MakeGenericMethod(genericArguments);
                if (!methodInfo.ReturnType.Equals(returnType))
                    continue;
            }

            if (TypesMatch(method.GetParameters(), types))
                return method;
        }

        return null;
    }

    /// <summary>
    /// The returnType parameter shadows the field. Here it is compared with property.GetType(), and
    /// the index types must match exactly in count and order.
    /// </summary>
    public override PropertyInfo SelectProperty(BindingFlags bindingAttr, PropertyInfo[] match, Type returnType, Type[] indexes, ParameterModifier[] modifiers)
    {
        for (int i = 0; i < match.Length; i++)
        {
            PropertyInfo property = match[i];
            if (property.GetType().Equals(returnType) && TypesMatch(property.GetIndexParameters(), indexes))
                return property;
        }

        return null;
    }

    /// <summary>
    /// Uses strict equality, so a derived type, a boxed conversion or a null argument does not
    /// match. A null argument throws, because GetType is called on it.
    /// </summary>
    private bool ParametersMatch(ParameterInfo[] parameters, object[] args)
    {
        if (parameters.Length != args.Length)
            return false;

        for (int i = 0; i < parameters.Length; i++)
        {
            if (!parameters[i].ParameterType.Equals(args[i].GetType()))
                return false;
        }

        return true;
    }

    private static bool TypesMatch(ParameterInfo[] parameters, Type[] types)
    {
        if (parameters.Length != types.Length)
            return false;

        for (int i = 0; i < parameters.Length; i++)
        {
            if (!parameters[i].ParameterType.Equals(types[i]))
                return false;
        }

        return true;
    }
}

internal sealed class ArrayTypeName : TypeSpecWrapper
{
    public ArrayTypeName(TypeSpec inner) : base(inner)
    {
    }

    /// <summary>
    /// TypeSpec defines predicates for Kind 0 (simple), 1 (nested) and 3 (by-ref). The values 2 and
    /// 4 used by these wrappers have no predicate.
    /// </summary>
    public override int Kind => 2;

    public override string Name => base.Name + StringTable.Decrypt("", 60066);

    /// <summary>
    /// Built from the inner spec's Name and AssemblyRef, not from the inner spec's FullName.
    /// </summary>
    public override string FullName => base.Name + StringTable.Decrypt("", 58836) + AssemblyRef.GetText();
}

internal sealed class PointerTypeName : TypeSpecWrapper
{
    public PointerTypeName(TypeSpec inner) : base(inner)
    {
    }

    public override int Kind => 4;

    public override string Name => base.Name + StringTable.Decrypt("", 61809);

    public override string FullName => base.Name + StringTable.Decrypt("", 62760) + AssemblyRef.GetText();
}

/// <summary>
/// Holds only mutable public fields and has no behaviour of its own.
/// </summary>
internal sealed class ParseState
{
    public int Offset;

    public int Length;

    public int Index;

    public int Depth;

    public int Flags;

    public TypeSpec Target;

    public int Mark;

    public ParseState()
    {
    }
}

internal class TypeSpec : TypeNameBase
{
    private StringHolder assemblyRef;

    private string fullName;

    /// <summary>
    /// Public and not referenced by the members of this class.
    /// </summary>
    public int Rank;

    public virtual int Kind => 0;

    public bool IsSimple() => Kind == 0;

    public bool IsByRef() => Kind == 3;

    public bool IsNested() => Kind == 1;

    public virtual StringHolder AssemblyRef
    {
        get => assemblyRef;

        set
        {
            assemblyRef = value;
        }
    }

    public virtual string FullName
    {
        get
        {
            // The value is cached on the first read, so later changes to Name or AssemblyRef are
            // not reflected. AssemblyRef must be non-null at that first read.
            if (fullName == null)
                fullName = base.Name + StringTable.Decrypt("", 61725) + AssemblyRef.GetText();

            return fullName;
        }
    }

    public TypeSpec(string name) : base(name)
    {
    }
}

internal sealed class TypeResolver
{
    /// <summary>
    /// Registers the handler once, when TypeResolver is first used.
    /// </summary>
    static TypeResolver() => AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(ResolveAssembly);

    /// <summary>
    /// Tries the full name and then the bare name. If both return null, it throws, except for one
    /// specific name, for which it returns null.
    /// </summary>
    internal static Type ResolveType(TypeSpec spec)
    {
        Type type = Type.GetType(spec.FullName);
        if (type == null)
        {
            type = Type.GetType(spec.Name);
            if (type == null && spec.Name != StringTable.Decrypt("", 63726))
                throw new InvalidOperationException(string.Format(StringTable.Decrypt("", 61654), (object)spec.FullName));
        }

        return type;
    }

    /// <summary>
    /// Maps the specs one-to-one and in order. The first spec that cannot be resolved throws, and
    /// no partial array is returned.
    /// </summary>
    internal static Type[] ResolveTypes(TypeSpec[] specs)
    {
        Type[] types = new Type[specs.Length];
        for (int i = 0; i < specs.Length; i++)
            types[i] = ResolveType(specs[i]);

        return types;
    }

    private static Assembly ResolveAssembly(object sender, ResolveEventArgs args)
    {
        Assembly assembly = typeof(TypeResolver).Assembly;
        // Only an exact full-name match returns this assembly. Any other request returns null and
        // is left to other handlers.
        if (args.Name == assembly.FullName)
            return assembly;

        return null;
    }
}

internal abstract class TypeSpecWrapper : TypeSpec
{
    private TypeSpec inner;

    public TypeSpec Inner() => inner;

    public override string Name
    {
        get => inner.Name;

        set
        {
            throw new NotSupportedException(StringTable.Decrypt("", 58333));
        }
    }

    public override string FullName => inner.FullName;

    public override StringHolder AssemblyRef
    {
        get => inner.AssemblyRef;

        set
        {
            inner.AssemblyRef = value;
        }
    }

    /// <summary>
    /// Passes an empty name to the base because Name, FullName and AssemblyRef all read the inner
    /// spec.
    /// </summary>
    internal TypeSpecWrapper(TypeSpec inner) : base(string.Empty) => this.inner = inner;
}

internal sealed class StringTable
{
    /// <summary>
    /// XOR is its own inverse, so encoding and decoding with the same key are the same operation.
    /// </summary>
    public static string Decrypt(string text, int key) => StringTable.XorDecoder.Instance.Decode(text, key);

    public StringTable()
    {
    }

    /// <summary>
    /// Exactly five inputs map to the distinct results 0 to 4. Any other value gives -1.
    /// </summary>
    internal static int ComputeMagic(int value)
    {
        switch (value)
        {
            case 94:
                return 0;
            case 99:
                return 4;
            case 102:
                return 1;
            case 104:
                return 2;
            case 105:
                return 3;
            default:
                return -1;
        }
    }

    private sealed class XorDecoder
    {
        private XorDecoder()
        {
        }

        /// <summary>
        /// The int result of the XOR is cast to char, so only the low 16 bits of the key take
        /// effect. For example, 'A' (65) XOR 1 gives '@' (64).
        /// </summary>
        public string Decode(string text, int key)
        {
            char[] chars = text.ToCharArray();
            for (int i = text.Length - 1; i >= 0; i--)
                chars[i] = (char)(chars[i] ^ key);

            return new string(chars);
        }

        public static readonly XorDecoder Instance = new XorDecoder();
    }
}
