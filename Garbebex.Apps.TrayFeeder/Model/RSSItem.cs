namespace Garbebex.Apps.TrayFeeder.Model
{
    /// <summary>
    /// One item of an RSS channel
    /// </summary>
    public class RSSItem
    {
        public string Title { get; set; }

        public string Link { get; set; }

        public string Description { get; set; }
    }
}
