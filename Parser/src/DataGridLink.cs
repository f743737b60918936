/*
 * Carries one row for the links grid: the link id, both endpoints' node ids, labels and full
 * paths, plus processed and difference flags.
 */
using System;

namespace Parser
{
    public class DataGridLink
    {
        public int sourceId { get; set; }
        public int targetId { get; set; }
        public String sourceNodeLabel { get; set; }
        public String sourceFullPath { get; set; }
        public String targetNodeLabel { get; set; }
        public String targetFullPath { get; set; }
        public int linkId { get; set; }
        public bool isProcessed { get; set; }
        public bool different { get; set; }
    }
}
