/*
 * Abstract base for identities that reports one fixed AuthenticationType label. Name, the
 * authentication flag and the first and last names are set only by the constructor, and only Email
 * can change afterwards.
 */
using System;
using System.Security.Principal;

namespace Melretro.Newsfeed.Shared.Security
{
    [Serializable]
    public abstract class IdentityBase : IIdentity
    {
        private const string _AuthenticationType = @"Melretro Authentication";

        protected IdentityBase(string name, bool isAuthenticated, string firstName, string lastName)
        {
            Name = name;
            IsAuthenticated = isAuthenticated;

            FirstName = firstName;
            LastName  = lastName;
        }

        public bool IsAuthenticated { get; private set; }

        /// <summary>
        /// Username
        /// </summary>
        public string Name { get; private set; }

        public string Email { get; set; }

        public string FirstName { get; private set; }
        public string LastName { get; private set; }

        public string AuthenticationType
        {
            get { return _AuthenticationType; }
        }

        /// <summary>
        /// The Combination of Firstname and Lastname.
        /// </summary>
        public string FullName
        {
            // Joins with a single space and no checks; null parts become empty, so a null LastName
            // yields "First " and two nulls yield " ".
            get { return FirstName + @" " + LastName; }
        }
    }
}
