namespace App.Dialogs.Adapters
{
    /// <summary>A row of a name and its value.</summary>
    internal class DetailItem
    {
        internal DetailItem(string name, string value) : this(name, value, false)
        {
        }

        internal DetailItem(string name, string value, bool nameValueOnSameLine)
        {
            Name = name;
            cZA = value;
            NameValueOnSameLine = nameValueOnSameLine;
        }

        internal string Name { get; }

        internal string Title => Name;

        internal string Value => cZA;

        internal virtual string cZA { get; set; }

        /// <summary>Whether the value is shown beside the name rather than under it.</summary>
        internal bool NameValueOnSameLine { get; }
    }
}
