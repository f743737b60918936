/*
 * Holds one link's category record: the link id, the category name, an int sub-category flag and a
 * different flag.
 */
namespace Parser
{
    class LinkCategory
    {
        public int linkId { get; set; }
        public string category { get; set; }
        public bool different { get; set; }
        public int isSubCategory { get; set; }

        public LinkCategory()
        {

        }
        /// <summary>
        /// Starts different as false. The empty constructor leaves every field at its default.
        /// </summary>
        public LinkCategory(int linkId, string category, int isSubCategory)
        {
            this.linkId = linkId;
            this.category = category;
            this.isSubCategory = isSubCategory;
            this.different = false;
        }
    }
}
