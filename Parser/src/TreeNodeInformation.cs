using System;
using System.Linq;

namespace Parser
{
    public class TreeNodeInformation
    {

        /// <summary>
        /// The item type is linked to the type of object we are using.
        /// For the moment we have the following types:
        /// Assebles,Assembly,Namespaces,Namespace,Types,Type and Member
        /// </summary>
        public String itemType { get; set; }

        /// <summary>
        /// Root if the clicked item is the root of the tree
        /// </summary>
        public Boolean isRoot { get; set; }

        /// <summary>
        /// To determine if the selected node is a dummy node
        /// or a node which can be expanded in the tree. 
        /// If this node is a dummy it may not have its itemType set for instance
        /// 
        /// </summary>
        public Boolean isDummy { get; set; }

        /// <summary>
        /// Assures we only expand a node once to avoid
        /// adding duplicates nodes
        /// </summary>

        public Boolean isExpandedOnce { get; set; }

        /// <summary>
        /// The project id of the node clicked. We want to have this
        /// information as we can query the database to find the
        /// assembly, namespace, type or member based on the project ID.
        /// For instance, we want to be able to obtain all types from an assembly or
        /// all namespaces from an assembly or from the project (this is the case for the 'Namespaces' node).
        /// </summary>
        public int projectId { get; set; }

        /// <summary>
        ///  Project version of the selected node.
        /// </summary>
        public String version { get; set; }

        /// <summary>
        ///  Project name of the selected node.
        /// </summary>
        public String projectName { get; set; }

        /// <summary>
        /// The database ID of the current node in the database.This is used to find items
        /// based on the ParentID column in the tables Namespace,Type and Member. 
        /// For example we can find namespaces based on the assembly they are located in
        /// by querying the database based on the database ID of the assembly.
        /// </summary>
        public int databaseId { get; set; }

        /// <summary>
        /// Starts false in both constructors.
        /// </summary>
        public Boolean isContextMenuExpanded { get; set; }

        /// <summary>
        /// In GraphDisplay, a false value on a "Namespaces" item lists the project's namespaces
        /// instead of an assembly's child namespaces.
        /// </summary>
        public Boolean isHierarchical { get; set; }

        /// <summary>
        /// Builds a hierarchical node with no type and databaseId -1 until the tree fills them in.
        /// </summary>
        public TreeNodeInformation() {
            isRoot = false;
            itemType = "";
            isDummy = false;
            isExpandedOnce = false;
            // -1 means no database row; a ParentID query with it finds no children.
            databaseId = -1;
            isContextMenuExpanded = false;
            isHierarchical = true;
        }

        /// <summary>
        /// Same defaults as the constructor above, except that the caller sets isHierarchical.
        /// </summary>
        public TreeNodeInformation(Boolean isHierarchical) {
            isRoot = false;
            itemType = "";
            isDummy = false;
            isExpandedOnce = false;
            databaseId = -1;
            isContextMenuExpanded = false;
            this.isHierarchical = isHierarchical;
        }
    }
}
