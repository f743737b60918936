/*
 * Holds one node row's label, type, table type and visibility flag.
 */
using System;

namespace Parser
{
    public class DatabaseNodeRow
    {
        public String label { get; set; }
        public String type { get; set; }
        public String tableType { get; set; }
        public Boolean visibility { get; set; }
    }
}
