/*
 * Writes the parser's results as plain text files named from ProgramInfo.filename plus a suffix
 * for each kind of data. Each writer first empties its file and then appends to it, so every run
 * replaces the previous output. The hash printers walk a sorted set of keys and look each one up
 * as a string in the matching Hashtable, so every key in the set must have an entry, or ToString
 * on the null result throws.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;

namespace Parser
{
    static class Utilities
    {

        /// <summary>
        /// The match is case-sensitive and anchored at the end: "a.dgml" passes, "a.xml.bak" and
        /// "a.XML" do not.
        /// </summary>
        public static bool isValidFileToParse(string filename)
        {
            Regex r = new Regex(".*?\\.(xml|dgml)$");

            if (r.IsMatch(filename))
            {
                return true;
            }
            else
            {
                return false;
            }
        }


        /// <summary>
        /// allows file to be edited, leaves no remnants in the file anymore
        /// </summary>
        /// <param name="filename"></param>
        public static void emptyFile(string filename)
        {
            
            // Creates the file if it is absent; otherwise truncates it to zero length.
            File.WriteAllText(filename, string.Empty);
        }
        public static void printHash(Hashtable hash, SortedSet<Int32> sortedSet, string type)
        {
           
            string writeFilename = ProgramInfo.filename + "_" + type + "Temp.txt ";
            Utilities.emptyFile(writeFilename);
            string str;

            using (StreamWriter sw = File.AppendText(writeFilename))
            {
                foreach (Int32 number in sortedSet)
                {

                    // PadLeft(4) right-aligns the number: key 8 in the Alias table is written as
                    // "Alias NO:    8 ID: " followed by the name.
                    str = type + " NO: " + number.ToString().PadLeft(4) + " ID: " + hash[(number).ToString()].ToString();
                 
                    sw.WriteLine(str);
                }

            }
        }

        /// <summary>
        /// writes every parsed node, with its parent's details when known, to the parsed file
        /// </summary>
        /// <param name="graphLookUpDictionary"></param>
        public static void printNodes(Dictionary<string, GraphLookupNode> graphLookUpDictionary)
        {
            string writeFilename = ProgramInfo.filename + "_ParsedFile.txt ";
            Utilities.emptyFile(writeFilename);

            
            string str;
            using (StreamWriter sw = File.AppendText(writeFilename))
            {
                
                // Lines follow the dictionary's enumeration order, not a sorted order.
                foreach (KeyValuePair<string, GraphLookupNode> kvp in graphLookUpDictionary)
                {
                    // PadRight widens each column to a fixed width but never shortens longer
                    // values, so a long Id pushes the later columns to the right.
                    str = "Database ID: " + kvp.Value.databaseID.ToString().PadRight(9) + "Id: " + kvp.Value.ID.PadRight(122) + " Label: " + kvp.Value.label.PadRight(52) + " Type: " + kvp.Value.type.PadRight(22) +" Parent: " + kvp.Value.parentID.PadRight(32);

                    // Parent details are added only when parentID is itself a key in the same
                    // dictionary.
                    if(graphLookUpDictionary.ContainsKey(kvp.Value.parentID))
                    {
                        GraphLookupNode parent = graphLookUpDictionary[kvp.Value.parentID];
                        str += " ParentLabel: " + parent.label.PadRight(32) + " ParentType: " + parent.type.PadRight(22) + "Parent Database ID: " + parent.databaseID;
                    }

                    sw.WriteLine(str);
                }
            }
        }

        public static void printLinksHash(Hashtable linksSourceHash, Hashtable linksTargetHash, Hashtable linksCategoryHash, SortedSet<Int32> sortedNOfLinks)
        {
            string writeFilename = ProgramInfo.filename + "_LinksTemp.txt";
            Utilities.emptyFile(writeFilename);

            string str;

            using (StreamWriter sw = File.AppendText(writeFilename))
            {
                foreach (Int32 number in sortedNOfLinks)
                {

                    // Source, target and category are fetched with the same number key, so the
                    // three tables must be filled together, as convertLinks does.
                    str = "Link NO: " + number.ToString().PadLeft(4) + " Source: " + linksSourceHash[(number).ToString()].ToString() + " Target: " + 
                    linksTargetHash[(number).ToString()].ToString() + " Category: " + linksCategoryHash[(number).ToString()].ToString();
                    
                    sw.WriteLine(str);
                }
            }

        }
    }
}
