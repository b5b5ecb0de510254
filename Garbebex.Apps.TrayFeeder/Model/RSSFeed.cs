using System.Collections.Generic;

namespace Garbebex.Apps.TrayFeeder.Model
{
    /// <summary>
    /// The items of an RSS channel, in the order of the document
    /// </summary>
    public class RSSFeed
    {
        private List<RSSItem> _items = new List<RSSItem>();

        public List<RSSItem> Items
        {
            get { return _items; }
        }
    }
}
