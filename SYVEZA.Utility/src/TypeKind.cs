/*
 * Lists five type categories: class, interface, enum, struct and delegate.
 */
namespace SYVEZA.Utility
{
    public enum TypeKind
    {
        Class,
        Interface,
        Enum,
        Struct,
        Delegate
    }
}
