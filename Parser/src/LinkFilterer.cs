/*
 * Reduces raw link fields to short values. filterSourceOrTargetField takes the first run of
 * digits, so "@12.Foo3" gives "12", or an empty string if there are none. filterCategory maps null
 * to "N/A" and cuts a CodeSchema_ category after its first underscore, so "CodeSchema_Calls" gives
 * "Calls".
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;

namespace Parser
{
    public static class LinkFilterer
    {
        public static string filterSourceOrTargetField(string idField)
        {
            string Pattern = @".*?(\d+).*?";
            Match match = Regex.Match(idField, Pattern);

            return match.Groups[1].ToString();
        }

        public static string filterCategory(string category)
        {
            if (category == null)
            {
                return "N/A";
            }
            else
            {
                if (!category.Contains("CodeSchema_"))
                {
                    return category;
                }
                else
                {
                    // \w also matches underscores and digits, so everything after the first
                    // underscore up to the first other character is kept.
                    string Pattern = @".*?_(\w+).*";
                    Match match = Regex.Match(category, Pattern);

                    return match.Groups[1].ToString();
                }
            }


        }
    }
}
