/*
 * Reasons a UGC insert fails, each explicitly numbered from 0.
 */
namespace Eltaria.DataObject.Post.PostSoc
{
    public enum InsertUgcErrorTypeSdo
    {
        /// <summary>
        /// InsertError is 0, so an unset error value reads as InsertError rather than as no error.
        /// </summary>
        InsertError = 0,
        DailyLimitReached = 1,
        Moderation = 2,
        GetUgcCreator = 3,
        InvalidRequest = 4,
        WrongDates = 5,
        ChannelChoice = 6,
        TypeUnauthorized = 7,
        CategoryChoice = 8,
        WrongLanguages = 9,
        UgcVideoNoProvider = 10,
        ContentNotFound = 11,
        CannotRemoveDelegate = 12,
        UgcAudioNoProvider = 13,
        UgcAlreadyImportedFromNetwork = 14,
        UgcImportedFromNetworkPostTypeNotPossible = 15,
    }
}
