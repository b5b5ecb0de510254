using System;
using System.Xml;

using Garbebex.Apps.TrayFeeder.Model;
using Garbebex.Shared.Common.Xml;

namespace Garbebex.Apps.TrayFeeder.Controller
{
    /// <summary>
    /// Downloads RSS 2.0 documents.
    /// </summary>
    public static class FeedFetcher
    {
        /// <summary>
        /// Gets the items of the feed at the given address, in order. A feed that can't be
        /// downloaded or read gives no items.
        /// </summary>
        public static RSSFeed GetRSSFeed(string url)
        {
            RSSFeed feed = new RSSFeed();
            try
            {
                XmlDocument document = XmlHelper.LoadXmlDocument(url);
                foreach (XmlNode node in document.SelectNodes("/rss/channel/item"))
                {
                    RSSItem item = new RSSItem();
                    item.Title = GetText(node, "title");
                    item.Link = GetText(node, "link");
                    item.Description = GetText(node, "description");
                    feed.Items.Add(item);
                }
            }
            catch (Exception)
            {
                feed.Items.Clear();
            }
            return feed;
        }

        private static string GetText(XmlNode node, string name)
        {
            XmlElement element = node[name];
            return element == null ? string.Empty : element.InnerText;
        }
    }
}
