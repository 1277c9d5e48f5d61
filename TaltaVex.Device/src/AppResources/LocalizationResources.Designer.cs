namespace TaltaVex.Device.AppResources {
    /// <summary>
    ///   En sterkt typet ressursklasse for oppslag etter lokalisert tekst osv.
    /// </summary>
    // Denne klassen ble generert av StronglyTypedResourceBuilder
    // -klassen ved hjelp av verktøy som f.eks. ResGen eller Visual Studio.
    // For å legge til eller fjerne et medlem, redigerer du .ResX-filen og kjører ResGen
    // med /str-alternativet, eller bygger VS-prosjektet på nytt.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class LocalizationResources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal LocalizationResources() {
        }
        
        /// <summary>
        ///   Returnerer den bufrede ResourceManager-forekomsten som brukes av denne klassen.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("TaltaVex.Device.AppResources.LocalizationResources", typeof(LocalizationResources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overstyrer gjeldende tråds CurrentUICulture-egenskap for alle
        ///   ressursoppslag som bruker denne sterkt skrevne ressursklassen.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Om.
        /// </summary>
        public static string About {
            get {
                return ResourceManager.GetString("About", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to App-info.
        /// </summary>
        public static string AboutAppInfoHeader {
            get {
                return ResourceManager.GetString("AboutAppInfoHeader", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TaltaVex-appen ger dig direkt tillgång till butikens sortiment.&lt;br&gt;&lt;br&gt; Med appen kan du handla i lugn och ro hemifrån och se hur beståndet ser ut i butiken. Med skannerdelen hittar du information direkt i butikshyllan på artiklar och kan med all enkelhet lägga till varorna i inköpslistan. .
        /// </summary>
        public static string AboutTaltaVex {
            get {
                return ResourceManager.GetString("AboutTaltaVex", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Kundservice.
        /// </summary>
        public static string AboutCustomerServiceHeader {
            get {
                return ResourceManager.GetString("AboutCustomerServiceHeader", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to E-helpdesk.
        /// </summary>
        public static string AboutCustomerServiceMail {
            get {
                return ResourceManager.GetString("AboutCustomerServiceMail", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string AboutCustomerServiceMailAddress {
            get {
                return ResourceManager.GetString("AboutCustomerServiceMailAddress", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Telefon.
        /// </summary>
        public static string AboutCustomerServicePhone {
            get {
                return ResourceManager.GetString("AboutCustomerServicePhone", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string AboutCustomerServicePhoneNumber {
            get {
                return ResourceManager.GetString("AboutCustomerServicePhoneNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Integritetspolicy.
        /// </summary>
        public static string AboutPrivacyPolicy {
            get {
                return ResourceManager.GetString("AboutPrivacyPolicy", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string AboutPrivacyPolicyUrl {
            get {
                return ResourceManager.GetString("AboutPrivacyPolicyUrl", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Artikel tillagd i inköpslistan.
        /// </summary>
        public static string AddedToShoppingList {
            get {
                return ResourceManager.GetString("AddedToShoppingList", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Lägg till i inköpslista.
        /// </summary>
        public static string AddToShoppingList {
            get {
                return ResourceManager.GetString("AddToShoppingList", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Lägg till i i önskelista.
        /// </summary>
        public static string AddToWishList {
            get {
                return ResourceManager.GetString("AddToWishList", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Alla produkter.
        /// </summary>
        public static string AllProducts {
            get {
                return ResourceManager.GetString("AllProducts", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Artikelnr.
        /// </summary>
        public static string ArticleId {
            get {
                return ResourceManager.GetString("ArticleId", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Inköpslistan är tom..
        /// </summary>
        public static string BasketEmpty {
            get {
                return ResourceManager.GetString("BasketEmpty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Varumärke.
        /// </summary>
        public static string Brand {
            get {
                return ResourceManager.GetString("Brand", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sortiment.
        /// </summary>
        public static string BrowseCategoriesTitle {
            get {
                return ResourceManager.GetString("BrowseCategoriesTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Appen behöver åtkomst till din kamera för att kunna skanna streckkoden..
        /// </summary>
        public static string CameraPermission {
            get {
                return ResourceManager.GetString("CameraPermission", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Kameraåtkomst.
        /// </summary>
        public static string CameraPermissionTitle {
            get {
                return ResourceManager.GetString("CameraPermissionTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Avbryt.
        /// </summary>
        public static string Cancel {
            get {
                return ResourceManager.GetString("Cancel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Kategori.
        /// </summary>
        public static string Category {
            get {
                return ResourceManager.GetString("Category", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to visa alla.
        /// </summary>
        public static string CategoryListAllNewProducts {
            get {
                return ResourceManager.GetString("CategoryListAllNewProducts", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Byt lista.
        /// </summary>
        public static string ChangeList {
            get {
                return ResourceManager.GetString("ChangeList", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Byt butik.
        /// </summary>
        public static string ChangeStore {
            get {
                return ResourceManager.GetString("ChangeStore", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Välj butik.
        /// </summary>
        public static string ChooseStore {
            get {
                return ResourceManager.GetString("ChooseStore", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Vald butik anger aktuell hylldata för artikel.
        /// </summary>
        public static string ChooseStoreShelf {
            get {
                return ResourceManager.GetString("ChooseStoreShelf", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Pris för medlemmar i:.
        /// </summary>
        public static string ClasOfficePrice {
            get {
                return ResourceManager.GetString("ClasOfficePrice", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Rensa senaste listan.
        /// </summary>
        public static string ClearWishList {
            get {
                return ResourceManager.GetString("ClearWishList", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Pris för €-kortmedlemmar.
        /// </summary>
        public static string ClubClasPrice {
            get {
                return ResourceManager.GetString("ClubClasPrice", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Skicka mail.
        /// </summary>
        public static string ContactPersonnel {
            get {
                return ResourceManager.GetString("ContactPersonnel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Du har valt. Sök produkter.
        /// </summary>
        public static string CurrentStoreChoosen {
            get {
                return ResourceManager.GetString("CurrentStoreChoosen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Välj butik för sök per butik.
        /// </summary>
        public static string CurrentStoreNotChoosen {
            get {
                return ResourceManager.GetString("CurrentStoreNotChoosen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Fredag.
        /// </summary>
        public static string DateFriday {
            get {
                return ResourceManager.GetString("DateFriday", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Måndag.
        /// </summary>
        public static string DateMonday {
            get {
                return ResourceManager.GetString("DateMonday", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Lördag.
        /// </summary>
        public static string DateSaturday {
            get {
                return ResourceManager.GetString("DateSaturday", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Söndag.
        /// </summary>
        public static string DateSunday {
            get {
                return ResourceManager.GetString("DateSunday", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Torsdag.
        /// </summary>
        public static string DateThursday {
            get {
                return ResourceManager.GetString("DateThursday", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tisdag.
        /// </summary>
        public static string DateTuesday {
            get {
                return ResourceManager.GetString("DateTuesday", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Onsdag.
        /// </summary>
        public static string DateWednesday {
            get {
                return ResourceManager.GetString("DateWednesday", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Året.
        /// </summary>
        public static string DateYear {
            get {
                return ResourceManager.GetString("DateYear", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Radera.
        /// </summary>
        public static string Delete {
            get {
                return ResourceManager.GetString("Delete", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mottagare.
        /// </summary>
        public static string Destination {
            get {
                return ResourceManager.GetString("Destination", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to km.
        /// </summary>
        public static string DistanceUnit {
            get {
                return ResourceManager.GetString("DistanceUnit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Installationsanvisningar och brukermanualer.
        /// </summary>
        public static string Documents {
            get {
                return ResourceManager.GetString("Documents", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to E-post.
        /// </summary>
        public static string Email {
            get {
                return ResourceManager.GetString("Email", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mottagarens epostadress är ogiltig..
        /// </summary>
        public static string EmailInvalid {
            get {
                return ResourceManager.GetString("EmailInvalid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0} rekommenderar TaltaVex-appen till dig. Klicka på länken för att ladda ner appen till din smartphone eller surfplatta..
        /// </summary>
        public static string EmailShareConfirm {
            get {
                return ResourceManager.GetString("EmailShareConfirm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Öppna.
        /// </summary>
        public static string ExpandText {
            get {
                return ResourceManager.GetString("ExpandText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Favoritbutik.
        /// </summary>
        public static string FavoriteStore {
            get {
                return ResourceManager.GetString("FavoriteStore", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Kontakta oss.
        /// </summary>
        public static string Feedback {
            get {
                return ResourceManager.GetString("Feedback", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Felrapport.
        /// </summary>
        public static string FeedbackBug {
            get {
                return ResourceManager.GetString("FeedbackBug", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Du kan hjälpa oss att hitta och åtgärda eventuella fel.  Observera att  kunder inrapporterar Click &amp; Collect (kundrapport).  Denna ska skickas som ärende i esc..
        /// </summary>
        public static string FeedbackBugDetails {
            get {
                return ResourceManager.GetString("FeedbackBugDetails", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string FeedbackEmail {
            get {
                return ResourceManager.GetString("FeedbackEmail", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Allmänt.
        /// </summary>
        public static string FeedbackGeneral {
            get {
                return ResourceManager.GetString("FeedbackGeneral", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string FeedbackGeneralDetails {
            get {
                return ResourceManager.GetString("FeedbackGeneralDetails", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Meddelande.
        /// </summary>
        public static string FeedbackMessage {
            get {
                return ResourceManager.GetString("FeedbackMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Namn.
        /// </summary>
        public static string FeedbackName {
            get {
                return ResourceManager.GetString("FeedbackName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ta skärmbild.
        /// </summary>
        public static string FeedbackScreenshot {
            get {
                return ResourceManager.GetString("FeedbackScreenshot", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Skicka kommentaren.
        /// </summary>
        public static string FeedbackSend {
            get {
                return ResourceManager.GetString("FeedbackSend", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ämne.
        /// </summary>
        public static string FeedbackSubject {
            get {
                return ResourceManager.GetString("FeedbackSubject", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Vi uppskattar när du är vänlig och hjälper oss att utveckla appen. Tack!.
        /// </summary>
        public static string FeedbackThanks {
            get {
                return ResourceManager.GetString("FeedbackThanks", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tack för dina kommentarer..
        /// </summary>
        public static string FeedbackThanksTitle {
            get {
                return ResourceManager.GetString("FeedbackThanksTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Hämtar lagersaldo för butiken..
        /// </summary>
        public static string FetchingStoreStock {
            get {
                return ResourceManager.GetString("FetchingStoreStock", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Begränsa sökningen.
        /// </summary>
        public static string FilterLimitBy {
            get {
                return ResourceManager.GetString("FilterLimitBy", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Prisintervall.
        /// </summary>
        public static string FilterPriceRange {
            get {
                return ResourceManager.GetString("FilterPriceRange", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Hitta produkter.
        /// </summary>
        public static string FindProducts {
            get {
                return ResourceManager.GetString("FindProducts", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Finland.
        /// </summary>
        public static string Finland {
            get {
                return ResourceManager.GetString("Finland", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ruotsi.
        /// </summary>
        public static string FinlandSwedish {
            get {
                return ResourceManager.GetString("FinlandSwedish", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tyskland.
        /// </summary>
        public static string Germany {
            get {
                return ResourceManager.GetString("Germany", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Dela vidare till en vän..
        /// </summary>
        public static string HowToShare {
            get {
                return ResourceManager.GetString("HowToShare", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to I Lager.
        /// </summary>
        public static string InStock {
            get {
                return ResourceManager.GetString("InStock", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to artiklar.
        /// </summary>
        public static string Items {
            get {
                return ResourceManager.GetString("Items", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Km till butik.
        /// </summary>
        public static string KmToStore {
            get {
                return ResourceManager.GetString("KmToStore", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Laddar...
        /// </summary>
        public static string Loading {
            get {
                return ResourceManager.GetString("Loading", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Laddar bild...
        /// </summary>
        public static string LoadingImage {
            get {
                return ResourceManager.GetString("LoadingImage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Lågt lager, kontakta butiken.
        /// </summary>
        public static string LowStock {
            get {
                return ResourceManager.GetString("LowStock", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Lägg till kort.
        /// </summary>
        public static string LoyaltyAddCard {
            get {
                return ResourceManager.GetString("LoyaltyAddCard", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tyvärr har ditt medlemskort inte längre någon giltighet, den samarbetspartners område, sedan vår tjänst togs bort 30 juni 2016. Vill du använda tjänsten framöver måste du registrera dig som medlem med nytt kort. Kortet nummer  måste börja med  726701000 .
        /// </summary>
        public static string LoyaltyBlacklisted {
            get {
                return ResourceManager.GetString("LoyaltyBlacklisted", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Namn.
        /// </summary>
        public static string LoyaltyCardName {
            get {
                return ResourceManager.GetString("LoyaltyCardName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Kortnummer.
        /// </summary>
        public static string LoyaltyCardNumber {
            get {
                return ResourceManager.GetString("LoyaltyCardNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Företag.
        /// </summary>
        public static string LoyaltyCorpName {
            get {
                return ResourceManager.GetString("LoyaltyCorpName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Poäng.
        /// </summary>
        public static string LoyaltyCurrentPoints {
            get {
                return ResourceManager.GetString("LoyaltyCurrentPoints", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Medlemskortet har tagits bort..
        /// </summary>
        public static string LoyaltyDeleted {
            get {
                return ResourceManager.GetString("LoyaltyDeleted", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Observera att postnumret måste vara korrekt ifyllt för att få åtkomst till ditt kort..
        /// </summary>
        public static string LoyaltyEnterZipcode {
            get {
                return ResourceManager.GetString("LoyaltyEnterZipcode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ange ditt kortnummer och ditt postnummer och visa dina poäng och hur du utnyttjar dina kvitton..
        /// </summary>
        public static string LoyaltyExplainAddCard {
            get {
                return ResourceManager.GetString("LoyaltyExplainAddCard", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Registrera och logga in på ditt medlemskort och se dina poäng och hur du utnyttjar dina kortkvitton i mobilen.
        /// </summary>
        public static string LoyaltyExplainCard {
            get {
                return ResourceManager.GetString("LoyaltyExplainCard", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Skanna dina kvitton genom att trycka på &lt; Registrera kvitto&gt;.
        /// </summary>
        public static string LoyaltyExplainScanCard {
            get {
                return ResourceManager.GetString("LoyaltyExplainScanCard", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Kortet finns inte..
        /// </summary>
        public static string LoyaltyNotFound {
            get {
                return ResourceManager.GetString("LoyaltyNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Vill du ta bort medlemskortet från appen?.
        /// </summary>
        public static string LoyaltyRemoveMember {
            get {
                return ResourceManager.GetString("LoyaltyRemoveMember", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ta bort medlemskort.
        /// </summary>
        public static string LoyaltyRemoveTitle {
            get {
                return ResourceManager.GetString("LoyaltyRemoveTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Bonuscheckar.
        /// </summary>
        public static string LoyaltyTitleBonusChecks {
            get {
                return ResourceManager.GetString("LoyaltyTitleBonusChecks", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Kupongkort som sparas.
        /// </summary>
        public static string LoyaltyTitleReceipts {
            get {
                return ResourceManager.GetString("LoyaltyTitleReceipts", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Poäng erhålls via ett medlemskort isamband med köp &gt; 10 kr..
        /// </summary>
        public static string LoyaltyVerifyNumber {
            get {
                return ResourceManager.GetString("LoyaltyVerifyNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ButikerMapPage.
        /// </summary>
        public static string MainMenuRoute {
            get {
                return ResourceManager.GetString("MainMenuRoute", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Närmaste butik.
        /// </summary>
        public static string MainMenuTitle {
            get {
                return ResourceManager.GetString("MainMenuTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Platstjänst är inte påslagen..
        /// </summary>
        public static string MainNoLocation {
            get {
                return ResourceManager.GetString("MainNoLocation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Appen behöver tillgång till din position för att hitta alla Butik och kunde inte slå på själv, gå till Inställningar Adress och sekretess Platstjänst och växla av och på TaltaVex..
        /// </summary>
        public static string MainNoLocationGPS {
            get {
                return ResourceManager.GetString("MainNoLocationGPS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Letar efter din position.
        /// </summary>
        public static string MainNoLocationGPSSearching {
            get {
                return ResourceManager.GetString("MainNoLocationGPSSearching", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Letar efter din position..
        /// </summary>
        public static string MainNoLocationSearching {
            get {
                return ResourceManager.GetString("MainNoLocationSearching", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Bruksanvisning.
        /// </summary>
        public static string Manual {
            get {
                return ResourceManager.GetString("Manual", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Karta.
        /// </summary>
        public static string Map {
            get {
                return ResourceManager.GetString("Map", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Titeln för lång.
        /// </summary>
        public static string MaxLengthText {
            get {
                return ResourceManager.GetString("MaxLengthText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to FEL.
        /// </summary>
        public static string MaxLengthTitle {
            get {
                return ResourceManager.GetString("MaxLengthTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Bläddra i kategorierna.
        /// </summary>
        public static string MenuItemBrowseCategories {
            get {
                return ResourceManager.GetString("MenuItemBrowseCategories", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Hem.
        /// </summary>
        public static string MenuItemHome {
            get {
                return ResourceManager.GetString("MenuItemHome", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Logga in.
        /// </summary>
        public static string MenuItemLogin {
            get {
                return ResourceManager.GetString("MenuItemLogin", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Artiklar i butik.
        /// </summary>
        public static string MenuItemProductDetail {
            get {
                return ResourceManager.GetString("MenuItemProductDetail", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sök produkter.
        /// </summary>
        public static string MenuItemSearch {
            get {
                return ResourceManager.GetString("MenuItemSearch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Butiker.
        /// </summary>
        public static string MenuItemStores {
            get {
                return ResourceManager.GetString("MenuItemStores", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Inställningar.
        /// </summary>
        public static string MenuItemUserSettings {
            get {
                return ResourceManager.GetString("MenuItemUserSettings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Produkter.
        /// </summary>
        public static string MenuItemWishList {
            get {
                return ResourceManager.GetString("MenuItemWishList", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OK.
        /// </summary>
        public static string Message {
            get {
                return ResourceManager.GetString("Message", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Titeln för kort.
        /// </summary>
        public static string MinLengthText {
            get {
                return ResourceManager.GetString("MinLengthText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to FEL.
        /// </summary>
        public static string MinLengthTitle {
            get {
                return ResourceManager.GetString("MinLengthTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Fler butiker nära dig.
        /// </summary>
        public static string MoreInfo {
            get {
                return ResourceManager.GetString("MoreInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Fler butiker.
        /// </summary>
        public static string MoreStores {
            get {
                return ResourceManager.GetString("MoreStores", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Medlemskort.
        /// </summary>
        public static string MyClubClas {
            get {
                return ResourceManager.GetString("MyClubClas", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Gå till butik.
        /// </summary>
        public static string NavigateStoreButton {
            get {
                return ResourceManager.GetString("NavigateStoreButton", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to För att appen ska hitta din position måste du ställa in appen till att alltid komma åt din position i bakgrunden..
        /// </summary>
        public static string NoGPSiOSExplanation {
            get {
                return ResourceManager.GetString("NoGPSiOSExplanation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tillbaka.
        /// </summary>
        public static string NoNetworkCancel {
            get {
                return ResourceManager.GetString("NoNetworkCancel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Appen behöver åtkomst till internet för att ladda ner informationen som visas här..
        /// </summary>
        public static string NoNetworkMessage {
            get {
                return ResourceManager.GetString("NoNetworkMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ingen internetåtkomst.
        /// </summary>
        public static string NoNetworkTitle {
            get {
                return ResourceManager.GetString("NoNetworkTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Försök igen.
        /// </summary>
        public static string NoNetworkTryAgain {
            get {
                return ResourceManager.GetString("NoNetworkTryAgain", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Norge.
        /// </summary>
        public static string Norway {
            get {
                return ResourceManager.GetString("Norway", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Hittade inget.
        /// </summary>
        public static string NoSearchResults {
            get {
                return ResourceManager.GetString("NoSearchResults", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Kupongkort.
        /// </summary>
        public static string Offers {
            get {
                return ResourceManager.GetString("Offers", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Fel.
        /// </summary>
        public static string OfflineHeader {
            get {
                return ResourceManager.GetString("OfflineHeader", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Appen har för tillfället ingen lagerinformation för butiken..
        /// </summary>
        public static string OfflineText {
            get {
                return ResourceManager.GetString("OfflineText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OK.
        /// </summary>
        public static string OK {
            get {
                return ResourceManager.GetString("OK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Öppna manualen.
        /// </summary>
        public static string OpenManual {
            get {
                return ResourceManager.GetString("OpenManual", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Våra produkter.
        /// </summary>
        public static string OurProducts {
            get {
                return ResourceManager.GetString("OurProducts", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Slut i lager.
        /// </summary>
        public static string OutOfStock {
            get {
                return ResourceManager.GetString("OutOfStock", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Plockad.
        /// </summary>
        public static string Picked {
            get {
                return ResourceManager.GetString("Picked", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Bilder för produkten.
        /// </summary>
        public static string ProductDetailImagesTitle {
            get {
                return ResourceManager.GetString("ProductDetailImagesTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Passar till.
        /// </summary>
        public static string ProductTitleAccessories {
            get {
                return ResourceManager.GetString("ProductTitleAccessories", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mer.
        /// </summary>
        public static string ProductTitleAttributes {
            get {
                return ResourceManager.GetString("ProductTitleAttributes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Förbrukningsvaror.
        /// </summary>
        public static string ProductTitleConsumables {
            get {
                return ResourceManager.GetString("ProductTitleConsumables", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Info.
        /// </summary>
        public static string ProductTitleOverview {
            get {
                return ResourceManager.GetString("ProductTitleOverview", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Kundfrågor.
        /// </summary>
        public static string ProductTitleQuestions {
            get {
                return ResourceManager.GetString("ProductTitleQuestions", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Recensioner.
        /// </summary>
        public static string ProductTitleReviews {
            get {
                return ResourceManager.GetString("ProductTitleReviews", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reservdelar.
        /// </summary>
        public static string ProductTitleSpareparts {
            get {
                return ResourceManager.GetString("ProductTitleSpareparts", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Videos.
        /// </summary>
        public static string ProductTitleVideos {
            get {
                return ResourceManager.GetString("ProductTitleVideos", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to st.
        /// </summary>
        public static string Quantity {
            get {
                return ResourceManager.GetString("Quantity", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to för.
        /// </summary>
        public static string QuantityForPrice {
            get {
                return ResourceManager.GetString("QuantityForPrice", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Email som ska informeras.
        /// </summary>
        public static string ReceiverEmail {
            get {
                return ResourceManager.GetString("ReceiverEmail", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to LTR.
        /// </summary>
        public static string ResourceFlowDirection {
            get {
                return ResourceManager.GetString("ResourceFlowDirection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to sv.
        /// </summary>
        public static string ResourceLanguage {
            get {
                return ResourceManager.GetString("ResourceLanguage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Datablad om säkerhet.
        /// </summary>
        public static string Safetysheet {
            get {
                return ResourceManager.GetString("Safetysheet", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Rea.
        /// </summary>
        public static string Sale {
            get {
                return ResourceManager.GetString("Sale", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Spara.
        /// </summary>
        public static string Save {
            get {
                return ResourceManager.GetString("Save", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Artikeln finns inte i butiken..
        /// </summary>
        public static string ScanArticleNotPicked {
            get {
                return ResourceManager.GetString("ScanArticleNotPicked", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Artikeln finns i butiken.
        /// </summary>
        public static string ScanArticlePicked {
            get {
                return ResourceManager.GetString("ScanArticlePicked", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Skanna.
        /// </summary>
        public static string ScanBarcode {
            get {
                return ResourceManager.GetString("ScanBarcode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Fel vid skanning.
        /// </summary>
        public static string ScanError {
            get {
                return ResourceManager.GetString("ScanError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to EAN-kod.
        /// </summary>
        public static string ScannerBottomText {
            get {
                return ResourceManager.GetString("ScannerBottomText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Avbryt.
        /// </summary>
        public static string ScannerCancelText {
            get {
                return ResourceManager.GetString("ScannerCancelText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ljus.
        /// </summary>
        public static string ScannerFlashText {
            get {
                return ResourceManager.GetString("ScannerFlashText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Skanna streckkoden.
        /// </summary>
        public static string ScannerTopText {
            get {
                return ResourceManager.GetString("ScannerTopText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Kunde inte hitta artikeln i butik. Skaffa mer information.
        /// </summary>
        public static string ScanNoArticleFound {
            get {
                return ResourceManager.GetString("ScanNoArticleFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Skanna jämför priser.
        /// </summary>
        public static string ScanProduct {
            get {
                return ResourceManager.GetString("ScanProduct", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Vi hade problem med den streckkoden. Prova med EAN-koden under.
        /// </summary>
        public static string ScanQrNotValidHere {
            get {
                return ResourceManager.GetString("ScanQrNotValidHere", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Visa produkter.
        /// </summary>
        public static string ScanResult {
            get {
                return ResourceManager.GetString("ScanResult", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Skanna produkter för att plocka i butik.
        /// </summary>
        public static string ScanToPick {
            get {
                return ResourceManager.GetString("ScanToPick", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sök.
        /// </summary>
        public static string Search {
            get {
                return ResourceManager.GetString("Search", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sök varu och produktgrupp. &lt;EOL&gt;.
        /// </summary>
        public static string SearchBarPlaceholder {
            get {
                return ResourceManager.GetString("SearchBarPlaceholder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sök med minst 3 tecken.
        /// </summary>
        public static string SearchMinimumThree {
            get {
                return ResourceManager.GetString("SearchMinimumThree", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sök produkter.
        /// </summary>
        public static string SearchPlaceholder {
            get {
                return ResourceManager.GetString("SearchPlaceholder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TotalHits.
        /// </summary>
        public static string SearchResultTotalHits {
            get {
                return ResourceManager.GetString("SearchResultTotalHits", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Skannade produkter du kollat på.
        /// </summary>
        public static string SearchViewEmptyScanLast {
            get {
                return ResourceManager.GetString("SearchViewEmptyScanLast", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Produkter som du skannat visas här.
        /// </summary>
        public static string SearchViewEmptyScanStart {
            get {
                return ResourceManager.GetString("SearchViewEmptyScanStart", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sida 2 av 2.
        /// </summary>
        public static string SearchViewEmptyStateEnd {
            get {
                return ResourceManager.GetString("SearchViewEmptyStateEnd", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Senast sökta i appen.
        /// </summary>
        public static string SearchViewEmptyStateLast {
            get {
                return ResourceManager.GetString("SearchViewEmptyStateLast", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Var noggann med bokstäver och dobbeltecken t.ex: &apos;å, &apos;ä och &apos;ö.
        /// </summary>
        public static string SearchViewEmptyStateStart {
            get {
                return ResourceManager.GetString("SearchViewEmptyStateStart", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Välj butik.
        /// </summary>
        public static string SelectStore {
            get {
                return ResourceManager.GetString("SelectStore", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Markera butiken du befinner dig i för att se hylladata.
        /// </summary>
        public static string SelectStoreForShelf {
            get {
                return ResourceManager.GetString("SelectStoreForShelf", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Vill du ta bort alla artiklar?.
        /// </summary>
        public static string SelectWishListAllArtRemove {
            get {
                return ResourceManager.GetString("SelectWishListAllArtRemove", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Vill du ta bort alla artiklar från inköpslistan?.
        /// </summary>
        public static string SelectWishListDeleteAllQuestion {
            get {
                return ResourceManager.GetString("SelectWishListDeleteAllQuestion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Välj en annan lista.
        /// </summary>
        public static string SelectWishListDifferentList {
            get {
                return ResourceManager.GetString("SelectWishListDifferentList", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Skapa ny lista.
        /// </summary>
        public static string SelectWishlistNewList {
            get {
                return ResourceManager.GetString("SelectWishlistNewList", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Välj i befintlig lista.
        /// </summary>
        public static string SelectWishlistSelectList {
            get {
                return ResourceManager.GetString("SelectWishlistSelectList", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Lägg till produkter i en lista.
        /// </summary>
        public static string SelectWishListToAdd {
            get {
                return ResourceManager.GetString("SelectWishListToAdd", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Skicka.
        /// </summary>
        public static string Send {
            get {
                return ResourceManager.GetString("Send", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Inställningar.
        /// </summary>
        public static string Settings {
            get {
                return ResourceManager.GetString("Settings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Välj språk.
        /// </summary>
        public static string SettingsChooseLanguage {
            get {
                return ResourceManager.GetString("SettingsChooseLanguage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Din favoritbutik kommer att visas först i din lista över butiker. Informationen om lagerinnehåll är relaterad till din favoritbutik.
        /// </summary>
        public static string SettingsFavoriteStore {
            get {
                return ResourceManager.GetString("SettingsFavoriteStore", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Får jag använda din plats för att hitta TaltaVex-butiker i ditt område?.
        /// </summary>
        public static string SettingsUseLocation {
            get {
                return ResourceManager.GetString("SettingsUseLocation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Fixa det genom att bara skaka på din telefon.
        /// </summary>
        public static string ShakeForFeedback {
            get {
                return ResourceManager.GetString("ShakeForFeedback", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Du har delat denna artikel via mail.
        /// </summary>
        public static string ShareCompleted {
            get {
                return ResourceManager.GetString("ShareCompleted", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Dela inköpslistan.
        /// </summary>
        public static string ShareShoppingList {
            get {
                return ResourceManager.GetString("ShareShoppingList", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Hyllplats.
        /// </summary>
        public static string Shelf {
            get {
                return ResourceManager.GetString("Shelf", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Produktlista.
        /// </summary>
        public static string ShoppingList {
            get {
                return ResourceManager.GetString("ShoppingList", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Visa pris med moms.
        /// </summary>
        public static string ShowPricesWithVat {
            get {
                return ResourceManager.GetString("ShowPricesWithVat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Visa butiker.
        /// </summary>
        public static string ShowStores {
            get {
                return ResourceManager.GetString("ShowStores", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to SMS.
        /// </summary>
        public static string SMS {
            get {
                return ResourceManager.GetString("SMS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to A-Ö.
        /// </summary>
        public static string SortAlpha {
            get {
                return ResourceManager.GetString("SortAlpha", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to A-Z.
        /// </summary>
        public static string SortAtoZ {
            get {
                return ResourceManager.GetString("SortAtoZ", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sortera på avstånd.
        /// </summary>
        public static string SortByDistance {
            get {
                return ResourceManager.GetString("SortByDistance", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Distans.
        /// </summary>
        public static string SortDistance {
            get {
                return ResourceManager.GetString("SortDistance", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ordningen kommer att visas i utskriven inköpslista, vill du ändra ordning redigerar du varje artikel.
        /// </summary>
        public static string SortOrderWishlist {
            get {
                return ResourceManager.GetString("SortOrderWishlist", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Artikelnummer.
        /// </summary>
        public static string SortWishListId {
            get {
                return ResourceManager.GetString("SortWishListId", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Namn.
        /// </summary>
        public static string SortWishListName {
            get {
                return ResourceManager.GetString("SortWishListName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Plockade.
        /// </summary>
        public static string SortWishListPicked {
            get {
                return ResourceManager.GetString("SortWishListPicked", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Pris.
        /// </summary>
        public static string SortWishListPrice {
            get {
                return ResourceManager.GetString("SortWishListPrice", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Betyg.
        /// </summary>
        public static string SortWishListRating {
            get {
                return ResourceManager.GetString("SortWishListRating", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Hyllplats.
        /// </summary>
        public static string SortWishListShelv {
            get {
                return ResourceManager.GetString("SortWishListShelv", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Titel.
        /// </summary>
        public static string SortWishListTitle {
            get {
                return ResourceManager.GetString("SortWishListTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Börja om.
        /// </summary>
        public static string StartOver {
            get {
                return ResourceManager.GetString("StartOver", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Butik.
        /// </summary>
        public static string Store {
            get {
                return ResourceManager.GetString("Store", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Adress.
        /// </summary>
        public static string StoreAddress {
            get {
                return ResourceManager.GetString("StoreAddress", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ring butiken.
        /// </summary>
        public static string StoreCallButton {
            get {
                return ResourceManager.GetString("StoreCallButton", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Butiken är stängd.
        /// </summary>
        public static string StoreClosed {
            get {
                return ResourceManager.GetString("StoreClosed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Uppdatera din favoritbutik.
        /// </summary>
        public static string StoreFindFavorite {
            get {
                return ResourceManager.GetString("StoreFindFavorite", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Butik.
        /// </summary>
        public static string StoreHeader {
            get {
                return ResourceManager.GetString("StoreHeader", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Längre öppethållande under högtider.
        /// </summary>
        public static string StoreHolidayHours {
            get {
                return ResourceManager.GetString("StoreHolidayHours", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Uppdatera din favoritbutik.
        /// </summary>
        public static string StoreNoFavoriteExplain {
            get {
                return ResourceManager.GetString("StoreNoFavoriteExplain", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Din favoritbutik är ej vald.
        /// </summary>
        public static string StoreNoFavoriteSet {
            get {
                return ResourceManager.GetString("StoreNoFavoriteSet", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Öppettider.
        /// </summary>
        public static string StoreOpeningHours {
            get {
                return ResourceManager.GetString("StoreOpeningHours", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Öppet i dag.
        /// </summary>
        public static string StoreOpenToday {
            get {
                return ResourceManager.GetString("StoreOpenToday", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Butiker.
        /// </summary>
        public static string Stores {
            get {
                return ResourceManager.GetString("Stores", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sverige.
        /// </summary>
        public static string Sweden {
            get {
                return ResourceManager.GetString("Sweden", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Visa karta.
        /// </summary>
        public static string TabMap {
            get {
                return ResourceManager.GetString("TabMap", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Information.
        /// </summary>
        public static string TabStore {
            get {
                return ResourceManager.GetString("TabStore", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to I dag.
        /// </summary>
        public static string Today {
            get {
                return ResourceManager.GetString("Today", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to I morgon.
        /// </summary>
        public static string Tomorrow {
            get {
                return ResourceManager.GetString("Tomorrow", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Summa.
        /// </summary>
        public static string Total {
            get {
                return ResourceManager.GetString("Total", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Försök igen.
        /// </summary>
        public static string TryAgain {
            get {
                return ResourceManager.GetString("TryAgain", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to UK.
        /// </summary>
        public static string UK {
            get {
                return ResourceManager.GetString("UK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Appen har för tillfället ingen lagerinformation..
        /// </summary>
        public static string UnknownStockError {
            get {
                return ResourceManager.GetString("UnknownStockError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Appen kunde inte hitta någon artikel med denna streckkod. Prova manuell sökning..
        /// </summary>
        public static string UnsupportedBarcode {
            get {
                return ResourceManager.GetString("UnsupportedBarcode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Detta språk är inte stödd i appen. Prova att byta språk på din mobil. Vill du använda engelska i appen?.
        /// </summary>
        public static string UnsupportedLanguage {
            get {
                return ResourceManager.GetString("UnsupportedLanguage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Vill du byta språk i appen?.
        /// </summary>
        public static string UnsupportedLanguageChooseNew {
            get {
                return ResourceManager.GetString("UnsupportedLanguageChooseNew", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Inga tack.
        /// </summary>
        public static string UpdateAvailableCancel {
            get {
                return ResourceManager.GetString("UpdateAvailableCancel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Vi har gjort tillförlitliga förbättringar. Uppdatera nu för en trevligare upplevelse.
        /// </summary>
        public static string UpdateAvailableText {
            get {
                return ResourceManager.GetString("UpdateAvailableText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ny uppdatering finns.
        /// </summary>
        public static string UpdateAvailableTitle {
            get {
                return ResourceManager.GetString("UpdateAvailableTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to En uppdatering krävs för denna version.
        /// </summary>
        public static string UpdateRequired {
            get {
                return ResourceManager.GetString("UpdateRequired", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Gör tillfällig ändring.
        /// </summary>
        public static string Validation {
            get {
                return ResourceManager.GetString("Validation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Produktvarianter.
        /// </summary>
        public static string VariantsHeader {
            get {
                return ResourceManager.GetString("VariantsHeader", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Önskelista.
        /// </summary>
        public static string Wishlist {
            get {
                return ResourceManager.GetString("Wishlist", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Titeln innehåller ogiltiga tecken.
        /// </summary>
        public static string WishListAddScannedArticle {
            get {
                return ResourceManager.GetString("WishListAddScannedArticle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Alla artiklar borttagna.
        /// </summary>
        public static string WishListAllArtRemoved {
            get {
                return ResourceManager.GetString("WishListAllArtRemoved", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Namnet finns redan..
        /// </summary>
        public static string WishlistAlreadyExist {
            get {
                return ResourceManager.GetString("WishlistAlreadyExist", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Skapa ny lista.
        /// </summary>
        public static string WishlistCreateNewList {
            get {
                return ResourceManager.GetString("WishlistCreateNewList", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Standard.
        /// </summary>
        public static string WishListDefault {
            get {
                return ResourceManager.GetString("WishListDefault", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Vill du ta bort alla artiklar från önskelistan?.
        /// </summary>
        public static string WishListDeleteAllQuestion {
            get {
                return ResourceManager.GetString("WishListDeleteAllQuestion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Den valda produktlistan har uppdaterats..
        /// </summary>
        public static string WishlistDownloadedList {
            get {
                return ResourceManager.GetString("WishlistDownloadedList", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Inköpslistan är tom.
        /// </summary>
        public static string WishListEmpty {
            get {
                return ResourceManager.GetString("WishListEmpty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Lägg till produkter via skannern när du handlar i TaltaVex..
        /// </summary>
        public static string WishListEmptyExplain {
            get {
                return ResourceManager.GetString("WishListEmptyExplain", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Nytt namn för listan:.
        /// </summary>
        public static string WishlistEnterName {
            get {
                return ResourceManager.GetString("WishlistEnterName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Radera standardlistan.
        /// </summary>
        public static string WishListLocaleDeleteQuestion {
            get {
                return ResourceManager.GetString("WishListLocaleDeleteQuestion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Namn.
        /// </summary>
        public static string WishlistName {
            get {
                return ResourceManager.GetString("WishlistName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Namnge den nya inköpslistan.
        /// </summary>
        public static string WishlistNewList {
            get {
                return ResourceManager.GetString("WishlistNewList", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Dela vidare inköpslista per e-post.
        /// </summary>
        public static string WishListShareList {
            get {
                return ResourceManager.GetString("WishListShareList", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Namn.
        /// </summary>
        public static string YourName {
            get {
                return ResourceManager.GetString("YourName", resourceCulture);
            }
        }
    }
}
