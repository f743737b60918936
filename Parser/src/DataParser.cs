using System.Linq;
using System.IO;

namespace Parser
{
    abstract class DataParser
    {
        protected string rawTextFile;

        public abstract void parse();

        public DataParser()
        {

        }

        /// <summary>
        /// Returns false only for a missing file; other read errors still propagate to the caller.
        /// </summary>
        public bool importFile(string filePath)
        {
            try
            {
                if (!File.Exists(filePath))         // Checks whether the specified file exists and throws an exception if it doesn't.
                    throw new FileNotFoundException();

                // rawTextFile stays unchanged when the import fails.
                rawTextFile = File.ReadAllText(filePath);   // Reads all of the text from the text file at the given file path into "rawTextFile".

                return true;                        // If the import was successful, return true.
            }
            catch (FileNotFoundException)
            {
                return false;                       // If the import failed, return false.
            }
        }
    }
}
