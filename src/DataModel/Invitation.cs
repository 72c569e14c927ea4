/*
 * Serializable invitation record pairing a user id with an email address.
 */
namespace Melretro.Newsfeed.Shared.DataModel
{
    [System.Serializable]
    public class Invitation
    {
        #region properties

        public int UserId { get; set; }

        public string Email { get; set; }

        #endregion properties
    }
}
