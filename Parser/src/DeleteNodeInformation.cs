/*
 * Holds the id and table name that identify a record to delete.
 */
using System;

namespace Parser
{
    public class DeleteNodeInformation
    {
        public DeleteNodeInformation() { }
        public int id { get; set; }
        public String tableName { get; set; }
    }
}
