using TaltaVex.Device.Entities;
using System.Threading.Tasks;

namespace TaltaVex.Device.Core.Repositories
{
    /// <summary>
    /// Feedback respository for sending feedbacks to webserver.
    /// </summary>
    public interface IFeedbackRepository
    {
        /// <summary>
        /// Send feedback to webserver.
        /// </summary>
        /// <param name="feedback">Feedback entity.</param>
        /// <param name="screenshot">Screenshot entity.</param>
        /// <returns>A <see cref="Task"/>.</returns>
        Task Send(Feedback feedback, Screenshot screenshot);

        /// <summary>
        /// Checks the feedback, sends it and keeps it for the history; a field that is missing or
        /// wrong throws an AppException with the key of its message.
        /// </summary>
        Task SaveAsync(FeedbackListItem item);

        /// <summary>The feedback sent from the device, in the order it was sent.</summary>
        System.Collections.Generic.IEnumerable<FeedbackListItem> GetAll();
    }
}
