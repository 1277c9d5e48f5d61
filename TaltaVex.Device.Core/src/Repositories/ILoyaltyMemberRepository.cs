using System.Collections.Generic;
using System.Threading.Tasks;
using TaltaVex.Device.Entities;

namespace TaltaVex.Device.Core.Repositories
{
    /// <summary>
    /// Public interface for loyalty member repository
    /// </summary>
    public interface ILoyaltyMemberRepository
    {
        /// <summary>
        /// Add lyoaltymember to offline storage
        /// </summary>
        /// <param name="member">Member to add</param>
        /// <returns>A <see cref="Task"/>.</returns>
        Task AddOrUpdateLoyaltyMember(LoyaltyMember member);

        /// <summary>
        /// Verify if member exists. 
        /// </summary>
        /// <param name="cardnumber">Card number of the member</param>
        /// <param name="postcode">Postcode the member used to signup</param>
        /// <returns>A <see cref="Task"/>.</returns>
        Task<LoyaltyMemberStatusCode> VerifyLoyaltyMemberAsync(string cardnumber, string postcode);

        /// <summary>
        /// Get all loyalty members stored locally on this device.
        /// </summary>
        /// <returns>A <see cref="Task"/>.</returns>
        Task<List<LoyaltyMember>> FetchAllLoyaltyMembers();

        /// <summary>
        /// Verifies if one, or more (or none) LoyaltyMembers exists offline.
        /// </summary>
        /// <returns>A <see cref="Task{T}"/>.</returns>
        Task<LoyaltyMemberAddState> LoyaltyMemberExists();

        /// <summary>
        /// Removes a LoyaltyMember from storage
        /// </summary>
        /// <param name="cardnumber">Cardnumber that is removed</param>
        /// <returns>A <see cref="Task"/>.</returns>
        Task<bool> RemoveLoyaltyMember(string cardnumber);

        /// <summary>
        /// Determines whether the instance is a office member or not
        /// </summary>
        /// <returns>True if its office, otherwise false</returns>
        bool IsOfficeMember();

        /// <summary>
        /// Switches the show vat value from true to false, and false to true.
        /// </summary>
        /// <returns>A <see cref="Task{T}"/></returns>
        Task SwitchShowVat();

        /// <summary>
        /// Checks if user wants to show the vat on price.
        /// Default value is true.
        /// </summary>
        /// <returns>A <see cref="Task{T}"/></returns>
        Task<bool> VatShowStatus();

        /// <summary>
        /// Sets the value, if the user wants to show the vat or not.
        /// </summary>
        /// <param name="value">Value to save</param>
        /// <returns>A <see cref="Task{T}"/></returns>
        Task SetShowVat(bool value);
    }

    /// <summary>
    /// Enum for the register member action.
    /// </summary>
    public enum LoyaltyMemberAddState
    {
        /// <summary>
        /// Returned by LoyaltyMemberExists when no loyalty member is stored on this device. Being
        /// zero, it is also the enum's default value.
        /// </summary>
        NonExisting = 0,
        /// <summary>
        /// Exactly one loyalty member is stored locally.
        /// </summary>
        One = 1,
        /// <summary>
        /// Two or more loyalty members are stored locally. FetchAllLoyaltyMembers returns them as a
        /// list, since a device can hold several.
        /// </summary>
        Multiple = 2,
        Success = 3,
        Error = 4,
    }
}
