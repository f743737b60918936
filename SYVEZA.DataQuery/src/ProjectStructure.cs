/*
 * Every loader follows the same steps: create or clear its collection, give up if ProjectID is not
 * numeric, run one SQL query through the shared MsAccess instance, and copy each returned row into
 * a Node, SType, SNamespace, SMember, SAssembly or Link object. Collections are emptied in place
 * rather than replaced, so a reference a caller already holds stays valid and shows the new
 * project's data after a reload. GetLinkTable and GetLinks read endpoint details through the
 * NodeDictionary property, so touching either link property can also load the node dictionary.
 * Callers must set ProjectID and open the database before reading any collection property.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYVEZA.Utility;
using SYVEZA.DbHandler;
using System.Collections;

using System.Data;

namespace SYVEZA.DataQuery{
    /// <summary>
    /// Process-wide cache of one project's analysis data, keyed by ProjectID; each property reloads
    /// its own data only when ProjectID has changed since that property last loaded.
    /// </summary>
    public class ProjectStructure
    {
        /// <summary>
        /// Set on the first GetInstance call and handed out by every later call.
        /// </summary>
        private static ProjectStructure Instance;
        #region Variables for Utility

        /// <summary>
        /// Holds every node of the project, external ones included, keyed by node ID; the link
        /// loaders look up endpoint label, path and kind here.
        /// </summary>
        Dictionary<long, Node> _NodeDictionary;

        /// <summary>
        /// Each of these dictionaries is keyed by the node ID from the query's ID column and
        /// contains only non-external nodes of the project.
        /// </summary>
        Dictionary<long, SAssembly> _AssemblyDictionary;
        Dictionary<long, SNamespace> _NamespaceDictionary;
        Dictionary<long, SType> _TypeDictionary;
        Dictionary<long, SMember> _MemberDictionary;

        /// <summary>
        /// These lists hold the same kind of objects as the matching dictionaries, in the order the
        /// query returns them; _Nodes leaves out external nodes, unlike _NodeDictionary.
        /// </summary>
        ArrayList _Nodes;
        ArrayList _Assemblies;
        ArrayList _Types;

        /// <summary>
        /// Read only when types are loaded. The reload markers compare ProjectID alone, so changing
        /// this flag has no effect on TypeDictionary or Types until ProjectID changes.
        /// </summary>
        public bool FilterTypes { get; set; }

        /// <summary>
        /// One row per LinkCategory row of the project, with the ten string columns defined in
        /// GetLinkTable.
        /// </summary>
        DataTable _LinkTable;
        /// <summary>
        /// Link objects built from the same query rows as _LinkTable.
        /// </summary>
        ArrayList _Links;
        #endregion Variables for Utility


        #region variables for detecting whether data should be reloaded
        /// <summary>
        /// Each marker records the ProjectID its collection was last loaded for. Example: with
        /// ProjectID "7", the first read finds "" and "7" different, sets the marker to "7" and
        /// loads; later reads find them equal and return the cached collection.
        /// </summary>
        string strProjectIDNodeDictionary = "";
        string strProjectIDAssDictionary = "";
        string strProjectIDNsDictionary = "";
        string strProjectIDTypeDictionary = "";
        string strProjectIDMbDictionary = "";
        string strProjectIDNodes = "";
        string strProjectIDAssemblies = "";
        string strProjectIDTypes = "";
        string strProjectIDLinkTable = "";
        string strProjectIDLinks = "";
        #endregion variables for detecting whether data should be reloaded

        /// <summary>
        /// The constructor is private so GetInstance is the only way to obtain the object;
        /// FilterTypes starts off, so every kind of type is loaded.
        /// </summary>
        private ProjectStructure()
        {
            FilterTypes = false;
        }

        /// <summary>
        /// Creates the instance on first use and returns the same object on every call after that.
        /// </summary>
        static public ProjectStructure GetInstance()
        {
            if (Instance == null)
            {
                Instance = new ProjectStructure();
            }
            return Instance;

        }

        #region Begin Properties

        public Dictionary<long, Node> NodeDictionary
        {
            get
            {
                // The marker is updated before loading, so a failed or non-numeric load is not
                // retried until ProjectID changes again.
                if (strProjectIDNodeDictionary != ProjectID)
                {
                    strProjectIDNodeDictionary = ProjectID;
                    GetNodeDictionary();
                }
                return _NodeDictionary;
            }
        }

        /// <summary>
        /// The loader's bool result is discarded here, so on a failed query a caller receives an
        /// empty dictionary, not null.
        /// </summary>
        public Dictionary<long, SAssembly> AssemblyDictionary
        {
            get
            {
                if (strProjectIDAssDictionary != ProjectID)
                {
                    strProjectIDAssDictionary = ProjectID;
                    // GetAssemblyDictionary selects nodes whose Kind is 'Assembly'.
                    GetAssemblyDictionary();
                }
                return _AssemblyDictionary;

            }
        }

        /// <summary>
        /// Each entry carries its ParentID taken from the Namespace table.
        /// </summary>
        public Dictionary<long, SNamespace> NamespaceDictionary
        {
            get
            {
                if (strProjectIDNsDictionary != ProjectID)
                {
                    strProjectIDNsDictionary = ProjectID;
                    GetNamespaceDictionary();
                }
                return _NamespaceDictionary;
            }
        }

        /// <summary>
        /// The contents depend on FilterTypes as it stood when this load ran.
        /// </summary>
        public Dictionary<long, SType> TypeDictionary
        {
            get
            {
                if (strProjectIDTypeDictionary != ProjectID)
                {
                    strProjectIDTypeDictionary = ProjectID;
                    GetTypeDictionary();
                }
                return _TypeDictionary;
            }
        }

        /// <summary>
        /// Members come from joining Member to Node, restricted to non-external nodes.
        /// </summary>
        public Dictionary<long, SMember> MemberDictionary
        {
            get
            {
                if (strProjectIDMbDictionary != ProjectID)
                {
                    strProjectIDMbDictionary = ProjectID;
                    GetMemberDictionary();
                }
                return _MemberDictionary;
            }
        }

        /// <summary>
        /// Unlike NodeDictionary, this list leaves out external nodes.
        /// </summary>
        public ArrayList Nodes
        {
            get
            {
                if (strProjectIDNodes != ProjectID)
                {
                    strProjectIDNodes = ProjectID;
                    GetNodes();
                }
                return _Nodes;
            }
        }

        /// <summary>
        /// Holds the same assembly rows as AssemblyDictionary, as a list.
        /// </summary>
        public ArrayList Assemblies
        {
            get
            {
                if (strProjectIDAssemblies != ProjectID)
                {
                    strProjectIDAssemblies = ProjectID;
                    GetAssemblies();
                }
                return _Assemblies;
            }
        }

        /// <summary>
        /// Holds the same rows as TypeDictionary, but a repeated node ID adds a second entry here
        /// instead of throwing.
        /// </summary>
        public ArrayList Types
        {
            get
            {
                if (strProjectIDTypes != ProjectID)
                {
                    strProjectIDTypes = ProjectID;
                    GetTypes();
                }
                return _Types;
            }
        }

        /// <summary>
        /// A first read for a new project runs the link query and can also load NodeDictionary for
        /// the endpoint lookups.
        /// </summary>
        public DataTable LinkTable
        {
            get
            {
                if (strProjectIDLinkTable != ProjectID)
                {
                    strProjectIDLinkTable = ProjectID;
                    GetLinkTable();
                }
                return _LinkTable;
            }
        }

        /// <summary>
        /// Reading this property can load NodeDictionary as a side effect, just as LinkTable does.
        /// </summary>
        public ArrayList Links
        {
            get
            {
                if (strProjectIDLinks != ProjectID)
                {
                    strProjectIDLinks = ProjectID;
                    GetLinks();
                }
                return _Links;
            }
        }

        /// <summary>
        /// Setting this does not load anything; the collections refresh lazily on their next
        /// access. The database must already be open, because these loaders never open it.
        /// </summary>
        public string ProjectID { get; set; }

        #endregion End Properties

        /// <summary>
        /// Fills _NodeDictionary for ProjectID and returns false when ProjectID is not numeric or
        /// the query fails; either way the dictionary ends up empty, not holding an earlier
        /// project's entries.
        /// </summary>
        private bool GetNodeDictionary()
        {
            if (_NodeDictionary == null)
            {
                _NodeDictionary = new Dictionary<long, Node>();
            }
            else
            {
                _NodeDictionary.Clear();
            }

            // A non-numeric ProjectID leaves the collection empty rather than keeping the previous
            // project's data.
            if (!SqlValue.IsNumber(ProjectID))
            {
                return false;
            }

            bool bResult = true;
            // Includes external nodes, unlike GetNodes, so links to external targets can resolve
            // their labels.
            string strSQL = "SELECT ID, Kind, Label,IsExternal, FullPath FROM Node WHERE PID=" + ProjectID;

            DataSet dsTemp = new DataSet();
            // When ExecuteSQL returns true the code reads Tables[0] without checking it, so a
            // successful call is expected to leave at least one table in dsTemp.
            bResult = MsAccess.GetInstance().ExecuteSQL(strSQL, ref dsTemp);

            if (bResult)
            {
                if (dsTemp.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow dr in dsTemp.Tables[0].Rows)
                    {
                        Node n = new Node();
                        // IDs are read through their string form, so a value that is not a valid
                        // long throws FormatException and stops the load partway, leaving the
                        // dictionary partly filled.
                        n.iNodeID = long.Parse(dr["ID"].ToString());
                        n.strKind = dr["Kind"].ToString();
                        n.strLabel = dr["Label"].ToString();
                        n.strFullPath = dr["FullPath"].ToString();
                        // Any stored value other than "0" counts as external.
                        n.bIsExternal = dr["IsExternal"].ToString() != "0";
                        // A duplicate node ID from the query would throw here, since
                        // Dictionary.Add rejects repeated keys.
                        _NodeDictionary.Add(n.iNodeID, n);
                    }
                }
            }

            return bResult;
        }

        /// <summary>
        /// Fills _Nodes with only the project's non-external nodes; the query has no ORDER BY, so
        /// list order is whatever the database returns.
        /// </summary>
        private bool GetNodes()
        {
            if (_Nodes == null)
            {
                _Nodes = new ArrayList();
            }
            else
            {
                _Nodes.Clear();
            }

            if (!SqlValue.IsNumber(ProjectID))
            {
                return false;
            }

            bool bResult = true;
            string strSQL = "SELECT ID, Kind, Label, IsExternal, FullPath FROM Node WHERE PID=" + ProjectID+" AND IsExternal = 0";

            DataSet dsTemp = new DataSet();
            bResult = MsAccess.GetInstance().ExecuteSQL(strSQL, ref dsTemp);

            if (bResult)
            {
                if (dsTemp.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow dr in dsTemp.Tables[0].Rows)
                    {
                        Node n = new Node();
                        n.iNodeID = long.Parse(dr["ID"].ToString());
                        n.strKind = dr["Kind"].ToString();
                        n.strLabel = dr["Label"].ToString();
                        n.strFullPath = dr["FullPath"].ToString();
                        // Set to a constant because the query's IsExternal = 0 condition already
                        // excludes external rows.
                        n.bIsExternal = false;
                        _Nodes.Add(n);
                    }
                }
            }

            return bResult;



        }

        /// <summary>
        /// Builds a flat table of the project's links with the label, path and kind of both
        /// endpoints, for callers that want rows rather than Link objects.
        /// </summary>
        private bool GetLinkTable()
        {
            // The column layout is built once; later reloads only clear rows so callers holding
            // the table see the same schema.
            if (_LinkTable == null || _LinkTable.Columns.Count <= 0)
            {
                _LinkTable = new DataTable();
                // DataColumn created from a name alone gets the string type, which matches the
                // string array added for each row.
                _LinkTable.Columns.AddRange(new DataColumn[] { new DataColumn("LinkID"), new DataColumn("SourceID"), new DataColumn("TargetID"), new DataColumn("Category"), 
                                                                new DataColumn("SourceLabel"), new DataColumn("TargetLabel"), new DataColumn("SourcePath"), new DataColumn("TargetPath"), new DataColumn("SourceKind"), new DataColumn("TargetKind") });
            }
            else
            {
                _LinkTable.Rows.Clear();
            }

            if (!SqlValue.IsNumber(ProjectID))
            {
                return false;
            }

            bool bResult = true;
            // Link is joined to LinkCategory, so a link with two categories produces two rows that
            // share SourceID and TargetID; LinkID holds the LinkCategory ID, not the Link ID.
            string strSQL = "SELECT LinkCategory.ID AS LinkID, Link.SourceID AS SourceID, Link.TargetID AS TargetID, LinkCategory.Category AS Category FROM Link,LinkCategory WHERE Link.ID = LinkCategory.LinkID AND PID=" + ProjectID;
            DataSet dsTemp = new DataSet();
            bResult = MsAccess.GetInstance().ExecuteSQL(strSQL, ref dsTemp);

            if (bResult)
            {
                if (dsTemp.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow dr in dsTemp.Tables[0].Rows)
                    {
                        // Column order must match the layout built above: IDs and category first,
                        // then source and target label, path and kind.
                        string[] arrayRow = new string[_LinkTable.Columns.Count];
                        arrayRow[0] = dr["LinkID"].ToString();
                        arrayRow[1] = dr["SourceID"].ToString();
                        arrayRow[2] = dr["TargetID"].ToString();
                        arrayRow[3] = dr["Category"].ToString();
                        // Goes through the NodeDictionary property, which may trigger its own
                        // load; a link whose endpoint is not a node of this project throws
                        // KeyNotFoundException.
                        arrayRow[4] = NodeDictionary[long.Parse(dr["SourceID"].ToString())].strLabel;
                        arrayRow[5] = NodeDictionary[long.Parse(dr["TargetID"].ToString())].strLabel;
                        arrayRow[6] = NodeDictionary[long.Parse(dr["SourceID"].ToString())].strFullPath;
                        arrayRow[7] = NodeDictionary[long.Parse(dr["TargetID"].ToString())].strFullPath;
                        arrayRow[8] = NodeDictionary[long.Parse(dr["SourceID"].ToString())].strKind;
                        arrayRow[9] = NodeDictionary[long.Parse(dr["TargetID"].ToString())].strKind;

                        // The string array is passed as the row's value list and filled in column
                        // order: index 0 to 3 from the query, 4 to 9 from the node lookups.
                        _LinkTable.Rows.Add(arrayRow);
                    }
                    dsTemp.Dispose();
                }
            }
            else
            {
                // Rows were already cleared above, so a failed query leaves an empty table with
                // its columns intact.
                return false;
            }

            return bResult;
        }

        /// <summary>
        /// Builds Link objects from the same join as GetLinkTable, so each category of a link gives
        /// its own Link with the endpoint details copied from NodeDictionary.
        /// </summary>
        private bool GetLinks()
        {
            if (_Links == null)
            {
                _Links = new ArrayList();
            }
            else
            {
                _Links.Clear();
            }

            if (!SqlValue.IsNumber(ProjectID))
            {
                return false;
            }

            bool bResult = true;
            string strSQL = "SELECT LinkCategory.ID AS ID, Link.SourceID AS SourceID, Link.TargetID AS TargetID, LinkCategory.Category AS Category FROM Link,LinkCategory WHERE Link.ID = LinkCategory.LinkID AND PID=" + ProjectID;
            DataSet dsTemp = new DataSet();
            bResult = MsAccess.GetInstance().ExecuteSQL(strSQL, ref dsTemp);

            if (bResult)
            {
                if (dsTemp.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow dr in dsTemp.Tables[0].Rows)
                    {
                        // Each Link copies the endpoint strings, so later changes to
                        // NodeDictionary do not alter Links that were already built.
                        Link l = new Link();
                        l.iSourceID = long.Parse(dr["SourceID"].ToString());
                        l.iTargetID = long.Parse(dr["TargetID"].ToString());
                        l.strLinkCategory = dr["Category"].ToString();
                        // Same lookup as the link table: both endpoints must exist in
                        // NodeDictionary or this throws.
                        l.strSourceFullPath = NodeDictionary[l.iSourceID].strFullPath;
                        l.strSourceKind = NodeDictionary[l.iSourceID].strKind;
                        l.strSourceLabel = NodeDictionary[l.iSourceID].strLabel;
                        l.strTargetFullPath = NodeDictionary[l.iTargetID].strFullPath;
                        l.strTargetKind = NodeDictionary[l.iTargetID].strKind;
                        l.strTargetLabel = NodeDictionary[l.iTargetID].strLabel;

                        _Links.Add(l);
                    }
                }
            }
            else
            {
                // Returns false with _Links already cleared when the query fails.
                return false;
            }

            return bResult;

        }

        /// <summary>
        /// Fills _TypeDictionary with the project's non-external types, optionally narrowed by
        /// FilterTypes, returning false on a non-numeric ProjectID or a failed query.
        /// </summary>
        private bool GetTypeDictionary()
        {
            if (_TypeDictionary == null)
            {
                _TypeDictionary = new Dictionary<long, SType>();
            }
            else
            {
                _TypeDictionary.Clear();
            }

            if (!SqlValue.IsNumber(ProjectID))
            {
                return false;
            }

            bool bResult = true;
            string strFilter = "";
            // With FilterTypes set only classes and interfaces are returned; the filter compares
            // Node.Kind against the TypeKind names.
            if (FilterTypes)
            {
                // The leading " AND" lets this text be appended directly after the IsExternal
                // condition; when FilterTypes is false the empty string adds no condition.
                strFilter = " AND (Node.Kind='" + TypeKind.Class.ToString() + "' OR Node.Kind='" + TypeKind.Interface.ToString() + "')";
            }

            // Types are restricted to non-external nodes of this project.
            string strSQL = "SELECT Node.ID as ID,Node.Label as Label,  Node.FullPath as FullPath, Type.Kind as Kind, Type.ParentID as ParentID, Type.Accessibility as Accessibility FROM Node, Type Where Node.ID=Type.NodeID AND PID=" + ProjectID +" AND Node.IsExternal = 0"+strFilter;

            DataSet dsTemp = new DataSet();
            bResult = MsAccess.GetInstance().ExecuteSQL(strSQL, ref dsTemp);

            if (bResult)
            {
                if (dsTemp.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow dr in dsTemp.Tables[0].Rows)
                    {
                        SType t = new SType();
                        t.iNodeID = long.Parse(dr["ID"].ToString());
                        // Kind here comes from the Type table's Kind column, selected under the
                        // alias Kind.
                        t.strKind = dr["Kind"].ToString();
                        t.strLabel = dr["Label"].ToString();
                        t.strFullPath = dr["FullPath"].ToString();
                        t.bIsExternal =false;
                        // A null ParentID would make long.Parse throw, so every stored type is
                        // expected to have a parent.
                        t.iParentID = long.Parse(dr["ParentID"].ToString());
                        t.strAccessibility = dr["Accessibility"].ToString();
                        // A node ID that appears in two joined Type rows would make Add throw
                        // ArgumentException.
                        _TypeDictionary.Add(t.iNodeID, t);
                    }
                }
            }

            return bResult;
        
        }

        /// <summary>
        /// Same query and row mapping as GetTypeDictionary, collected into a list for callers that
        /// iterate in order.
        /// </summary>
        private bool GetTypes()
        {
            if (_Types == null)
            {
                _Types = new ArrayList();
            }
            // Clear also runs right after the list is created, which simply leaves the new list
            // empty.
            _Types.Clear();

            if (!SqlValue.IsNumber(ProjectID))
            {
                return false;
            }

            bool bResult = true;
            string strFilter = "";
            if (FilterTypes)
            {
                strFilter = " AND (Node.Kind='" + TypeKind.Class.ToString() + "' OR Node.Kind='" + TypeKind.Interface.ToString() + "')";
            }

            string strSQL = "SELECT Node.ID as ID,Node.Label as Label, Node.FullPath as FullPath, Type.Kind as Kind, Type.ParentID as ParentID, Type.Accessibility as Accessibility FROM Node, Type Where Node.ID=Type.NodeID AND PID=" + ProjectID + " AND Node.IsExternal = 0" + strFilter;

            DataSet dsTemp = new DataSet();
            bResult = MsAccess.GetInstance().ExecuteSQL(strSQL, ref dsTemp);

            if (bResult)
            {
                if (dsTemp.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow dr in dsTemp.Tables[0].Rows)
                    {
                        SType t = new SType();
                        t.iNodeID = long.Parse(dr["ID"].ToString());
                        t.strKind = dr["Kind"].ToString();
                        t.strLabel = dr["Label"].ToString();
                        t.strFullPath = dr["FullPath"].ToString();
                        t.bIsExternal = false;
                        // As in GetTypeDictionary, a ParentID that cannot be parsed throws and
                        // stops the load partway.
                        t.iParentID = long.Parse(dr["ParentID"].ToString());
                        t.strAccessibility = dr["Accessibility"].ToString();
                        _Types.Add(t);
                    }
                }
            }

            return bResult;
        }

        /// <summary>
        /// Fills _AssemblyDictionary with the project's non-external Assembly nodes, keyed by node
        /// ID; false means a non-numeric ProjectID or a failed query.
        /// </summary>
        private bool GetAssemblyDictionary()
        {
            if (_AssemblyDictionary == null)
            {
                _AssemblyDictionary = new Dictionary<long, SAssembly>();
            }
            else
            {
                _AssemblyDictionary.Clear();
            }

            if (!SqlValue.IsNumber(ProjectID))
            {
                return false;
            }

            bool bResult = true;
            // Assemblies are nodes whose Kind is the literal 'Assembly'; FullPath is selected but
            // not copied into the result.
            string strSQL = "SELECT ID, Label, FullPath From Node Where PID=" + ProjectID +" AND IsExternal = 0 AND Kind = 'Assembly'";

            DataSet dsTemp = new DataSet();
            bResult = MsAccess.GetInstance().ExecuteSQL(strSQL, ref dsTemp);

            if (bResult)
            {
                if (dsTemp.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow dr in dsTemp.Tables[0].Rows)
                    {
                        SAssembly a = new SAssembly();
                        a.iNodeID = long.Parse(dr["ID"].ToString());
                        a.strLabel = dr["Label"].ToString();
                        a.bIsExternal = false;
                        // Add throws on a repeated node ID, so each assembly node is expected once
                        // in the result.
                        _AssemblyDictionary.Add(a.iNodeID, a);
                    }
                }
            }

            return bResult;
        
        }

        /// <summary>
        /// Same query as GetAssemblyDictionary, with results kept as a list in returned order.
        /// </summary>
        private bool GetAssemblies()
        {
            if (_Assemblies == null)
            {
                _Assemblies = new ArrayList();
            }
            else
            {
                _Assemblies.Clear();
            }

            if (!SqlValue.IsNumber(ProjectID))
            {
                return false;
            }

            bool bResult = true;
            string strSQL = "SELECT ID, Label, FullPath From Node Where PID=" + ProjectID +" AND IsExternal = 0 AND Kind = 'Assembly'";

            DataSet dsTemp = new DataSet();
            bResult = MsAccess.GetInstance().ExecuteSQL(strSQL, ref dsTemp);

            if (bResult)
            {
                if (dsTemp.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow dr in dsTemp.Tables[0].Rows)
                    {
                        SAssembly a = new SAssembly();
                        a.iNodeID = long.Parse(dr["ID"].ToString());
                        a.strLabel = dr["Label"].ToString();
                        a.bIsExternal = false;
                        _Assemblies.Add(a);
                    }
                }
            }

            return bResult;
        }

        /// <summary>
        /// Fills _NamespaceDictionary from the Node and Namespace join for non-external nodes;
        /// FilterTypes does not affect namespaces.
        /// </summary>
        private bool GetNamespaceDictionary()
        {
            if (_NamespaceDictionary == null)
            {
                _NamespaceDictionary = new Dictionary<long, SNamespace>();
            }
            else
            {
                _NamespaceDictionary.Clear();
            }

            if (!SqlValue.IsNumber(ProjectID))
            {
                return false;
            }

            bool bResult = true;
            string strSQL = "SELECT Node.ID as ID,Node.Label as Label,  Node.FullPath as FullPath, Namespace.ParentID as ParentID From Node, Namespace Where Node.ID=Namespace.NodeID AND PID=" + ProjectID +" AND Node.IsExternal = 0";

            DataSet dsTemp = new DataSet();
            bResult = MsAccess.GetInstance().ExecuteSQL(strSQL, ref dsTemp);

            if (bResult)
            {
                if (dsTemp.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow dr in dsTemp.Tables[0].Rows)
                    {
                        SNamespace ns = new SNamespace();
                        ns.iNodeID = long.Parse(dr["ID"].ToString());
                        // ParentID must be numeric for every namespace row or long.Parse throws.
                        ns.iParentID = long.Parse(dr["ParentID"].ToString());
                        ns.strLabel = dr["Label"].ToString();
                        ns.bIsExternal = false;
                        ns.strFullPath = dr["FullPath"].ToString();
                        // A namespace node appearing in two Namespace rows would make Add throw.
                        _NamespaceDictionary.Add(ns.iNodeID, ns);
                    }
                }
            }

            return bResult; 
        }

        /// <summary>
        /// Fills _MemberDictionary from the Member and Node join for non-external nodes, with Kind
        /// and Accessibility taken from the Member table.
        /// </summary>
        private bool GetMemberDictionary()
        {
            if (_MemberDictionary == null)
            {
                _MemberDictionary = new Dictionary<long, SMember>();
            }
            else
            {
                _MemberDictionary.Clear();
            }

            if (!SqlValue.IsNumber(ProjectID))
            {
                return false;
            }

            bool bResult = true;
            string strSQL = "SELECT Node.ID as ID,Node.Label as Label, Node.FullPath as FullPath, Member.Kind as Kind, Member.ParentID as ParentID, Member.Accessibility as Accessibility From Member, Node Where Node.ID=Member.NodeID AND PID=" + ProjectID +" AND Node.IsExternal = 0";

            DataSet dsTemp = new DataSet();
            bResult = MsAccess.GetInstance().ExecuteSQL(strSQL, ref dsTemp);

            if (bResult)
            {
                if (dsTemp.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow dr in dsTemp.Tables[0].Rows)
                    {
                        SMember m = new SMember();
                        m.iNodeID = long.Parse(dr["ID"].ToString());
                        m.strKind = dr["Kind"].ToString();
                        m.strLabel = dr["Label"].ToString();
                        m.strFullPath = dr["FullPath"].ToString();
                        m.bIsExternal = false;
                        // Members keep their parent's node ID, which links them to entries in
                        // TypeDictionary.
                        m.iParentID = long.Parse(dr["ParentID"].ToString());
                        m.strAccessibility = dr["Accessibility"].ToString();
                        // Add throws on a repeated member node ID, ending the load with the
                        // dictionary partly filled.
                        _MemberDictionary.Add(m.iNodeID, m);
                    }
                }
            }

            return bResult; 
        }
    }
}
