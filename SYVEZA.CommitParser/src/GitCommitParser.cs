/*
 * A class with only an empty constructor; it holds no state.
 */
namespace SYVEZA.CommitParser
{
    public class GitCommitParser
    {
        public GitCommitParser()
        {

        }
    }
}
