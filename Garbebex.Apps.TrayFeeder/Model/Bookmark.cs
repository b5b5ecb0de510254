namespace Garbebex.Apps.TrayFeeder.Model
{
    /// <summary>
    /// A feed the user subscribed to. Two bookmarks with the same name and URL are equal.
    /// </summary>
    public class Bookmark
    {
        /// <summary>
        /// Name shown in the tray menu
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Address of the RSS document
        /// </summary>
        public string Url { get; set; }

        /// <summary>
        /// Constructor for the XmlSerializer
        /// </summary>
        public Bookmark()
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public Bookmark(string name, string url)
        {
            this.Name = name;
            this.Url = url;
        }

        public override bool Equals(object obj)
        {
            Bookmark other = obj as Bookmark;
            return other != null && string.Equals(Name, other.Name) && string.Equals(Url, other.Url);
        }

        public override int GetHashCode()
        {
            return (Name ?? string.Empty).GetHashCode() ^ (Url ?? string.Empty).GetHashCode();
        }
    }
}
