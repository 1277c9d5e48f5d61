using TaltaVex.Device.Entities;
using System.Runtime.CompilerServices;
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
        [MethodImpl(MethodImplOptions.NoInlining)]
        Task Send(Feedback feedback, Screenshot screenshot);
    }
}
