/*
 * Keeps one loyalty card on the device, stored as a single-element list under
 * LoyaltyMember.StorageKey, and sends the VAT-breakdown choice to the server keyed by that card's
 * number. ReadAsync loads the list and caches its first entry in _member, which IsOfficeMember
 * answers from, and DeleteAsync clears that cache. Saving and verifying both replace the card
 * through DeleteAsync, which posts VAT off for the current card before invalidating storage, so a
 * failed server call also blocks a save.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using TaltaVex.Device.Core.DependencyInjection;
using TaltaVex.Device.Core.Networking;
using TaltaVex.Device.Core.Storage;
using TaltaVex.Device.Entities;
using TaltaVex.Device.Entities.Settings;
using XLabs.Serialization;

namespace TaltaVex.Device.Core.Repositories
{
    public class LoyaltyMemberRepository : ILoyaltyMemberRepository
    {
        private readonly IStorage _storage;
        private readonly IRestClient _restClient;
        private const string ShowVatKey = "LoyaltyMemberShowVat";
        /// <summary>
        /// Set by ReadAsync and cleared by DeleteAsync, so null also means nothing has been read
        /// since the last delete.
        /// </summary>
        private LoyaltyMember _member;

        public LoyaltyMemberRepository(Storage<StorageItem> storage, IRestClient restClient)
        {
            _storage = storage;
            _restClient = restClient;
        }

        public async Task<bool> DeleteAsync()
        {
            // The VAT call goes out before local data is cleared, so it is sent for the removed
            // member's card number.
            var vatReset = await SendVatSettings(false);
            var invalidated = await _storage.InvalidateAsync(LoyaltyMember.StorageKey);
            _member = null;
            // Both steps must succeed, but when only the server call fails the local card is
            // already gone and false is still returned.
            return invalidated && vatReset;
        }

        public async Task<List<LoyaltyMember>> ReadAsync()
        {
            var members = await _storage.GetAsync<List<LoyaltyMember>>(LoyaltyMember.StorageKey);
            // When nothing is stored, both the returned list and _member are null.
            _member = members?.FirstOrDefault();
            return members;
        }

        public Task AddOrUpdateLoyaltyMember(LoyaltyMember member)
        {
            return SaveAsync(member);
        }

        public async Task<List<LoyaltyMember>> FetchAllLoyaltyMembers()
        {
            // Drops null entries and turns a missing list into an empty one, so callers always get
            // a list.
            return (await ReadAsync())?.Where(m => m != null).ToList() ?? new List<LoyaltyMember>();
        }

        public async Task<LoyaltyMemberAddState> LoyaltyMemberExists()
        {
            var count = (await FetchAllLoyaltyMembers()).Count;
            // With no stored cards this gives NonExisting, with one it gives One, and with two or
            // more it gives Multiple; the saves in this class write exactly one.
            return count == 0 ? LoyaltyMemberAddState.NonExisting : count == 1 ? LoyaltyMemberAddState.One : LoyaltyMemberAddState.Multiple;
        }

        /// <summary>
        /// Answers from the member last read or saved.
        /// </summary>
        public bool IsOfficeMember()
        {
            // The stored card is read here when nothing has read it since the start.
            var member = _member ?? _storage.GetValue<List<LoyaltyMember>>(LoyaltyMember.StorageKey)?.FirstOrDefault();
            return member != null && member.Type == MemberCardType.Office;
        }

        public async Task SwitchShowVat()
        {
            // Reads the stored flag and writes its opposite, which also posts the new value to the
            // server.
            await SetShowVat(!await VatShowStatus());
        }

        public Task<bool> VatShowStatus()
        {
            return _storage.GetAsync(ShowVatKey, true);
        }

        public async Task SetShowVat(bool value)
        {
            // The local flag is written first and the server result is discarded, so the device
            // keeps the new value even when the post fails.
            await _storage.SetAsync(ShowVatKey, value);
            await SendVatSettings(value);
        }

        public async Task<LoyaltyMemberAddState> SaveAsync(LoyaltyMember member)
        {
            // If the VAT post for the previous card or the invalidation fails, nothing new is
            // written.
            var deleted = await DeleteAsync();
            if (!deleted)
            {
                return LoyaltyMemberAddState.Error;
            }

            var list = new List<LoyaltyMember>{member};
            await _storage.SaveAsync(LoyaltyMember.StorageKey, list);

            // Reading back refreshes _member to the new card, and a null read is reported as
            // Error.
            var stored = await ReadAsync();
            if (stored != null)
            {
                return LoyaltyMemberAddState.Success;
            }

            return LoyaltyMemberAddState.Error;
        }

        public async Task<LoyaltyMemberStatusCode> VerifyLoyaltyMemberAsync(string cardnumber, string zipcode)
        {
            var request = new SendLoyaltyMemberRequest {cardnumber = cardnumber, zipcode = zipcode};
            var response = await _restClient.SendPostRequest<SendLoyaltyMemberRequest, LoyaltyMemberResponseMessage>(request);
            if (response == null)
                return LoyaltyMemberStatusCode.NotFound;
            var statuscode = response.SelectedStatusCode;
            LoyaltyMember member = response.SelectedLoyaltyMember;
            // Only a member the server found replaces the stored one.
            if (member == null)
                return statuscode;
            // Deleting resets the earlier card's VAT and clears _member, so IsOfficeMember then
            // reads the new card from storage; if deletion fails, the server's status is still
            // returned but the found member is not stored.
            bool deleted = await this.DeleteAsync();
            if (deleted)
            {
                var list = new List<LoyaltyMember>{member};
                await _storage.SaveAsync(LoyaltyMember.StorageKey, list);
            }

            return statuscode;

        }

        public async Task<bool> RemoveLoyaltyMember(string cardnumber)
        {
            var members = await this.ReadAsync();
            if (members == null)
            {
                return false;
            }
            // Any match triggers DeleteAsync, which wipes the whole stored list and resets VAT on
            // the server; its result is reported.
            var member = members.FirstOrDefault(m => m.cardnumber == cardnumber);
            if (member != null)
            {
                return await this.DeleteAsync();
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Reports success when any response object comes back; the two overloads below send fixed
        /// true and false.
        /// </summary>
        public async Task<bool> SendVatSettings(bool value)
        {
            var request = new SendVatSettingsRequest
            {
                cardnumber = await GetCardNumber(),
                vatbreakdown = value
            };
            var response = await _restClient.SendPostRequest<SendVatSettingsRequest, VatSettingItem>(request);

            return response != null;
        }

        public async Task<bool> SendVatSettings()
        {
            var request = new SendVatSettingsRequest
            {
                cardnumber = await GetCardNumber(),
                vatbreakdown = true
            };
            var response = await _restClient.SendPostRequest<SendVatSettingsRequest, VatSettingItem>(request);
            
            return response != null;
        }

        public async Task<bool> RemoveVatSetting()
        {
            var request = new SendVatSettingsRequest
            {
                cardnumber = await GetCardNumber(),
                vatbreakdown = false
            };

            var response = await _restClient.SendPostRequest<SendVatSettingsRequest, VatSettingItem>(request);
            return response != null;
        }

        private async Task<string> GetCardNumber()
        {
            var members = await ReadAsync();
            if (members != null)
            {
                // Going through ReadAsync also refreshes _member, and an empty stored list makes
                // First throw InvalidOperationException.
                return members.First().cardnumber;
            }
            // With no stored list, the request carries the card number "0".
            return "0";
        }
    }
}
