/*
 * Helpers that split delimited text on one character and return the first segment containing a
 * search key, optionally with given substrings removed from it.
 */
namespace ZENVONO.UTILLIB
{
    public class StringHelpers
    {
        public static string[] GetSplitArray(string inputstring, char charDelimiter)
        {
            char[] delimiterChars = {charDelimiter};
            // Split on a single char keeps empty segments, so "a;;b" split on ';' gives three
            // elements with the middle one empty.
            return inputstring.Split(delimiterChars);
        }


        //-----------------------
        public static string GetItemFromList(string SourceText, char Delimiter, string strSearchKey)
        {
            string result = "";
            string[] OutputStringArray;
            OutputStringArray = ZENVONO.UTILLIB.StringHelpers.GetSplitArray(SourceText, Delimiter);

            if (OutputStringArray != null)
            {
                foreach (string s in OutputStringArray)
                {
                    // Contains is a case-sensitive substring test, so the key can match anywhere
                    // in a segment. For example, "a=1;b=2" with ';' and "b=" returns "b=2"; when
                    // no segment matches, the result is "".
                    if (s.Contains(strSearchKey))
                    {
                        result = s;
                        break;
                    }
                }

            }

            return result;
        }


        //-----------------------
        public static string GetItemFromList(string SourceText, char Delimiter, string strSearchKey, string[] RemoveFromString)
        {
            string result = "";
            string[] OutputStringArray;
            OutputStringArray = ZENVONO.UTILLIB.StringHelpers.GetSplitArray(SourceText, Delimiter);

            if (OutputStringArray != null)
            {
                foreach (string s in OutputStringArray)
                {
                    if (s.Contains(strSearchKey))
                    {
                        string temp = s;
                        foreach (string RemovalString in RemoveFromString)
                        {
                            // Each removal string is applied in array order to the matched segment
                            // only; continuing the example, removing "b=" turns "b=2" into "2".
                            temp = temp.Replace(RemovalString, "");
                        }
                        result = temp;
                        break;
                    }

                }

            }

            return result;
        }



    }
}
