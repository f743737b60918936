/*
 * Plain data holder for a project's name, id, version, description and user id.
 */
using System;

namespace Parser
{
    class Project
    {
        public String name { get; set; }
        public int id { get; set; }
        public String version { get; set; }
        public String description { get; set; }
        public int userId { get; set; }
    }
}
