using TaltaVex.Device.Entities;
using Xamarin.Forms;

namespace TaltaVex.Device.Selectors
{
    /// <summary>
    /// Holds the two card templates: one for Soltarel cards and one for Office cards.
    /// </summary>
    public class LoyaltyCardListViewSelector : DataTemplateSelector
    {
        private DataTemplate _soltarelTemplate;
        private DataTemplate _officeTemplate;

        public DataTemplate SoltarelTemplate
        {
            set { _soltarelTemplate = value; }
        }

        public DataTemplate OfficeTemplate
        {
            set { _officeTemplate = value; }
        }

        public LoyaltyCardListViewSelector()
        {

        }

        /// <summary>An office member's card has the office template; any other, the Soltarel one.</summary>
        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            return ((LoyaltyMember)item).Type == MemberCardType.Office ? _officeTemplate : _soltarelTemplate;
        }
    }
}
