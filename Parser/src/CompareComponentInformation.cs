/*
 * Settable text fields describing one comparison; the empty constructor leaves every property null
 * until it is assigned.
 */
using System;

namespace Parser
{
    public class CompareComponentInformation
    {
        public String leftVersion { get; set; }
        public String rightVersion { get; set; }
        public String projectName { get; set; }
        public String compareType { get; set; }
        public String fullPath { get; set; }

        public CompareComponentInformation()
        {

        }
    }
}
