/*
 * Turns the DGML text in rawTextFile into database rows in three passes. It first maps each child
 * to its container from the Contains links and each node Id to its category. It then builds a
 * GraphLookupNode for each node whose filtered category Mapper maps, numbering the nodes after the
 * table's highest Node ID. Finally it writes the nodes, then the links, and reports progress as it
 * goes. Every node gets its ID before any link is written, because a link is stored only when both
 * of its ends were kept, and it uses their assigned IDs.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Xml.Linq;

namespace Parser
{
    /// <summary>
    /// Parses an imported DGML code map into the database of StaticDatabaseHandler: a Project row
    /// for ProgramInfo's project and user, a Node row and a kind-table row per code node, and a Link
    /// row with its LinkCategory rows per link. The events are raised from the worker thread.
    /// </summary>
    class DgmlParser : DataParser
    {
        /// <summary>
        /// value is a whole percent, currentlyParsedNode is a node label or "source -&gt; target",
        /// and remaining carries the "done/total" text.
        /// </summary>
        public delegate void ProgressUpdate(int value, string currentlyParsedNode, string remaining);
        /// <summary>
        /// Receives the estimated remaining seconds, raised at most once per parse.
        /// </summary>
        public delegate void countDownSet(int value);
        public delegate void NotifyLabel();
        public delegate void insertToLogTextBox(string text);

        public event ProgressUpdate OnProgressUpdate;
        public event countDownSet OnCountDownSet;
        public event NotifyLabel OnNotifyLabel;
        public event insertToLogTextBox OnInsertToLogTextBox;

        /// <summary>
        /// Order matters: the first name whose CodeSchemaProperty_Is attribute is "True" wins, and
        /// a node with none of them gets null.
        /// </summary>
        private static readonly string[] accessibilities = { "Public", "Private", "Protected", "Internal" };

        public override void parse()
        {
            if (OnNotifyLabel != null) OnNotifyLabel();
            XElement root = XDocument.Parse(rawTextFile).Root;
            // The namespace is taken from the root, so the Node, Link and Category lookups match
            // whatever namespace the document declares.
            XNamespace dgml = root.Name.Namespace;
            List<XElement> nodes = root.Descendants(dgml + "Node").ToList();
            List<XElement> links = root.Descendants(dgml + "Link").ToList();

            // The Contains links give each node its container; nodes inside the Externals group
            // are external.
            Dictionary<string, string> containers = new Dictionary<string, string>();
            foreach (XElement link in links.Where(link => (string)link.Attribute("Category") == "Contains"))
            {
                // If a node is the target of several Contains links, the last one read becomes its
                // container.
                containers[(string)link.Attribute("Target")] = (string)link.Attribute("Source");
            }
            // ToDictionary throws on a repeated node Id; a node without a Category attribute maps
            // to "".
            Dictionary<string, string> categories = nodes.ToDictionary(node => (string)node.Attribute("Id"), node => (string)node.Attribute("Category") ?? "");

            DatabaseHandler database = StaticDatabaseHandler.databaseHandler;
            database.openDatabaseConnection();
            // The IDs continue from each table's highest ID. The project ID is incremented here,
            // while node, link and category IDs are pre-incremented as they are used; for example,
            // a highest Node ID of 40 gives the first new node 41.
            int projectId = database.getLastIdFromTable("Project") + 1;
            int nodeId = database.getLastIdFromTable("Node");
            int linkId = database.getLastIdFromTable("Link");
            int linkCategoryId = database.getLastIdFromTable("LinkCategory");
            database.query("INSERT INTO Project (ID, Name, Version, Description, UserID) VALUES (?, ?, ?, ?, ?)",
                projectId, ProgramInfo.projectName, ProgramInfo.projectVersion, ProgramInfo.description, ProgramInfo.userID);

            // A node is stored when its category names a kind that Mapper maps to a table.
            Dictionary<string, GraphLookupNode> graphLookup = new Dictionary<string, GraphLookupNode>();
            foreach (XElement node in nodes)
            {
                string id = (string)node.Attribute("Id");
                string kind = GraphNodeFilterer.filterCategory(categories[id]);
                // A node whose kind is not mapped is dropped, and so are all links that touch it.
                if (!Mapper.mappingHash.ContainsKey(kind)) continue;
                // A node without a Contains link gets an empty parent ID.
                string parentId = containers.ContainsKey(id) ? containers[id] : "";
                // A Type whose container is also a Type becomes NestedType, so mappingHash needs a
                // NestedType key for the table lookup in the write loop.
                if (Mapper.mappingHash[kind].ToString() == "Type" && categories.ContainsKey(parentId) && Mapper.mappingHash[GraphNodeFilterer.filterCategory(categories[parentId])] as string == "Type")
                {
                    kind = "NestedType";
                }
                string accessibility = accessibilities.FirstOrDefault(name => (string)node.Attribute("CodeSchemaProperty_Is" + name) == "True");
                // The label falls back to the Id when the node has no Label attribute.
                graphLookup[id] = new GraphLookupNode(++nodeId, id, kind, (string)node.Attribute("Label") ?? id, parentId, 0, accessibility, isInExternals(id, containers, categories) ? 1 : 0);
            }

            Stopwatch watch = Stopwatch.StartNew();
            // total counts kept nodes plus every link, including links that will be skipped, so
            // the percentage ends at 100.
            int total = graphLookup.Count + links.Count, done = 0;
            foreach (GraphLookupNode node in graphLookup.Values)
            {
                // Parent IDs are resolved here, after every kept node has its ID, because a parent
                // may appear after its child in the file; a parent that was not kept leaves the
                // field unchanged.
                if (graphLookup.ContainsKey(node.parentID)) node.parentDatabaseID = graphLookup[node.parentID].databaseID;
                node.fullPath = fullPath(node, graphLookup);
                database.query("INSERT INTO Node (ID, PID, Label, Kind, FullPath, IsExternal) VALUES (?, ?, ?, ?, ?, ?)",
                    node.databaseID, projectId, node.label, node.type, node.fullPath, node.isExternal);
                // Assembly and Namespace tables have their own column sets; every other mapped
                // table takes NodeID, ParentID, Label, Kind and Accessibility, with the table name
                // taken from the mapping.
                string table = Mapper.mappingHash[node.type].ToString();
                if (table == "Assembly")
                    database.query("INSERT INTO Assembly (NodeID, Label) VALUES (?, ?)", node.databaseID, node.label);
                else if (table == "Namespace")
                    database.query("INSERT INTO Namespace (NodeID, ParentID, Label) VALUES (?, ?, ?)", node.databaseID, node.parentDatabaseID, node.label);
                else
                    database.query("INSERT INTO " + table + " (NodeID, ParentID, Label, Kind, Accessibility) VALUES (?, ?, ?, ?, ?)",
                        node.databaseID, node.parentDatabaseID, node.label, node.type, node.accessibility);
                reportProgress(++done, total, node.label, watch);
            }

            foreach (XElement link in links)
            {
                string source = (string)link.Attribute("Source"), target = (string)link.Attribute("Target");
                // Links with an end that was not kept are skipped but still counted toward
                // progress.
                if (graphLookup.ContainsKey(source) && graphLookup.ContainsKey(target))
                {
                    database.query("INSERT INTO Link (ID, PID, SourceID, TargetID) VALUES (?, ?, ?, ?)",
                        ++linkId, projectId, graphLookup[source].databaseID, graphLookup[target].databaseID);
                    // linkId was incremented in the previous statement, so this row and the
                    // sub-category rows point at that link. For example, a highest Link ID of 7
                    // means the rows reference link 8.
                    database.query("INSERT INTO LinkCategory (ID, LinkID, Category, IsSubCategory) VALUES (?, ?, ?, ?)",
                        ++linkCategoryId, linkId, LinkFilterer.filterCategory((string)link.Attribute("Category")), 0);
                    foreach (XElement category in link.Elements(dgml + "Category"))
                    {
                        database.query("INSERT INTO LinkCategory (ID, LinkID, Category, IsSubCategory) VALUES (?, ?, ?, ?)",
                            ++linkCategoryId, linkId, LinkFilterer.filterCategory((string)category.Attribute("Ref")), 1);
                    }
                }
                reportProgress(++done, total, source + " -> " + target, watch);
            }
            database.closeDatabaseConnection();
            // Sent after both loops, so with no nodes and no links this is the only progress
            // report.
            if (OnProgressUpdate != null) OnProgressUpdate(100, "", total + "/" + total);
            if (OnInsertToLogTextBox != null) OnInsertToLogTextBox("Parsed " + graphLookup.Count + " nodes and " + links.Count + " links into project " + projectId);
            Utilities.printNodes(graphLookup);
        }

        /// <summary>
        /// Walks up the container chain from the node's container. It returns true once any
        /// ancestor's unfiltered category is exactly "Externals"; the node's own category is not
        /// checked.
        /// </summary>
        private static bool isInExternals(string id, Dictionary<string, string> containers, Dictionary<string, string> categories)
        {
            for (string container = id; containers.ContainsKey(container); )
            {
                container = containers[container];
                if (categories.ContainsKey(container) && categories[container] == "Externals") return true;
            }
            return false;
        }

        /// <summary>
        /// The labels from the assembly down, joined by '/'.
        /// </summary>
        private static string fullPath(GraphLookupNode node, Dictionary<string, GraphLookupNode> graphLookup)
        {
            // Stops at an assembly or at a node whose parent was not kept. For example, assembly
            // A, namespace N and class C give "A/N/C".
            if (node.type == "Assembly" || !graphLookup.ContainsKey(node.parentID)) return node.label;
            return fullPath(graphLookup[node.parentID], graphLookup) + "/" + node.label;
        }

        /// <summary>
        /// Progress in percent; the remaining time is estimated once, after the first tenth.
        /// </summary>
        private void reportProgress(int done, int total, string current, Stopwatch watch)
        {
            // Fires when done reaches max(1, total/10). For total 250 this happens at done 25; if
            // 5 seconds have elapsed, the estimate is 5 × 225 / 25 = 45 seconds. For fewer than 10
            // items it fires on the first one.
            if (done == Math.Max(1, total / 10) && OnCountDownSet != null)
            {
                OnCountDownSet((int)(watch.Elapsed.TotalSeconds * (total - done) / done));
            }
            // Integer percent: done 25 of 250 gives 10.
            if (OnProgressUpdate != null) OnProgressUpdate(done * 100 / total, current, done + "/" + total);
        }
    }
}
