/*
 * Carries one graph node's database and string ids, type, label, parent link, accessibility and
 * external flag as plain settable properties. Both constructors set addToDatabase to true.
 */
namespace Parser
{
    class GraphLookupNode
    {
        public int databaseID { get; set; }
        public string ID { get; set; }
        public string type { get; set; }
        public bool addToDatabase { get; set; }
        public string label { get; set; }
        public int parentDatabaseID {get ; set;}
        public string parentID { get; set; }
        public string accessibility { get; set; }

        public int isExternal { get; set; }

        public string fullPath { get; set; }


        /// <summary>
        /// Leaves parentID, accessibility and fullPath null and parentDatabaseID at 0.
        /// </summary>
        public GraphLookupNode(int databaseID, string ID, string type, string label, int isExternal)
        {
            this.databaseID = databaseID;
            this.ID = ID;
            this.type = type;
            this.label = label;
            this.isExternal = isExternal;
            this.addToDatabase = true;
        }

        /// <summary>
        /// Also sets the parent's string id, the parent's database id and accessibility. Neither
        /// constructor sets fullPath, so it stays null until assigned.
        /// </summary>
        public GraphLookupNode(int databaseID,string ID, string type, string label, string parentID, int parentDatabaseID, string accessibility, int isExternal)
        {
            addToDatabase = true;
            this.databaseID = databaseID;
            this.ID = ID;
            this.type = type;
            this.label = label;
            this.parentID = parentID;
            this.parentDatabaseID = parentDatabaseID;
            this.accessibility = accessibility;
            this.isExternal = isExternal;
        }

    }
}
