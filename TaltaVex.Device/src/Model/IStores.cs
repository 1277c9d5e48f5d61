using System.Collections.Generic;
using TaltaVex.Device.Model.Store;
using TaltaVex.Device.Entities.Store;
using System.Threading.Tasks;
using OpeningHours = TaltaVex.Device.Model.Store.OpeningHours;

namespace TaltaVex.Device.Model
{
	public interface IStores
	{
		List<SalesChannel> GetAllStores();
		SalesChannel GetStoreById(int id);
        /// <summary>
        /// Opening hours are looked up by sales channel id, because stores come back as
        /// SalesChannel objects.
        /// </summary>
        OpeningHours GetTodaysOpeningHours(int salesChannelId);
		List<OpeningHours> GetOpeningHours(int salesChannelId, int numberOfDays);
		void Invalidate();

		/// <summary>The store nearest the point, within the radius in metres, or null.</summary>
		Task<SalesChannel> GetNearestStore(double latitude, double longitude, int radius);

		/// <summary>The store last found nearest.</summary>
		SalesChannel SalesChannel { get; }
	}
}
