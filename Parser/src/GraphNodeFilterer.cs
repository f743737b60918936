/*
 * Pulls parts out of id and category strings with regular expressions.
 */
using System.Text.RegularExpressions;

namespace Parser
{
    public static class GraphNodeFilterer
    {
        public static string filterIdField(string idField)
        {
            // Returns the first run of digits, so "node_42x" gives "42". A string with no digits
            // gives "".
            string regx = ".*?(\\d+).*?";
            Match m = Regex.Match(idField, regx);
            return m.Groups[1].ToString();

        }

        public static string filterCategory(string categoryField)
        {
            // Returns the word text after the first underscore, so "a_b_c" gives "b_c".
            string regx = ".*?_(\\w+)";
            Match m = Regex.Match(categoryField, regx);
            return m.Groups[1].ToString();
        }
    }
}
