namespace TaltaVex.Device.Entities
{
    /// <summary>
    /// A loyalty card kept on the device, as the server returns it.
    /// </summary>
    public class LoyaltyMember
    {
        public const string StorageKey = "LoyaltyMember";

        public string cardnumber { get; set; }

        public string name { get; set; }

        public int points { get; set; }

        public MemberCardType Type { get; set; }
    }

    public enum MemberCardType
    {
        Private,
        Office
    }

    /// <summary>
    /// The server's answer to a card and postcode.
    /// </summary>
    public enum LoyaltyMemberStatusCode
    {
        Success,
        NotFound,
        Blacklisted,
        /// <summary>The card exists, but the postcode given is not its own.</summary>
        WrongZipCode
    }

    public class SendLoyaltyMemberRequest
    {
        public string cardnumber { get; set; }

        public string zipcode { get; set; }
    }

    public class LoyaltyMemberResponseMessage
    {
        public LoyaltyMemberStatusCode SelectedStatusCode { get; set; }

        public LoyaltyMember SelectedLoyaltyMember { get; set; }
    }
}
