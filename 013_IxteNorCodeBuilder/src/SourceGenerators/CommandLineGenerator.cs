using System.Collections.Generic;
using System.Text;

namespace IxteNor.CodeBuilder.SourceGenerators
{
    /// <summary>
    /// Writes the command line of the SDK's console converter on one line: the exe name first
    /// (the Execute button cuts it off and passes the rest as arguments), then the job switch
    /// (--solid, --compound or --standalone for a conversion, --thumbnails, --scan), the quoted
    /// input and output (a scan has no output), then every non-default key that has a
    /// command-line form and belongs to the job (KeyOwner).
    /// </summary>
    public class CommandLineGenerator
    {
        public string Generate(Dictionary<KeyName, ConversionKey> keys, string source, string dest, ProcessType processType, Mode mode)
        {
            StringBuilder sb = new StringBuilder(Constants.Strings.IXTENOR_FILE_NAME);

            switch (processType)
            {
                case ProcessType.Thumbnails:
                    sb.Append(" --thumbnails");
                    break;
                case ProcessType.Scan:
                    sb.Append(" --scan");
                    break;
                default:
                    sb.Append(" --").Append(mode.ToString().ToLower());
                    break;
            }

            sb.Append(' ').Append(Quote(source));
            if (processType != ProcessType.Scan)
            {
                sb.Append(' ').Append(Quote(dest));
            }

            // ProcessType and KeyOwner list their members in the same order.
            KeyOwner owner = (KeyOwner)processType;
            foreach (KeyValuePair<KeyName, ConversionKey> pair in keys)
            {
                ConversionKey key = pair.Value;
                if (key.IsDefault || key.KeyOwner != owner || (key.SourceTarget & Source.CommandLine) != Source.CommandLine || key.Key == "--")
                {
                    continue;
                }
                sb.Append(' ').Append(key.Key);
                if (key.Value.Length > 0)
                {
                    sb.Append(' ').Append(key.Value.StartsWith("\"") ? key.Value : Quote(key.Value));
                }
            }

            return sb.ToString();
        }

        /// <summary>
        /// Values that are empty or hold spaces or quotes are put in double quotes.
        /// </summary>
        private static string Quote(string value)
        {
            value = value ?? "";
            if (value.Length > 0 && value.IndexOfAny(new[] { ' ', '\t', '"' }) < 0)
            {
                return value;
            }
            return "\"" + value.Replace("\"", "\\\"") + "\"";
        }
    }
}
