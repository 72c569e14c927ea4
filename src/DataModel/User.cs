/*
 * User adds name, title and phone properties to DirectoryObjectBase, with FullName built from the
 * first and last names and returned by ToString.
 */
using System;

namespace Melretro.Newsfeed.Shared.DataModel
{
    [Serializable]
    public class User : DirectoryObjectBase
    {
        #region Properties

        public virtual string FirstName { get; set; }
        public virtual string LastName { get; set; }
        public virtual string Title { get; set; }
        public virtual string WorkPhone { get; set; }
        public virtual string MobilePhone { get; set; }
        /// <summary>
        /// Null names concatenate as empty strings, so with both null the result is a single space.
        /// </summary>
        public virtual string FullName { get { return FirstName + " " + LastName; } }

        #endregion

        #region Methods

        public override string ToString()
        {
            return FullName;
        }

        #endregion
    }
}
