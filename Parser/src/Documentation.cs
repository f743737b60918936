/*
 * Declares a class nesting an empty public class and a private three-value enum.
 */
namespace Parser
{
    public class Documentation
    {
        public class Documentation2
        {

        }

        enum currency
        {
            Usd,
            Euro,
            Pound
        }
    }
}
