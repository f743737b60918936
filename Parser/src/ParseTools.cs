/*
 * Static regex helpers that pull single fields out of reference strings: the @number ids, the last
 * id, the text inside OverloadingParameters=[...], and the Name and Member values. Each extractor
 * returns an empty string when its pattern finds nothing, except getLastNodeFromInput.
 */
using System;
using System.Text.RegularExpressions;

namespace Parser
{
    public static class ParseTools
    {
        public static MatchCollection getAllIdsFromInput(string text)
        {
            string pattern = "@(\\d+)";
            MatchCollection matches = Regex.Matches(text, pattern);
            return matches;
        }

        public static string[] overloadedParse(string text)
        {
            // only parses the overloaded part
            string[] attachmentsResultPointer = text.Split(',');
            return attachmentsResultPointer;
        }

        public static string getLastNodeFromInput(string text)
        {
            string pattern = "@(\\d+)";
            MatchCollection matches = Regex.Matches(text, pattern);

           
                // With no @digits in the text, the index is -1 and this throws
                // ArgumentOutOfRangeException.
                return matches[matches.Count - 1].Groups[1].ToString();
            
            
        }

        public static string extractOverloadedPart(string text)
        {
            // The greedy prefix selects the last OverloadingParameters=[ in the text, and the lazy
            // group stops at the first "]" after it.
            string pattern = ".*OverloadingParameters=\\[(.*?)\\]";
            Match match = Regex.Match(text, pattern);
            return match.Groups[1].ToString();
        }

        public static string extractName(string text)
        {
            // \w+ stops at the first non-word character, so "Name=Foo.Bar" gives "Foo".
            string pattern = "Name=(\\w+)";
            Match match = Regex.Match(text, pattern);
            return match.Groups[1].ToString();
        }

        public static string extractMember(string text)
        {
            // "Member=Foo" gives "Foo", while "Member=(a,b)" gives "a,b".
            string pattern = @"Member=(?:(\w+)|(?:\((.*?)\)))";
            Match match = Regex.Match(text, pattern);

            // For a parenthesised member the text is in group 2.
            return match.Groups[1].Success ? match.Groups[1].ToString() : match.Groups[2].ToString();

        }

    }
}
