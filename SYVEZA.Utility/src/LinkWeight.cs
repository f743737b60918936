namespace SYVEZA.Utility
{
    /// <summary>
    /// Record the weight of different link categories
    /// </summary>
    public struct LinkWeight
    {
        public string LinkCategory;
        public string SourceKind;
        public string TargetKind;
        /// <summary>
        /// Weight is applied when the category, source kind and target kind all match.
        /// </summary>
        public double Weight;
    }
}
