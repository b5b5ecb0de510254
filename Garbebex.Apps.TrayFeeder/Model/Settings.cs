using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Garbebex.Apps.TrayFeeder.Model
{
    /// <summary>
    /// Settings
    /// </summary>
    [XmlRoot(ElementName = "Settings", IsNullable = false)]
    public class Settings
    {
        private int _timerValue;
        private List<Bookmark> _feeds;

        /// <summary>
        /// Timervalue
        /// </summary>
        public int TimerValue
        {
            get { return _timerValue; }
            set 
            {
                if (value > 2*3600)
                    _timerValue = 2*3600;
                else if(value<1)
                    _timerValue = 1;
                else
                    _timerValue = value; 
            }
        }

        /// <summary>
        /// Show balloon when new item arrives
        /// </summary>
        public bool ShowBalloons { get; set; }

        /// <summary>
        /// Number of items to show per feed
        /// </summary>
        public int NumberOfItems { get; set; }

        /// <summary>
        /// Enable the preview function on balllon click
        /// </summary>
        public bool EnablePreview { get; set; }

        /// <summary>
        /// List of feeds
        /// </summary>
        public List<Bookmark> Feeds
        {
            get
            {
                if (_feeds == null) 
                { 
                _feeds = new List<Bookmark>();
                }
                return _feeds;
            }
            set { _feeds = value; }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public Settings()
        {
        }
        /// <summary>
        /// Constructor
        /// </summary>
        public Settings(int timer, bool showBalloons, int items, bool enablePreview, List<Bookmark> feeds)
        {
            this.TimerValue = timer;
            this.ShowBalloons = showBalloons;
            this.NumberOfItems = items;
            this.EnablePreview = enablePreview;
            this.Feeds = feeds;
            
        }

        public void AddFeed(string name, string url)
        {
            Bookmark feed = new Bookmark(name, url);
            if (!Feeds.Contains(feed))
            {
                Feeds.Add(feed);
            }
        }
    }
}
