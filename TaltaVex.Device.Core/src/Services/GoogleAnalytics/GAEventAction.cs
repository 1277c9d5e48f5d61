/*
 * Holds eighteen fixed action labels for Google Analytics events as static readonly strings,
 * assigned once in the static constructor.
 */
namespace TaltaVex.Device.Core.Services.GoogleAnalytics
{
    public class GAEventAction
    {
        /// <summary>
        /// As readonly fields rather than const, the values are read at run time, so callers pick
        /// up changed strings without being recompiled.
        /// </summary>
        public static readonly string Search;
        public static readonly string Scan;
        public static readonly string Category;
        public static readonly string Play;
        public static readonly string Filter;
        public static readonly string Clear;
        public static readonly string Pick;
        public static readonly string All;
        public static readonly string Navigate;
        public static readonly string Sort;
        public static readonly string Mail;
        public static readonly string ChangeTo;
        public static readonly string Unsupported;
        public static readonly string Remove;
        public static readonly string Add;
        public static readonly string View;
        public static readonly string Phone;
        public static readonly string Noresult;

        static GAEventAction()
		{
			Search = "Search";
			Scan = "Scan";
			Category = "Category";
			Play = "Play";
			Filter = "Filter";
			Clear = "Clear";
			Pick = "Pick";
			All = "All";
			Navigate = "Navigate";
			Sort = "Sort";
			Mail = "Mail";
			// The only value that differs from its field name, because it contains a space.
			ChangeTo = "Change to";
			Unsupported = "Unsupported";
			Remove = "Remove";
			Add = "Add";
			View = "View";
			Phone = "Phone";
			Noresult = "Noresult";
		}
	}
}
