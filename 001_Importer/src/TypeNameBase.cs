// The base of the obfuscator's type names (TypeSpec) and the assembly part of a name (StringHolder), which
// Migrated_from_secure_deserialize.cs uses and no file of the first commit holds: only the members it calls.

internal class TypeNameBase
{
    public TypeNameBase(string name)
    {
        Name = name;
    }

    public virtual string Name { get; set; }
}

internal sealed class StringHolder
{
    private string text;

    public string GetText()
    {
        return text;
    }
}
