/*
 * Holds one graph node as a plain mutable object: the four-argument constructor sets id, category,
 * label and name, while counterId is set only through its property.
 */
namespace Parser
{
    public class GraphNode
    {
        public string id { get; set; }
        public int counterId { get; set; }
        public string category { get; set; }
        public string label { get; set; }
        public string name { get; set; }

        public GraphNode(string id, string category, string label, string name)
        {
            this.id = id;
            this.category = category;
            this.label = label;
            this.name = name;
        }

        public GraphNode()
        {

        }



    }
}
