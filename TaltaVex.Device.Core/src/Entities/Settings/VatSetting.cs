namespace TaltaVex.Device.Entities.Settings
{
    /// <summary>
    /// Asks the server to show prices with or without VAT for a card.
    /// </summary>
    public class SendVatSettingsRequest
    {
        public string cardnumber { get; set; }

        public bool vatbreakdown { get; set; }
    }

    public class VatSettingItem
    {
        public string cardnumber { get; set; }

        public bool vatbreakdown { get; set; }
    }
}
