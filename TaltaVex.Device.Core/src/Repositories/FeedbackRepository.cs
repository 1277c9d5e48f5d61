/*
 * Validates a user's feedback, posts it and any screenshot through the REST client, and then keeps
 * a local history of sent items in storage under StorageKey.Feedback. SaveAsync drives the flow:
 * the checks, then Send, then an append to the list that GetAll reads.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using TaltaVex.Device.Core.DependencyInjection;
using TaltaVex.Device.Core.Exceptions;
using TaltaVex.Device.Core.Networking;
using TaltaVex.Device.Core.Storage;
using TaltaVex.Device.Entities;
using XLabs.Serialization;

namespace TaltaVex.Device.Core.Repositories
{
    /// <summary>
    /// Sends user feedback and an optional screenshot as two separate posts.
    /// </summary>
    public class FeedbackRepository : IFeedbackRepository
    {
        private IRestClient _restClient;
        private readonly IStorage _storage;

        public FeedbackRepository(IRestClient restClient, Storage<StorageItem> storage)
        {
            _restClient = restClient;
            _storage = storage;
        }

        public async Task SaveAsync(FeedbackListItem item)
        {
            if (string.IsNullOrWhiteSpace(item.Name))
                throw new AppException("FeedbackName");
            if (item.Email == null || !Regex.IsMatch(item.Email, @"^[^@\s]+@[^@\s]+\.[^@\s]+$"))
                throw new AppException("EmailInvalid");
            if (string.IsNullOrWhiteSpace(item.Message))
                throw new AppException("FeedbackMessage");

            await Send(new Feedback { Name = item.Name, Email = item.Email, Type = item.Type, Date = item.Date, Message = item.Message }, item.Screenshot);
            // The item is recorded only after Send returns, so a failed post leaves the history
            // unchanged; the whole list is rewritten each time.
            var sent = new List<FeedbackListItem>(GetAll()) { item };
            await _storage.SetAsync(StorageKey.Feedback, sent);
        }

        public IEnumerable<FeedbackListItem> GetAll()
        {
            // With nothing stored, the history is an empty list, not null.
            return _storage.GetValue<List<FeedbackListItem>>(StorageKey.Feedback) ?? new List<FeedbackListItem>();
        }

        public async Task Send(Feedback feedback, Screenshot screenshot)
        {
            // Feedback is sent first; if it throws, the screenshot is never sent.
            await _restClient.SendPostRequest(feedback);
            
            // With a null screenshot only the feedback is posted.
            if(screenshot!=null)
                await _restClient.SendPostRequest(screenshot);
        }
    }
}
