namespace Parser
{
    class SingletonUI
    {
        
    }
}
