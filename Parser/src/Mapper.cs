/*
 * Maps parsed element kinds to the names GraphDisplay also uses as table names: Member, Type,
 * Namespace and Assembly. NestedType maps to Member, not to Type.
 */
using System;
using System.Collections;

namespace Parser {
    public static class Mapper {
        public static Hashtable mappingHash;

        static Mapper()
        {
            // Keys must stay distinct, because Hashtable.Add throws on a duplicate and that would
            // fail the static constructor.
            mappingHash = new Hashtable();
            mappingHash.Add("Method", "Member");
            mappingHash.Add("Property", "Member");
            mappingHash.Add("Field", "Member");
            mappingHash.Add("Class", "Type");
            mappingHash.Add("Delegate", "Type");
            mappingHash.Add("Enum", "Type");
            mappingHash.Add("Event", "Member");
            mappingHash.Add("Interface", "Type");
            mappingHash.Add("Struct", "Type");
            mappingHash.Add("Namespace", "Namespace"); 
            mappingHash.Add("Assembly", "Assembly");
            mappingHash.Add("NestedType", "Member");
        }
    }
}
