/*
 * Declares an empty SingletonUI class that has no members.
 */
namespace Parser
{
    class SingletonUI
    {
        
    }
}
