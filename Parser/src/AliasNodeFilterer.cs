/*
 * Static helpers each run one regex match over an id, path or URI string and return one capture
 * group's text, or an empty string when nothing matches.
 */
using System;
using System.Text.RegularExpressions;

namespace Parser
{
    public static class AliasNodeFilterer
    {
        public static String getCategoryFromId(String id)
        {
            // Takes the earliest letter run directly before an '=', so "ns:abc=x" gives "abc".
            String idPattern = ".*?([A-Za-z]+)=.*";

            Match idMatch = Regex.Match(id, idPattern, RegexOptions.None);

            return idMatch.Groups[1].ToString();
        }
        public static String filterIdField(String idField)
        {
            // Takes the first digit run, so "node@123)" gives "123".
            String idPattern = ".*?(\\d+).*?";

            Match idMatch = Regex.Match(idField, idPattern, RegexOptions.None);

            return idMatch.Groups[1].ToString();
        }
        public static String getLastIdFromIdField(String idField)
        {
            // Only digits after an '@' that end the string with ')' count, so "M(x@7@42)" gives
            // "42".
            String idPattern = "@(\\d+)\\)$";

            Match idMatch = Regex.Match(idField, idPattern, RegexOptions.None);

            return idMatch.Groups[1].ToString();
        }
        public static String getNameFromPath(String path)
        {
            // The greedy prefix reaches the last slash or backslash, so "C:\dir/file.cs" gives
            // "file.cs".
            String namePattern = ".*(?:\\\\|\\/)(.*)";

            Match nameMatch = Regex.Match(path, namePattern, RegexOptions.None);
            return nameMatch.Groups[1].ToString();
        }
        //I AM FILTERTING THE URIS TOWARDS THIS FORM SO THAT IT'LL BE EASIER TO FILTER THE OPERATION NAME. 
        //FORM IS: a=Method(XXX)
        //I NEED TO FILTER THE XXX
        public static String getPathFromUri(String uri)
        {
             // The lazy group stops at the first ')' after the first '('.
             String pathPattern = "\\((.*?)\\)";
            Match nameMatch = Regex.Match(uri, pathPattern, RegexOptions.None);
            return nameMatch.Groups[1].ToString();
        }

        public static String getLabelFromId(String id)
        {
            // Group 2 is the text after the first word-then-'=' pair, so "cat=Label" gives
            // "Label".
            String labelPattern = "(\\w+)=(.*)";
            Match labelMatch = Regex.Match(id, labelPattern, RegexOptions.None);
            return labelMatch.Groups[2].ToString();
        }


        
    }
}
