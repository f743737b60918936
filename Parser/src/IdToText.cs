/*
 * Turns an XML graph document into readable name tables and writes each one out through Utilities;
 * importFile must first read the whole file into rawTextFile. convertAliases must run before the
 * others: it maps each alias number to a name, and FieldToName, which convertNodes and
 * convertLinks both use, swaps every @number reference for that mapped name. Nodes and links are
 * numbered by their position in the document, starting at 1, and each table gets a sorted set of
 * its keys so the printers write entries in order. Each convert call parses the text again and
 * strips namespaces so that elements can be found by bare names.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace Parser
{
    public class IdToText
    {
        /// <summary>
        /// Whole XML text; importFile must fill it before any convert call, since each of those
        /// parses it anew.
        /// </summary>
        public string rawTextFile { get; set; }
        /// <summary>
        /// Alias number (the n attribute, kept as a string) to resolved name; FieldToName reads it,
        /// so it must be filled before nodes or links are converted.
        /// </summary>
        public Hashtable idNamePair { get; set; }
        /// <summary>
        /// Node position (1-based, as a string) to its Id with alias references resolved.
        /// </summary>
        public Hashtable nodeNamePair { get; set; }
        /// <summary>
        /// Integer keys of the matching tables, kept sorted so the print methods write entries in
        /// ascending order.
        /// </summary>
        public SortedSet<Int32> sortNOfAlias { get; set; }
        public SortedSet<Int32> sortNOfNodes { get; set; }
        public SortedSet<Int32> sortNOfLinks { get; set; }

        /// <summary>
        /// Three tables keyed by the same 1-based link position string: one for the resolved
        /// source, one for the resolved target and one for the raw category.
        /// </summary>
        public Hashtable sourceNamePair { get; set; }
        public Hashtable targetNamePair { get; set; }
        public Hashtable categoryNamePair { get; set; }


        public void convertAliases()
        {
            // IdentifierAliases
           
            this.sortNOfAlias = new SortedSet<Int32>();
            this.idNamePair = new Hashtable();
            
            XDocument xDoc = XDocument.Parse(this.rawTextFile);
            XElement root = StripNamespaces(xDoc.Root);
            
            // Element returns null if IdentifierAliases is missing, and the Descendants call on it
            // then throws.
            XElement aliasNode = root.Element("IdentifierAliases");
            IEnumerable<XElement> aliases = aliasNode.Descendants("Alias");
            XElement pathNode = root.Element("Paths");
            
            string stringToAdd = "";
            string temp = "";
            
            // A duplicate n overwrites the earlier name while the set keeps a single key;
            // Convert.ToInt32 throws if n is not an integer.
            foreach (XElement alias in aliases)
            {
    
                if (alias.Attribute("Id") != null)
                {
                    //we take care of that id
                    temp = alias.Attribute("Id").Value;
                    stringToAdd = this.FieldToName(temp);
                }
                // Checked after Id, so an alias that carries both attributes stores the
                // Uri-derived name.
                if (alias.Attribute("Uri") != null)
                {
                    //we take care of taht uri (complicated uri)
                    stringToAdd = "/" + this.uriPathToName(alias, pathNode);
                }
                // n is the string that stores the database id
                idNamePair[alias.Attribute("n").Value] = stringToAdd;
                //add the value's potion to the list
                sortNOfAlias.Add(Convert.ToInt32(alias.Attribute("n").Value));
            }


            Utilities.printHash(this.idNamePair, this.sortNOfAlias, "Alias");
        }

        /// <summary>
        /// Numbering follows document order, so node 1 is the first Node under Nodes; every Node
        /// needs an Id attribute, or .Value throws.
        /// </summary>
        public void convertNodes()
        {
            this.sortNOfNodes = new SortedSet<Int32>();
            this.nodeNamePair = new Hashtable();

            int nodeN = 1;
            XDocument xDoc = XDocument.Parse(this.rawTextFile);
            XElement root = StripNamespaces(xDoc.Root);
            
            XElement nodeNode = root.Element("Nodes");
            IEnumerable<XElement> nodes = nodeNode.Descendants("Node");
            string stringToAdd = "";
            string id;

            foreach (XElement node in nodes)
            {
                if (nodeN == 1)
                {
                    stringToAdd = "";
                }
                stringToAdd = "";

                id = node.Attribute("Id").Value; // storing id
                stringToAdd = this.FieldToName(id); // getting the fields inside
                // saving pair n and id
                this.nodeNamePair[nodeN.ToString()] = stringToAdd;
                sortNOfNodes.Add(nodeN);

                nodeN++;
            }

            Utilities.printHash(this.nodeNamePair, this.sortNOfNodes, "Node");
        }

        public void convertLinks() // links also needs the root:)
        {
            this.sortNOfLinks = new SortedSet<Int32>();
            this.sourceNamePair = new Hashtable();
            this.targetNamePair = new Hashtable();
            this.categoryNamePair = new Hashtable();

            int linkN = 1;

            XDocument xDoc = XDocument.Parse(this.rawTextFile);
            XElement root = StripNamespaces(xDoc.Root);
            
            XElement linkNode = root.Element("Links");
           
            IEnumerable<XElement> links = linkNode.Descendants("Link");
            string stringToAdd = "";
            string linkSource, linkTarget, linkCategory;

            foreach (XElement link in links)
            {
                stringToAdd = "";
                linkSource = link.Attribute("Source").Value; // storing id
                stringToAdd = this.FieldToName(linkSource); // getting the fields inside
                                                      
                this.sourceNamePair[linkN.ToString()] = stringToAdd; // saving pair n and id
                stringToAdd = "";
                linkTarget = link.Attribute("Target").Value;
                stringToAdd = this.FieldToName(linkTarget);
                this.targetNamePair[linkN.ToString()] = stringToAdd;

                //now we have the source and the target 
                

                //now deal with the link category
                stringToAdd = "";
                // A link without Category stores an empty string in categoryNamePair; linkCategory
                // itself is never stored.
                linkCategory = "N/A";
                if (link.Attribute("Category") != null)
                {
                    linkCategory = link.Attribute("Category").Value;
                    stringToAdd = linkCategory;
                }
                this.categoryNamePair[linkN.ToString()] = stringToAdd;

                this.sortNOfLinks.Add(linkN);
                linkN++;
            }


            Utilities.printLinksHash(this.sourceNamePair, this.targetNamePair,this.categoryNamePair ,this.sortNOfLinks);
        }

        public string FieldToName(string field)
        {
            string result = "";
            
            result = field;

            string Pattern = @".*?@(\d+).*?";

            

            MatchCollection matches = Regex.Matches(field, Pattern);

            //go through each match
            foreach (Match match in matches)
            {
                
                // If a number occurs twice, the first pass replaces all of its occurrences and the
                // later pass finds nothing left to replace.
                string toBeReplaced = match.Groups[1].ToString();

                // A number with no alias entry gives a null lookup and throws here. "@1" is not
                // replaced inside "@12".
                result = Regex.Replace(result, "@" + toBeReplaced + @"(?!\d)", alias => this.idNamePair[toBeReplaced].ToString() + "/");
            }


            return result;
        }

        /// <summary>
        /// True only for the ASCII digits 0 to 9, checked by matching the one-character string.
        /// </summary>
        private bool isADigit(char chr)
        {
            string st = chr.ToString();
            string Pattern = @"[0-9]";
            Match match = Regex.Match(st, Pattern);

            if (match.Success)
            {
                return true;
            }
            else
            {
                return false;
            }

        }

        private MatchCollection getTextsBetweenTwoIds(string id)
        {
            string Pattern = @"@\d+(.*?)(?=@)";
            MatchCollection matches = Regex.Matches(id, Pattern);

            return matches;
        }

        private string getAfterAt(string id)
        {
            int lastIndex = id.LastIndexOf('@');

            if (lastIndex != -1)
            {
                string tempStr = id.Substring(lastIndex, id.Length - lastIndex);

                string Pattern = @"@\d+(.*)";
                Match match = Regex.Match(tempStr, Pattern);

                return match.Groups[1].ToString();
            }

            // if not found, simply return it back
            return id;
        }

        /// <summary>
        /// trying to turn "/alias/@8.Paths.@17.PodobDictionaries" into its name "PodobDictioanries"
        /// </summary>
        /// <param name="node"></param>
        /// <param name="paths"></param>
        /// <returns></returns>
        private string uriPathToName(XElement node,XElement paths)
        {
            string uriPath = node.Attribute("Uri").Value;

            // The Uri is reduced to a Path Id, the Path with that Id is looked up under Paths, and
            // its Value is reduced to the name; First throws InvalidOperationException when no
            // Path matches.
            string path = AliasNodeFilterer.getPathFromUri(uriPath);

            IEnumerable<XElement> querry = paths.Descendants("Path").Where(searchedPath => searchedPath.Attribute("Id").Value == path);
            string stringValue = querry.First().Attribute("Value").Value;

            
            string name = AliasNodeFilterer.getNameFromPath(stringValue);

            return name;


        }

        /// <summary>
        /// Prepends one "(" whenever the brackets are unbalanced in either direction, so "a)"
        /// becomes "(a)" but "(a" becomes "((a".
        /// </summary>
        private string addParanthesis(string str)
        {
            if (!CheckForBalancedBracketing(str))
            {
                str = "(" + str;
            }

            return str;
        }
       
        // took everything up to @ from notFiltered and added it to the filtered
        private string addUntilAt(string filtered, string notFiltered)
        {
            // Prefixes filtered with the part of notFiltered before its first @: ("X", "ab@3")
            // gives "abX". With no @, filtered is returned unchanged.
            if (notFiltered.Contains('@'))
            {
                filtered = notFiltered.Substring(0, notFiltered.IndexOf('@')) + filtered;
            }

            return filtered;
        }

        /// <summary>
        /// The counter is unsigned and checked, so a ")" with no open "(" before it underflows and
        /// throws, and the catch turns that into false. ")(" is false, "(()" ends at 1 and is
        /// false, and an empty string is true.
        /// </summary>
        public static bool CheckForBalancedBracketing(string IncomingString)
        {
            uint brackettrackingcounter = 0;

            try
            {
                for (int i = 0; i < IncomingString.Length; i++)
                {
                    switch (IncomingString[i])
                    {
                        case '(':
                            brackettrackingcounter = checked(brackettrackingcounter + 1);
                            break;

                        case ')':
                            brackettrackingcounter = checked(brackettrackingcounter - 1);
                            break;
                    }
                }
            }
            catch (OverflowException)
            {
                return false;
            }

            if (brackettrackingcounter == 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Looks the name up only by searchedId; an id that is not a key gives the fixed string
        /// below rather than a name.
        /// </summary>
        public string convertToTheId(string searchedId,ref string name,ref XElement root)
        {
            if(this.idNamePair.ContainsKey(searchedId))
            {
                return this.idNamePair[searchedId].ToString();
            }

            return "HEYAHEYHAHEYHAYHEHYAHYA"; // shouldn't get this far
        }



        /// <summary>
        /// True when the string contains at least one @ followed by a digit, the same kind of
        /// reference that FieldToName replaces.
        /// </summary>
        private bool ContainsNodes(string id)
        {
            string Pattern = @".*?\@(\d+).*?"; 
            Match match = Regex.Match(id, Pattern);

            if (match.Success)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Prefers Id over Uri; a node with neither attribute makes the Uri lookup throw.
        /// </summary>
        private string getNodeInformation(XElement node)
        {
            // gets either the uri or the id
            string result;
            if (node.Attribute("Id") != null)
            {
                result = node.Attribute("Id").Value;
            }
            else
            {
                result = node.Attribute("Uri").Value;
            }
                

            return result ;

        }

        /// <summary>
        /// A missing key gives null, and ToString then throws NullReferenceException.
        /// </summary>
        private string checkHashes(string key,ref Hashtable idNamePair)
        {
            return idNamePair[key].ToString();
        }

        /// <summary>
        /// Moves every element, the root included, into no namespace, removes xmlns declarations
        /// and re-creates namespaced attributes, other than xml: ones, without a namespace. It
        /// changes the tree in place and returns the same root.
        /// </summary>
        private static XElement StripNamespaces(XElement rootElement)
        {
            foreach (XElement element in rootElement.DescendantsAndSelf())
            {
                if (element.Name.Namespace != XNamespace.None)
                {
                    element.Name = XNamespace.None.GetName(element.Name.LocalName);
                }

                bool hasNameSpace = element.Attributes().Any(attribute =>
                    attribute.IsNamespaceDeclaration ||
                    (attribute.Name.Namespace != XNamespace.None && attribute.Name.Namespace != XNamespace.Xml));

                // Attributes are rebuilt only when something must change, since ReplaceAttributes
                // replaces the element's whole attribute list.
                if (hasNameSpace)
                {
                    var attributes = element.Attributes().

                        // strip out the namespace attributes
                        Where(attribute => !attribute.IsNamespaceDeclaration)

                        // create a stripped-down replacement for attributes in a namespace
                        .Select(attribute => (attribute.Name.Namespace != XNamespace.None && attribute.Name.Namespace != XNamespace.Xml) ?

                        new XAttribute(XNamespace.None.GetName(attribute.Name.LocalName), attribute.Value) : attribute);

                    element.ReplaceAttributes(attributes);
                }
            }

            return rootElement;
        }

        /// <summary>
        /// Returns false only for a missing file; other read failures, such as access errors, are
        /// not caught here.
        /// </summary>
        public Boolean importFile(string filePath)
        {
            try
            {
                if (!File.Exists(filePath))
                {
                    throw new FileNotFoundException();
                }


                this.rawTextFile = System.IO.File.ReadAllText(filePath);

                return true;
            }
            catch (FileNotFoundException)
            {
                return false;
            }
        }
   }
   
}
