/*
 * Mutable record of a class node; the constructor sets both ids to -1 and the label to empty.
 */
using System;

namespace Parser
{
    public class ClassNode
    {
        public int namespaceId;
        public String label;
        public int id;
        public ClassNode()
        {
            namespaceId = -1;
            label = "";
            id = -1;
        }
        
    }
}
