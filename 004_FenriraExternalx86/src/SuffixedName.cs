using System.Text;

internal sealed class SuffixedName : NodeBase
{
    private int count;
    public int GetCount() => 
        this.count;

    public SuffixedName(Node node, int count) : base(node)
    {
        this.count = count;
    }

    public override int MaxDepth =>
        3;

    public override string Text =>
        (base.Text + this.BuildSuffix());

    public override string FullText =>
        ((base.Text + this.BuildSuffix()) + "\t" + ur.GetText());

    private string BuildSuffix()
    {
        StringBuilder builder = new StringBuilder();
        builder.Append(Strings.jc("", 62316));
        for (int i = 0; i < this.count; i++)
        {
            if (i < (this.count - 1))
            {
                builder.Append(Strings.jc("", 62708));
            }
        }
        builder.Append(Strings.jc("", 62608));
        return builder.ToString();
    }
}
