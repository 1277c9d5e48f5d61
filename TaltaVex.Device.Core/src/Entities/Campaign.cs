using System.Collections.Generic;

namespace TaltaVex.Device.Entities
{
    /// <summary>
    /// An offer shown in the app, in one language.
    /// </summary>
    public class Campaign
    {
        public int id { get; set; }

        public string title { get; set; }

        public string text { get; set; }

        public string image { get; set; }

        public string languageid { get; set; }
    }

    /// <summary>
    /// The language id goes in the field named version.
    /// </summary>
    public class CampaignLanguageRequest
    {
        public string version { get; set; }
    }

    public class CampaignContent
    {
        public List<Campaign> campaigns { get; set; }
    }
}
