// Stand-in for Microsoft.VisualBasic.FileIO.TextFieldParser (Microsoft.VisualBasic.dll), which this machine's Mono lacks.
// Only the members ZaisekiCalcManager calls: reads a delimited text file line by line (no quoted fields).
using System;
using System.IO;
using System.Text;

namespace Microsoft.VisualBasic.FileIO
{
    public enum FieldType
    {
        Delimited,
        FixedWidth,
    }

    public class TextFieldParser
    {
        private readonly StreamReader reader;
        private string[] delimiters;

        public TextFieldParser(string path, Encoding encoding)
        {
            reader = new StreamReader(path, encoding);
        }

        public FieldType TextFieldType { get; set; }

        public bool EndOfData
        {
            get { return reader.Peek() < 0; }
        }

        public void SetDelimiters(params string[] delimiters)
        {
            this.delimiters = delimiters;
        }

        public string[] ReadFields()
        {
            return reader.ReadLine().Split(delimiters, StringSplitOptions.None);
        }
    }
}
