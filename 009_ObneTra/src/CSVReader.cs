using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace ObneTra
{
    /// <summary>
    /// Reads a comma-separated file one record at a time. A field may be enclosed in double
    /// quotes; inside quotes a comma or a line break is part of the value and a doubled quote
    /// stands for one quote. Spaces around a quoted field are dropped, unquoted fields are kept
    /// as they are.
    /// </summary>
    public class CSVReader : IDisposable
    {
        private TextReader reader;

        public CSVReader(string path)
        {
            reader = new StreamReader(path, Encoding.UTF8, true);
        }

        /// <summary>
        /// Returns the fields of the next record, or null at the end of the file. Throws
        /// CSVReaderException when the file ends inside a quoted field.
        /// </summary>
        public string[] GetCSVLine()
        {
            string line = reader.ReadLine();
            if (line == null) return null;
            List<string> fields = new List<string>();
            StringBuilder field = new StringBuilder();
            bool inQuotes = false, quoted = false;
            int i = 0;
            while (true)
            {
                if (i >= line.Length)
                {
                    if (!inQuotes) break;
                    // A quoted field goes on over the line break.
                    line = reader.ReadLine();
                    if (line == null) throw new CSVReaderException("Unterminated quoted field at the end of the file");
                    field.Append('\n');
                    i = 0;
                    continue;
                }
                char c = line[i++];
                if (inQuotes)
                {
                    if (c != '"') field.Append(c);
                    else if (i < line.Length && line[i] == '"') { field.Append('"'); i++; }
                    else inQuotes = false;
                }
                else if (c == ',')
                {
                    fields.Add(field.ToString());
                    field.Length = 0;
                    quoted = false;
                }
                else if (c == '"' && field.ToString().Trim().Length == 0 && !quoted)
                {
                    field.Length = 0;
                    inQuotes = quoted = true;
                }
                else if (!(quoted && char.IsWhiteSpace(c)))
                {
                    field.Append(c);
                }
            }
            fields.Add(field.ToString());
            return fields.ToArray();
        }

        public void Dispose()
        {
            if (reader != null)
            {
                reader.Dispose();
                reader = null;
            }
        }
    }
}
