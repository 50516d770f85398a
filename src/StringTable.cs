namespace StringLookup
{
    /// <summary>
    /// The product's encoded string table is not in this source: every id stands for itself.
    /// </summary>
    public static class StringTable
    {
        public static string zZJ3KV6DU5(int id)
        {
            return "#" + id;
        }
    }
}
