using System.Text;

internal sealed class TaggedItem : ItemBase
{
    private int _limit;

    public int GetLimit()
    {
        return _limit;
    }

    public TaggedItem(ItemSource source, int limit) : base(source)
    {
        _limit = limit;
    }

    public override int ItemKind
    {
        get { return 3; }
    }

    public override string DisplayName
    {
        get { return string.Concat(base.DisplayName, FormatLimit()); }
    }

    public override string FullDisplayName
    {
        get { return string.Concat(base.DisplayName, FormatLimit(), EncodedStrings.Decode("", 61725), Label.GetValue()); }
    }

    private string FormatLimit()
    {
        StringBuilder builder = new StringBuilder();
        builder.Append(EncodedStrings.Decode("", 62316));
        for (int index = 0; index < _limit; index++)
        {
            if (index < _limit - 1)
            {
                builder.Append(EncodedStrings.Decode("", 62708));
            }
        }
        builder.Append(EncodedStrings.Decode("", 62608));
        return builder.ToString();
    }
}
