/*
 * Lists seven member categories: nested types, methods, fields, properties, events, constructors
 * and enum values.
 */
namespace SYVEZA.Utility
{
    public enum MemberKind
    {
        NestedType,
        Method,
        Field,
        Property,
        Event,
        Constructor,
        EnumValue
    }
}
